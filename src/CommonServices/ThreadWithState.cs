/*
 * Runs the batch approval worker. After a fixed start delay it polls pending tasks every two
 * minutes. For each task it rebuilds the approving user, looks up the workflow arguments and the
 * purchasing request for the process, submits the approval, then writes the result back to the
 * task and adds a log record. Any exception other than a thread abort ends the loop: it hands an
 * email for the administrator to the email business object, logs the error and asks the service
 * controller to stop this service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALDALIA.BaseContext.Common;
using Cooper.Ult.BpmBusinessServices.CommonServices.Model.View;
using GALDALIA.Ult.Data;

namespace GALDALIA.BatchApprovalService.CommonServices
{
    // 包含了线程将要运行的数据和代码入口方法，入口方法不接受任何参数
    public class ThreadWithState
    {
        /// <summary>
        /// Set while the service is paused or stopped: a poll then processes nothing.
        /// </summary>
        public volatile bool isStop;

        // 唯一的实例方法，不接受参数，并没有返回值
        public void ThreadProcessing()
        {
            //调试附加进程 等待20秒
            LoggerContext2.CreateInstance().Write("Log", UtilityBase.GetExceptionMessage(System.Reflection.MethodBase.GetCurrentMethod(), null, "\r\n\r\n..... 调试启动服务 等待20秒 .....\r\n\r\n"));
            // A thread waiting on itself can never finish, so the call blocks for the whole 20 ×
            // 1000 = 20,000 ms timeout; OnStart has already returned by then.
            System.Threading.Thread.CurrentThread.Join(20 * 1000);
            LoggerContext2.CreateInstance().Write("Log", UtilityBase.GetExceptionMessage(System.Reflection.MethodBase.GetCurrentMethod(), null, "\r\n\r\n..... 调试启动服务 已经等待20秒 .....\r\n\r\n"));


            try
            {
                // Nothing breaks out of this loop; pause and stop only suppress the task read, and
                // only an exception ends it.
                while (true)
                {
                    // Each pass starts with a new ResultMessage, and rm is renewed before each
                    // later group of calls, so a status read after a call is not left over from an
                    // earlier one.
                    ResultMessage rm = new ResultMessage();

                    var bill = new Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data.BatchApprovalTasks();
                    var dic = new Dictionary<string, object>();
                    // Takes its connection string and DbType from the business library's
                    // ConfigInfo, not from ConfigInfo2.DB; the empty bill and dictionary are the
                    // filters handed to GetBatchTasks.
                    var bllBatch = new Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Business.BatchApprovalTasksBusiness(Cooper.Ult.BpmBusinessServices.ConfigInfo.DB.ConnStr, Cooper.Ult.BpmBusinessServices.ConfigInfo.DB.DbType);

                    // Pending tasks are read through an open data reader, which keeps its
                    // connection busy while every task below is submitted and logged; none while paused.
                    System.Data.IDataReader idr = isStop ? null : bllBatch.GetBatchTasks(null, bill, dic, rm);

                    //有任务进行处理
                    try
                    {
                        if (idr != null)
                        {
                            // Rows are handled one at a time in reader order, and nothing inside
                            // the loop catches, so an exception from any row ends the pass and the
                            // worker.
                            while (idr.Read())
                            {
                                string batchApprovalTasksId = idr["BatchApprovalTasksId"].ToString();
                                string createDate = idr["CreateDate"].ToString();
                                string createUserCode = idr["CreateUserCode"].ToString();
                                string modifyDate = idr["ModifyDate"].ToString();
                                string modifyUserCode = idr["ModifyUserCode"].ToString();
                                string processName = idr["ProcessName"].ToString();
                                string incident = idr["Incident"].ToString();
                                string processId = idr["ProcessId"].ToString();
                                string taskId = idr["TaskId"].ToString();
                                string approvalStatus = idr["ApprovalStatus"].ToString();
                                string domain = idr["Domain"].ToString();
                                string userId = idr["UserId"].ToString();
                                string userLoginName = idr["UserLoginName"].ToString();
                                string userRealName = idr["UserRealName"].ToString();
                                string domainUserName = idr["DomainUserName"].ToString();
                                // DBNull renders as an empty string, so a null or non-numeric
                                // Opinion makes Convert.ToInt32 throw and ends the worker through
                                // the outer catch; the same holds for UserId and the date, decimal
                                // and Incident conversions below.
                                int opinion = Convert.ToInt32(idr["Opinion"].ToString());
                                string comments = idr["Comments"].ToString();



                                BaseInfo bl = new BaseInfo();
                                // Only the id, login name and real name come from the task row;
                                // the login name also fills UserGuid, the id text fills UserCode,
                                // and the other fields get fixed values.
                                UserAccount user = new  UserAccount();
                                user.Token = "";
                                user.Tkn = "";
                                user.UserId = Convert.ToInt32(userId);
                                user.UserGuid = userLoginName;
                                user.UserCode = userId;
                                user.UserLoginName = userLoginName;
                                user.UserRealName = userRealName;
                                user.UserState = 1;
                                user.DeptId = 0;
                                user.DeptGuid = "0";
                                user.DeptName = "0";
                                user.UserEmail = "";
                                user.UserTelephone = "";
                                user.UserMobile = "";
                                user.UserPassword = "";
                                user.UserGender = 0;
                                user.Lang = "English";
                                // The domain comes from the business library's configuration, not
                                // from the task's Domain column, and DomainUserName is built from
                                // it plus the login name; the task's own Domain and DomainUserName
                                // only go into the log record.
                                user.Domain = Cooper.Ult.BpmBusinessServices.ConfigInfo.Key.Domain;
                                user.DomainUserName = UtilityBase.GetDomainUserName(Cooper.Ult.BpmBusinessServices.ConfigInfo.Key.Domain, user.UserLoginName);
                                bl.UserAccount = user;


                                // This rm is passed to the argument lookup, the purchasing request
                                // query and the submit, and its Status after Work decides the
                                // result.
                                rm = new ResultMessage();
                                // bl.PageType is whatever a new BaseInfo holds, since nothing sets
                                // it; the returned args supply StepUserList here and StepLabel2
                                // for the step.
                                var args = new Cooper.Ult.BpmBusinessServices.CommonServices.Core.UltimusArgsBase().GetUltArgsInfo(taskId, bl.PageType, processId, user.UserCode, user.DomainUserName, rm);

                                var info = new CurrentApprovalInfo();
                                // GetHashCode on an enum value returns its underlying integer, so
                                // the stored Opinion is compared with Pass's number; any other
                                // number is treated as UnPass.
                                info.CurrentOpinion = opinion == Opinion.Pass.GetHashCode() ? Opinion.Pass : Opinion.UnPass;
                                info.CurrentComments = comments;
                                info.StepUserList = args.StepUserList;

                                // 根据不同Step调用不同的提交方法
                                var pr = new Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Data.PurchasingRequest();
                                dic = new Dictionary<string, object>();
                                dic.Add("ProcessId", processId);

                                System.Data.DataTable dt = new Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Business.PurchasingRequestBusiness().GetPurchasingRequestByProcessId(null, pr, dic, rm);

                                // A null or empty table (no PR for the process) skips the task.
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    // Only the first matching row is used; further rows for the
                                    // same process are ignored.
                                    System.Data.DataRow row = dt.Rows[0];
                                    pr.Id = row["Id"].ToString();
                                    // Dates and decimals are formatted to text and parsed back
                                    // with Convert, both steps using the current culture.
                                    pr.CreateDate = Convert.ToDateTime(row["CreateDate"].ToString());
                                    pr.CreateUserCode = row["CreateUserCode"].ToString();
                                    pr.ModifyDate = Convert.ToDateTime(row["ModifyDate"].ToString());
                                    pr.ModifyUserCode = row["ModifyUserCode"].ToString();
                                    pr.DelStatus = 0;
                                    pr.ProcessId = row["ProcessId"].ToString();
                                    pr.RegionId = row["RegionId"].ToString();
                                    pr.RegionName = row["RegionName"].ToString();
                                    pr.RegionType = row["RegionType"].ToString();
                                    pr.CountryId = row["CountryId"].ToString();
                                    pr.CountryName = row["CountryName"].ToString();
                                    pr.CountryType = row["CountryType"].ToString();
                                    pr.PlantId = row["PlantId"].ToString();
                                    pr.PlantName = row["PlantName"].ToString();
                                    pr.PlantType = row["PlantType"].ToString();
                                    pr.DepartmentId = row["DepartmentId"].ToString();
                                    pr.DepartmentName = row["DepartmentName"].ToString();
                                    pr.DepartmentType = row["DepartmentType"].ToString();
                                    pr.LineName = row["LineName"].ToString();
                                    pr.PR_APPresident_DOA_DaYuDengYu = Convert.ToDecimal(row["PR_APPresident_DOA_DaYuDengYu"].ToString());
                                    pr.PR_APPresidentr_DOA_XiaoYu = Convert.ToDecimal(row["PR_APPresidentr_DOA_XiaoYu"].ToString());
                                    pr.PR_APFinanceDirector_DOA_DaYuDengYu = Convert.ToDecimal(row["PR_APFinanceDirector_DOA_DaYuDengYu"].ToString());
                                    pr.PR_APFinanceDirector_DOA_XiaoYu = Convert.ToDecimal(row["PR_APFinanceDirector_DOA_XiaoYu"].ToString());
                                    pr.PR_CountryMD_DOA_DaYuDengYu = Convert.ToDecimal(row["PR_CountryMD_DOA_DaYuDengYu"].ToString());
                                    pr.PR_CountryMD_DOA_XiaoYu = Convert.ToDecimal(row["PR_CountryMD_DOA_XiaoYu"].ToString());
                                    pr.PR_CountryFinanceDirector_DOA_DaYuDengYu = Convert.ToDecimal(row["PR_CountryFinanceDirector_DOA_DaYuDengYu"].ToString());
                                    pr.PR_CountryFinanceDirector_DOA_XiaoYu = Convert.ToDecimal(row["PR_CountryFinanceDirector_DOA_XiaoYu"].ToString());
                                    pr.PR_PlantManager_DOA_DaYuDengYu = Convert.ToDecimal(row["PR_PlantManager_DOA_DaYuDengYu"].ToString());
                                    pr.PR_PlantManager_DOA_XiaoYu = Convert.ToDecimal(row["PR_PlantManager_DOA_XiaoYu"].ToString());
                                    pr.PRId = row["PRId"].ToString();
                                    pr.Applicant = row["Applicant"].ToString();
                                    pr.RequestDate = Convert.ToDateTime(row["RequestDate"].ToString());
                                    pr.ApplicationDepartment = row["ApplicationDepartment"].ToString();
                                    pr.Location = row["Location"].ToString();
                                    pr.PurType = Convert.ToInt32(row["PurType"].ToString());
                                    pr.UseDepartment = row["UseDepartment"].ToString();
                                    pr.ProjectName = row["ProjectName"].ToString();
                                    pr.ARNumber = row["ARNumber"].ToString();
                                    pr.FinAccountNumber = row["FinAccountNumber"].ToString();
                                    pr.Remark = row["Remark"].ToString();

                                    // StepLabel2 is parsed into the purchasing request step, and
                                    // Work picks the submit path for that step, always with
                                    // SubmitType.Submit and true.
                                    var step = UtilityBase.EnumParse<Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Enum.StepPurchasingRequest>(args.StepLabel2);
                                    new Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Business.PurchasingRequestSubmit().Work(bl, args, info, pr, step, SubmitType.Submit, true, rm);

                                    // The status written back is 0 on success and 1 otherwise:
                                    // rm.Status 0 gives 0 and an empty log Remark, any other
                                    // Status gives 1 with rm.ErrorMessage as the Remark.
                                    int approvalResult = 1;
                                    string approvalInfo = string.Empty;

                                    // 成功
                                    if (rm.Status == 0)
                                    {
                                        approvalResult = 0;
                                    }
                                    else
                                    {
                                        approvalResult = 1;
                                        approvalInfo = rm.ErrorMessage;
                                    }

                                    // Neither this rm nor the next is checked, so the log is
                                    // written whatever the update reports.
                                    rm = new ResultMessage();

                                    // The new bill carries only the result status and the
                                    // purchasing request id as BusinessId; the
                                    // BatchApprovalTasksId entry selects the task row, and this
                                    // business object is built without connection arguments.
                                    bill = new Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data.BatchApprovalTasks();
                                    bill.ApprovalStatus = approvalResult;

                                    bill.BusinessId = pr.Id;

                                    dic = new Dictionary<string, object>();
                                    dic.Add("BatchApprovalTasksId", batchApprovalTasksId);

                                    new Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Business.BatchApprovalTasksBusiness().UpdateBatchApprovalTasks(null, bill, dic, rm);

                                    rm = new ResultMessage();

                                    var billLogBatch = new Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data.LogBatchApprovalTasks();
                                    billLogBatch.LogBatchApprovalTasksId = PrimaryKey.GetInstance.Guid();
                                    billLogBatch.BatchApprovalTasksId = batchApprovalTasksId;
                                    // Create and modify dates are parsed back from the text read
                                    // earlier; an empty value throws like the other conversions.
                                    billLogBatch.CreateDate = Convert.ToDateTime(createDate);
                                    billLogBatch.CreateUserCode = createUserCode;
                                    billLogBatch.ModifyDate = Convert.ToDateTime(modifyDate);
                                    billLogBatch.ModifyUserCode = modifyUserCode;
                                    billLogBatch.ProcessName = processName;
                                    billLogBatch.Incident = Convert.ToInt32(incident);
                                    billLogBatch.ProcessId = processId;
                                    billLogBatch.TaskId = taskId;
                                    // The log stores the new result status, not the ApprovalStatus
                                    // read from the task.
                                    billLogBatch.ApprovalStatus = bill.ApprovalStatus;
                                    billLogBatch.Domain = domain;
                                    billLogBatch.UserId = userId;
                                    billLogBatch.UserLoginName = userLoginName;
                                    billLogBatch.UserRealName = userRealName;
                                    billLogBatch.DomainUserName = domainUserName;
                                    billLogBatch.Opinion = opinion;
                                    billLogBatch.Comments = comments;
                                    billLogBatch.BusinessId = bill.BusinessId;
                                    billLogBatch.Remark = approvalInfo;

                                    var lb = new Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Business.LogBatchApprovalTasksBusiness(Cooper.Ult.BpmBusinessServices.ConfigInfo.DB.ConnStr, Cooper.Ult.BpmBusinessServices.ConfigInfo.DB.DbType);

                                    lb.AddLogBatchApprovalTasks(null, billLogBatch, rm);
                                }
                            }

                            // Closes the reader once all rows are read; the finally below still
                            // disposes it if a row throws first.
                            if (!idr.IsClosed)
                                idr.Close();
                        }
                    }
                    finally
                    {
                        // Runs whether the rows finished or an exception is leaving, so the reader
                        // is released before the outer catch runs.
                        if (idr != null)
                            idr.Dispose();
                    }

                    // 2 × 1000 × 60 = 120,000 ms between passes, paused or not, so continuing
                    // takes effect on the next poll, up to two minutes later.
                    System.Threading.Thread.Sleep(2 * 1000 * 60);
                }
            }
            // A thread abort is the host ending the worker on stop, not a failure.
            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
            {
                string s = string.Format("服务({0})异常停止，停止时间({1})[邮件提醒管理员]", Utility.serviceName, DateTime.Now);

                //邮件提醒
                ResultMessage rm = new ResultMessage();
                var bill = new Cooper.Ult.BpmBusinessServices.CommonServices.Model.View.Emailer();
                bill.Operator = Utility.serviceName;
                // Each GetInstance builds a new Key and re-reads Config.xml, so the recipient and
                // the machine name are fetched separately.
                bill.MailTo = ConfigInfo2.Key.GetInstance().MailToAdmin;
                bill.MailCc = string.Empty;
                bill.MailBcc = string.Empty;
                bill.Subject = string.Format("主题：服务（{0}）异常", Utility.serviceName);
                // The body joins the notice, the machine name and only the exception message with
                // br breaks; the exception object itself goes to the error log below.
                bill.Body = s + @"<br/><br/>所属机器：" + ConfigInfo2.Key.GetInstance().MachineName + @"<br/><br/>邮件异常信息：<br/>" + ex.Message;

                var bllEmailer = new Cooper.Ult.BpmBusinessServices.CommonServices.Business.EmailerBusiness(Cooper.Ult.BpmBusinessServices.ConfigInfo.DB.ConnStr, Cooper.Ult.BpmBusinessServices.ConfigInfo.DB.DbType);
                bllEmailer.AddEmailTask(null, bill, rm);

                // Status 0 from AddEmailTask selects the success wording, any other value the
                // failure wording.
                s += string.Format("_邮件发送给管理员[{0}]", rm.Status == 0 ? "成功" : "失败");

                LoggerContext2.CreateInstance().Write("Error", UtilityBase.GetExceptionMessage(System.Reflection.MethodBase.GetCurrentMethod(), ex, s));

                // Asks the service control manager to stop this service by name, which runs
                // OnStop; the worker method then returns, so the thread ends without polling
                // again.
                System.ServiceProcess.ServiceController MyServiceContr = new System.ServiceProcess.ServiceController(Utility.serviceName);
                MyServiceContr.Stop();
            }
        }
    }
}
