/*
 * Hands an approver's answer on a PR to the workflow engine. Work picks the DOA pair of the
 * current step from the PR, and Complete calls the engine with that pair, the task id, the acting
 * user's domain name and the answer. The engine opens its own connection, so the completion is not
 * part of any caller transaction. Every exception it raises becomes rm.Status 1 with the
 * exception's message.
 */
using System;
using BpmEngineStandIn;
using Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Data;
using Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Enum;
using Cooper.Ult.BpmBusinessServices.CommonServices.Business;
using Cooper.Ult.BpmBusinessServices.CommonServices.Model.View;
using GALDALIA.BaseContext.Common;
using GALDALIA.Ult.Data;

namespace Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Business
{
    /// <summary>
    /// Submits an approver's answer on a PR to the workflow engine.
    /// </summary>
    public class PurchasingRequestSubmit : BusinessBase
    {
        /// <summary>
        /// Completes the engine task of args as bl.UserAccount.DomainUserName with info's opinion, comments
        /// and next-step users and the DOA pair of step from pr; the engine's refusal comes back in rm.
        /// </summary>
        public void Work(BaseInfo bl, GetUltArgs args, CurrentApprovalInfo info, PurchasingRequest pr, StepPurchasingRequest step, SubmitType submitType, bool isBatch, ResultMessage rm)
        {
            // 根据不同Step调用不同的提交方法
            switch (step)
            {
                // Each defined step has a case; a value outside the enum matches none and returns
                // with rm untouched.
                case StepPurchasingRequest.PlantManager:
                    Complete(bl, args, info, pr.PR_PlantManager_DOA_DaYuDengYu, pr.PR_PlantManager_DOA_XiaoYu, rm);
                    break;
                case StepPurchasingRequest.CountryFinanceDirector:
                    Complete(bl, args, info, pr.PR_CountryFinanceDirector_DOA_DaYuDengYu, pr.PR_CountryFinanceDirector_DOA_XiaoYu, rm);
                    break;
                case StepPurchasingRequest.CountryMD:
                    Complete(bl, args, info, pr.PR_CountryMD_DOA_DaYuDengYu, pr.PR_CountryMD_DOA_XiaoYu, rm);
                    break;
                case StepPurchasingRequest.APFinanceDirector:
                    Complete(bl, args, info, pr.PR_APFinanceDirector_DOA_DaYuDengYu, pr.PR_APFinanceDirector_DOA_XiaoYu, rm);
                    break;
                case StepPurchasingRequest.APPresident:
                    Complete(bl, args, info, pr.PR_APPresident_DOA_DaYuDengYu, pr.PR_APPresidentr_DOA_XiaoYu, rm);
                    break;
            }
        }

        private void Complete(BaseInfo bl, GetUltArgs args, CurrentApprovalInfo info, decimal doaDaYuDengYu, decimal doaXiaoYu, ResultMessage rm)
        {
            try
            {
                // CurrentOpinion.ToString() sends the enum name, "Pass" or "UnPass", not 0 or 1.
                // The engine refuses a task that is not Open, or that is held by a user other than
                // DomainUserName, compared ignoring case.
                new WorkflowEngine(ConnStr).CompleteTask(args.TaskId, bl.UserAccount.DomainUserName, info.CurrentOpinion.ToString(), info.CurrentComments, info.StepUserList, doaDaYuDengYu, doaXiaoYu);
            }
            catch (Exception ex)
            {
                Fail(rm, ex);
            }
        }
    }
}
