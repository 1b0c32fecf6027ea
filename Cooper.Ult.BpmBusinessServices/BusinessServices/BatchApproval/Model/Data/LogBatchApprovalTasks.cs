/*
 * One LogBatchApprovalTasks row. Insert turns each property that holds a value into the column of
 * the same name, so these names have to match the table's columns.
 */
using System;

namespace Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data
{
    /// <summary>
    /// A row of LogBatchApprovalTasks: one submission of a batch-approval task and its result.
    /// </summary>
    public class LogBatchApprovalTasks
    {
        /// <summary>
        /// Insert does not fill this in: the caller sets it, or the column is left out of the
        /// INSERT.
        /// </summary>
        public string LogBatchApprovalTasksId { get; set; }

        public string BatchApprovalTasksId { get; set; }

        /// <summary>
        /// Value-type fields such as this one, Incident and Opinion are always written, as
        /// DateTime.MinValue or 0 when they were never set.
        /// </summary>
        public DateTime CreateDate { get; set; }

        public string CreateUserCode { get; set; }

        public DateTime ModifyDate { get; set; }

        public string ModifyUserCode { get; set; }

        public string ProcessName { get; set; }

        public int Incident { get; set; }

        public string ProcessId { get; set; }

        public string TaskId { get; set; }

        public int? ApprovalStatus { get; set; }

        public string Domain { get; set; }

        public string UserId { get; set; }

        public string UserLoginName { get; set; }

        public string UserRealName { get; set; }

        public string DomainUserName { get; set; }

        public int Opinion { get; set; }

        public string Comments { get; set; }

        public string BusinessId { get; set; }

        /// <summary>
        /// The engine's refusal, when there is one.
        /// </summary>
        public string Remark { get; set; }
    }
}
