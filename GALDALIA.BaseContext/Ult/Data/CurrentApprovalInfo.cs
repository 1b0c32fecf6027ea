using System.Collections.Generic;

namespace GALDALIA.Ult.Data
{
    /// <summary>
    /// The approver's answer to a task.
    /// </summary>
    public class CurrentApprovalInfo
    {
        public Opinion CurrentOpinion { get; set; }

        public string CurrentComments { get; set; }

        public List<string> StepUserList { get; set; }
    }
}
