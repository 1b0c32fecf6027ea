using System;
using BpmEngineStandIn;
using Cooper.Ult.BpmBusinessServices.CommonServices.Business;
using GALDALIA.BaseContext.Common;
using GALDALIA.Ult.Data;

namespace Cooper.Ult.BpmBusinessServices.CommonServices.Core
{
    /// <summary>
    /// Reads the workflow engine's tasks.
    /// </summary>
    public class UltimusArgsBase : BusinessBase
    {
        /// <summary>
        /// The step of the engine task and the users of the next step; a task the engine does not hold
        /// sets rm to an error.
        /// </summary>
        public GetUltArgs GetUltArgsInfo(string taskId, string pageType, string processId, string userCode, string domainUserName, ResultMessage rm)
        {
            GetUltArgs args = new GetUltArgs { TaskId = taskId };
            try
            {
                EngineTask task = new WorkflowEngine(ConnStr).GetTask(taskId);
                args.StepLabel2 = task.StepLabel;
                args.StepUserList = task.NextStepUsers;
            }
            catch (Exception ex)
            {
                Fail(rm, ex);
            }
            return args;
        }
    }
}
