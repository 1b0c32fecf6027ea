using System;
using System.Threading;
using Cooper.Ult.BpmBusinessServices;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALDALIA.BatchApprovalService.Tests
{
    /// <summary>
    /// The business database that DA.xml names, as the tests see it.
    /// </summary>
    internal static class Database
    {
        /// <summary>
        /// Empties every table the service and the engine stand-in use.
        /// </summary>
        public static void Clean()
        {
            foreach (string table in new[] { "BatchApprovalTasks", "LogBatchApprovalTasks", "PurchasingRequest", "Emailer", "EngineTasks" })
            {
                Execute("DELETE FROM " + table);
            }
        }

        /// <summary>
        /// A PR of processId whose steps have distinct DOA pairs: PlantManager 100/200, CountryFinanceDirector
        /// 300/400, CountryMD 500/600, APFinanceDirector 700/800, APPresident 900/1000.
        /// </summary>
        public static void AddPurchasingRequest(string id, string processId)
        {
            Execute("INSERT INTO PurchasingRequest (Id, ProcessId, PR_PlantManager_DOA_DaYuDengYu, PR_PlantManager_DOA_XiaoYu, PR_CountryFinanceDirector_DOA_DaYuDengYu, PR_CountryFinanceDirector_DOA_XiaoYu, PR_CountryMD_DOA_DaYuDengYu, PR_CountryMD_DOA_XiaoYu, PR_APFinanceDirector_DOA_DaYuDengYu, PR_APFinanceDirector_DOA_XiaoYu, PR_APPresident_DOA_DaYuDengYu, PR_APPresidentr_DOA_XiaoYu) VALUES (@p0, @p1, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000)", id, processId);
        }

        /// <summary>
        /// An open task of the workflow engine stand-in whose next step goes to CORP\carol and CORP\dave.
        /// </summary>
        public static void AddEngineTask(string taskId, string processId, string step, string holder)
        {
            Execute("INSERT INTO EngineTasks (TaskId, ProcessId, StepLabel, UserName, NextStepUsers) VALUES (@p0, @p1, @p2, @p3, @p4)", taskId, processId, step, holder, @"CORP\carol;CORP\dave");
        }

        /// <summary>
        /// A pending batch-approval task that passes with the comment "Approved".
        /// </summary>
        public static void AddPendingTask(string id, string processId, string taskId, string userId, string userLoginName)
        {
            Execute("INSERT INTO BatchApprovalTasks (BatchApprovalTasksId, ProcessName, Incident, ProcessId, TaskId, UserId, UserLoginName, Opinion, Comments) VALUES (@p0, 'PurchasingRequest', 1, @p1, @p2, @p3, @p4, 1, 'Approved')", id, processId, taskId, userId, userLoginName);
        }

        /// <summary>
        /// Runs sql with values bound to @p0, @p1, ...
        /// </summary>
        public static void Execute(string sql, params object[] values)
        {
            using (MySqlConnection connection = Open())
            {
                Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is none.
        /// </summary>
        public static object Scalar(string sql, params object[] values)
        {
            using (MySqlConnection connection = Open())
            {
                object value = Command(connection, sql, values).ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        /// <summary>
        /// Polls until done, for at most a minute.
        /// </summary>
        public static void WaitUntil(Func<bool> done)
        {
            DateTime limit = DateTime.Now.AddMinutes(1);
            while (!done())
            {
                Assert.True(DateTime.Now < limit, "timed out");
                Thread.Sleep(500);
            }
        }

        private static MySqlConnection Open()
        {
            MySqlConnection connection = new MySqlConnection(ConfigInfo.DB.ConnStr);
            connection.Open();
            return connection;
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, object[] values)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return command;
        }
    }
}
