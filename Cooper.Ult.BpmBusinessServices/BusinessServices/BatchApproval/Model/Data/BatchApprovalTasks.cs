namespace Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data
{
    /// <summary>
    /// A row of BatchApprovalTasks: an approver's opinion waiting to be submitted to the workflow engine.
    /// </summary>
    public class BatchApprovalTasks
    {
        /// <summary>
        /// Null while pending; 0 when the engine took the opinion, 1 when it refused it.
        /// </summary>
        public int? ApprovalStatus { get; set; }

        public string BusinessId { get; set; }
    }
}
