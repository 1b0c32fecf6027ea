/*
 * Runs the ThreadWithState polling loop on a background thread against three pending batch tasks
 * and checks what each leaves behind. The task held by its own user is completed on the engine row
 * with the PR's CountryMD pair. The task held by someone else is logged as failed and stays open.
 * The task with no purchasing request is skipped without stopping the rest. The loop is stopped
 * once two log rows exist, and no mail may have been queued.
 */
using System.Threading;
using GALDALIA.BatchApprovalService.CommonServices;
using Xunit;

namespace GALDALIA.BatchApprovalService.Tests
{
    public class ProcessingTests
    {
        [Fact]
        public void OnePollSubmitsEachPendingTaskAndRecordsTheEnginesAnswer()
        {
            Database.Clean();
            Database.AddPurchasingRequest("PR-1", "P-1");
            // A CountryMD step, so the completed engine row must carry the 500/600 pair.
            Database.AddEngineTask("T-1", "P-1", "CountryMD", @"CORP\bob");
            Database.AddPendingTask("B-1", "P-1", "T-1", "7", "bob");
            Database.AddPurchasingRequest("PR-2", "P-2");
            // This holder differs from the user the pending task names, so the submit must be
            // refused with the remark asserted below.
            Database.AddEngineTask("T-2", "P-2", "PlantManager", @"CORP\mallory");
            Database.AddPendingTask("B-2", "P-2", "T-2", "7", "bob");
            // No PR for P-0: the task is skipped and the others still processed.
            Database.AddEngineTask("T-0", "P-0", "PlantManager", @"CORP\bob");
            Database.AddPendingTask("B-0", "P-0", "T-0", "7", "bob");

            ThreadWithState worker = new ThreadWithState();
            Thread thread = new Thread(worker.ThreadProcessing) { IsBackground = true };
            thread.Start();
            // The HAVING clause keeps the scalar null until exactly two log rows exist, one each
            // for B-1 and B-2.
            Database.WaitUntil(() => Database.Scalar("SELECT COUNT(*) FROM LogBatchApprovalTasks HAVING COUNT(*) = 2") != null);
            // Aborted as Mono ends a background thread when the service stops, which mails no one.
            thread.Abort();
            // Joining ensures the thread has stopped before the tables are read.
            thread.Join();

            Assert.Equal("0|PR-1", Database.Scalar("SELECT CONCAT_WS('|', ApprovalStatus, BusinessId) FROM BatchApprovalTasks WHERE BatchApprovalTasksId = 'B-1'"));
            Assert.Equal("0|", Database.Scalar("SELECT CONCAT_WS('|', ApprovalStatus, Remark) FROM LogBatchApprovalTasks WHERE BatchApprovalTasksId = 'B-1'"));
            // The assigned users are the next-step users stored on the engine task.
            Assert.Equal(@"Completed|Pass|Approved|CORP\carol;CORP\dave|500.00|600.00", Database.Scalar("SELECT CONCAT_WS('|', Status, Opinion, Comments, AssignedUsers, DOA_DaYuDengYu, DOA_XiaoYu) FROM EngineTasks WHERE TaskId = 'T-1'"));

            Assert.Equal("1|PR-2", Database.Scalar("SELECT CONCAT_WS('|', ApprovalStatus, BusinessId) FROM BatchApprovalTasks WHERE BatchApprovalTasksId = 'B-2'"));
            Assert.Equal(@"1|Task T-2 is held by CORP\mallory, not by CORP\bob", Database.Scalar("SELECT CONCAT_WS('|', ApprovalStatus, Remark) FROM LogBatchApprovalTasks WHERE BatchApprovalTasksId = 'B-2'"));
            Assert.Equal("Open", Database.Scalar("SELECT Status FROM EngineTasks WHERE TaskId = 'T-2'"));

            // A null status shows that B-0 was never updated.
            Assert.Null(Database.Scalar("SELECT ApprovalStatus FROM BatchApprovalTasks WHERE BatchApprovalTasksId = 'B-0'"));
            Assert.Null(Database.Scalar("SELECT MailTo FROM Emailer"));
        }
    }
}
