/*
 * Adds one row to LogBatchApprovalTasks for each call, inside trans when one is given, and reports
 * a failure in rm.
 */
using System.Data;
using Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data;
using Cooper.Ult.BpmBusinessServices.CommonServices.Business;
using GALDALIA.BaseContext.Common;
using DbType = GALDALIA.BaseContext.Common.DbType;

namespace Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Business
{
    public class LogBatchApprovalTasksBusiness : BusinessBase
    {
        public LogBatchApprovalTasksBusiness(string connStr, DbType dbType)
            : base(connStr, dbType)
        {
        }

        public void AddLogBatchApprovalTasks(IDbTransaction trans, LogBatchApprovalTasks bill, ResultMessage rm)
        {
            // Only properties that are not null become columns, so unset strings and a null
            // ApprovalStatus take the table's column defaults.
            Insert(trans, "LogBatchApprovalTasks", bill, rm);
        }
    }
}
