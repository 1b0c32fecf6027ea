/*
 * Checks business classes against the test database. The theory submits a purchasing request at
 * each approval step and reads back the DOA pair written to that step's engine task row. The PR
 * object gives every step a distinct pair, so a step that reads another step's fields fails with a
 * wrong pair. The fact points the batch-task reader at an unreachable server and expects the
 * failure in the ResultMessage rather than as an exception.
 */
using System.Collections.Generic;
using Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Business;
using Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data;
using Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Business;
using Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Data;
using Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Enum;
using Cooper.Ult.BpmBusinessServices.CommonServices.Model.View;
using GALDALIA.BaseContext.Common;
using GALDALIA.Ult.Data;
using Xunit;

namespace GALDALIA.BatchApprovalService.Tests
{
    public class BusinessTests
    {
        /// <summary>
        /// Each row pairs a step with the pair the database must hold for it, formatted with two
        /// decimals. For example, CountryMD must store 500 and 600, read back as "500.00|600.00".
        /// </summary>
        [Theory]
        [InlineData(StepPurchasingRequest.PlantManager, "100.00|200.00")]
        [InlineData(StepPurchasingRequest.CountryFinanceDirector, "300.00|400.00")]
        [InlineData(StepPurchasingRequest.CountryMD, "500.00|600.00")]
        [InlineData(StepPurchasingRequest.APFinanceDirector, "700.00|800.00")]
        [InlineData(StepPurchasingRequest.APPresident, "900.00|1000.00")]
        public void EachStepSubmitsItsOwnDoaPair(StepPurchasingRequest step, string pair)
        {
            // Cleaning first leaves only the EngineTasks row added below, so the final query reads
            // that row.
            Database.Clean();
            // The step label is the enum name, and the holder equals the caller's DomainUserName
            // below, so the submit comes from the task's holder.
            Database.AddEngineTask("T-1", "P-1", step.ToString(), @"CORP\bob");
            PurchasingRequest pr = new PurchasingRequest
            {
                PR_PlantManager_DOA_DaYuDengYu = 100, PR_PlantManager_DOA_XiaoYu = 200,
                PR_CountryFinanceDirector_DOA_DaYuDengYu = 300, PR_CountryFinanceDirector_DOA_XiaoYu = 400,
                PR_CountryMD_DOA_DaYuDengYu = 500, PR_CountryMD_DOA_XiaoYu = 600,
                PR_APFinanceDirector_DOA_DaYuDengYu = 700, PR_APFinanceDirector_DOA_XiaoYu = 800,
                PR_APPresident_DOA_DaYuDengYu = 900, PR_APPresidentr_DOA_XiaoYu = 1000
            };
            BaseInfo bl = new BaseInfo { UserAccount = new UserAccount { DomainUserName = @"CORP\bob" } };
            ResultMessage rm = new ResultMessage();

            // The next-step user list is empty, and the outcome is collected in rm instead of
            // being returned.
            new PurchasingRequestSubmit().Work(bl, new GetUltArgs { TaskId = "T-1" }, new CurrentApprovalInfo { StepUserList = new List<string>() }, pr, step, SubmitType.Submit, true, rm);

            // A Status of 0 is success here, while the failure test below expects 1.
            Assert.Equal(0, rm.Status);
            Assert.Equal(pair, Database.Scalar("SELECT CONCAT_WS('|', DOA_DaYuDengYu, DOA_XiaoYu) FROM EngineTasks WHERE TaskId = 'T-1'"));
        }

        [Fact]
        public void ADatabaseFailureComesBackInTheResultMessage()
        {
            ResultMessage rm = new ResultMessage();

            // Port 1 with a dummy catalog and credentials makes the connection fail before any
            // query runs.
            var reader = new BatchApprovalTasksBusiness("server=localhost;Port=1;Initial Catalog=none;User ID=none;Password=none;", DbType.SQL).GetBatchTasks(null, new BatchApprovalTasks(), new Dictionary<string, object>(), rm);

            // On failure no reader comes back, and the error text is carried in rm instead.
            Assert.Null(reader);
            Assert.Equal(1, rm.Status);
            Assert.NotEmpty(rm.ErrorMessage);
        }
    }
}
