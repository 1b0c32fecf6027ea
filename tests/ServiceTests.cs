/*
 * Drives StartService and ThreadWithState and judges them by their log files and database rows. A
 * subclass reaches the protected OnStart and OnPause, so the service can be started and paused at
 * once. The first test then waits for a new wait entry in the Log file and checks that the pending
 * task stays untouched. The second test runs the loop directly on a task whose user id is "abc"
 * and expects a queued mail, a new error log entry and an InvalidOperationException.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using GALDALIA.BatchApprovalService.CommonServices;
using Xunit;

namespace GALDALIA.BatchApprovalService.Tests
{
    public class ServiceTests
    {
        private class Host : StartService
        {
            public void StartPaused()
            {
                // OnPause follows straight after OnStart, so any poll that runs afterwards would
                // show up as a processed task.
                OnStart(null);
                OnPause();
            }
        }

        /// <summary>
        /// Each category has its own file under Log in the base directory. A missing file reads as
        /// empty, so the counts start at zero.
        /// </summary>
        private static string ReadLog(string category)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", category + ".log");
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        [Fact]
        public void StartedServiceLogsItsWaitAndPollsNothingWhilePaused()
        {
            Database.Clean();
            Database.AddPurchasingRequest("PR-1", "P-1");
            Database.AddEngineTask("T-1", "P-1", "PlantManager", @"CORP\bob");
            Database.AddPendingTask("B-1", "P-1", "T-1", "7", "bob");
            // Log files persist between runs, so existing matches are counted first and the wait
            // looks for a larger count.
            int waits = Regex.Matches(ReadLog("Log"), "已经等待20秒").Count;

            new Host().StartPaused();
            Database.WaitUntil(() => Regex.Matches(ReadLog("Log"), "已经等待20秒").Count > waits);
            // The extra sleep gives a loop that failed to pause time to process B-1.
            Thread.Sleep(3000);

            Assert.Contains("暂停服务", ReadLog("Operation"));
            Assert.Null(Database.Scalar("SELECT ApprovalStatus FROM BatchApprovalTasks WHERE BatchApprovalTasksId = 'B-1'"));
            Assert.Equal("Open", Database.Scalar("SELECT Status FROM EngineTasks WHERE TaskId = 'T-1'"));
        }

        [Fact]
        public void AFailingLoopMailsTheAdministratorLogsTheErrorAndStopsTheService()
        {
            Database.Clean();
            Database.AddPendingTask("B-1", "P-1", "T-1", "abc", "bob");
            // The Error log's current length lets the later Substring search only text written by
            // this test.
            int errors = ReadLog("Error").Length;

            // No service runs here, so the stand-in ServiceController's stop fails.
            Assert.Throws<InvalidOperationException>(() => new ThreadWithState().ThreadProcessing());

            Assert.Equal("admin@example.com", Database.Scalar("SELECT MailTo FROM Emailer"));
            Assert.Contains("BATCH-APPROVAL-01", (string)Database.Scalar("SELECT Body FROM Emailer"));
            Assert.Contains("邮件发送给管理员[成功]", ReadLog("Error").Substring(errors));
        }
    }
}
