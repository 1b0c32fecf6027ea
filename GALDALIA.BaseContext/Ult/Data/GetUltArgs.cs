using System.Collections.Generic;

namespace GALDALIA.Ult.Data
{
    /// <summary>
    /// What the workflow engine holds for a task.
    /// </summary>
    public class GetUltArgs
    {
        public string TaskId { get; set; }

        /// <summary>
        /// The label of the task's step.
        /// </summary>
        public string StepLabel2 { get; set; }

        /// <summary>
        /// The users of the next step.
        /// </summary>
        public List<string> StepUserList { get; set; }
    }
}
