// Stand-in for the workflow engine (the BPM server that holds the process tasks), which cannot be had
// here: it keeps the tasks in the table EngineTasks (stubs/WorkflowEngine.sql) of the business database,
// and completes a task only when it is open and held by the user who submits it.
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace BpmEngineStandIn
{
    public class EngineTask
    {
        public string StepLabel;
        public string UserName;
        public List<string> NextStepUsers;
        public string Status;
    }

    public class WorkflowEngine
    {
        private readonly string connStr;

        public WorkflowEngine(string connStr)
        {
            this.connStr = connStr;
        }

        /// <summary>
        /// The task; throws when the engine does not hold it.
        /// </summary>
        public EngineTask GetTask(string taskId)
        {
            using (MySqlConnection connection = new MySqlConnection(connStr))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand("SELECT StepLabel, UserName, NextStepUsers, Status FROM EngineTasks WHERE TaskId = @TaskId", connection);
                command.Parameters.AddWithValue("@TaskId", taskId);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        throw new InvalidOperationException(string.Format("The engine holds no task {0}", taskId));
                    }
                    return new EngineTask
                    {
                        StepLabel = reader.GetString(0),
                        UserName = reader.GetString(1),
                        NextStepUsers = reader.GetString(2).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
                        Status = reader.GetString(3)
                    };
                }
            }
        }

        /// <summary>
        /// Completes the task as userName and records the answer; refuses a task that is not open or is
        /// held by another user.
        /// </summary>
        public void CompleteTask(string taskId, string userName, string opinion, string comments, List<string> nextUsers, decimal doaDaYuDengYu, decimal doaXiaoYu)
        {
            EngineTask task = GetTask(taskId);
            if (task.Status != "Open")
            {
                throw new InvalidOperationException(string.Format("Task {0} is not open", taskId));
            }
            if (!string.Equals(task.UserName, userName, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException(string.Format("Task {0} is held by {1}, not by {2}", taskId, task.UserName, userName));
            }

            using (MySqlConnection connection = new MySqlConnection(connStr))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand("UPDATE EngineTasks SET Status = 'Completed', Opinion = @Opinion, Comments = @Comments, AssignedUsers = @AssignedUsers, DOA_DaYuDengYu = @DaYuDengYu, DOA_XiaoYu = @XiaoYu, CompletedDate = NOW() WHERE TaskId = @TaskId", connection);
                command.Parameters.AddWithValue("@Opinion", opinion);
                command.Parameters.AddWithValue("@Comments", comments);
                command.Parameters.AddWithValue("@AssignedUsers", string.Join(";", nextUsers));
                command.Parameters.AddWithValue("@DaYuDengYu", doaDaYuDengYu);
                command.Parameters.AddWithValue("@XiaoYu", doaXiaoYu);
                command.Parameters.AddWithValue("@TaskId", taskId);
                command.ExecuteNonQuery();
            }
        }
    }
}
