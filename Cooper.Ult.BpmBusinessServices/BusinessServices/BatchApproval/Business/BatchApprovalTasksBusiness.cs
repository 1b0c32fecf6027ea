/*
 * Reads and updates the BatchApprovalTasks table through BusinessBase. GetBatchTasks selects the
 * pending rows that dic filters, and UpdateBatchApprovalTasks writes a model's set properties onto
 * the rows that dic keys; both report a failure in rm.
 */
using System.Collections.Generic;
using System.Data;
using Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Model.Data;
using Cooper.Ult.BpmBusinessServices.CommonServices.Business;
using GALDALIA.BaseContext.Common;
using DbType = GALDALIA.BaseContext.Common.DbType;

namespace Cooper.Ult.BpmBusinessServices.BusinessServices.BatchApproval.Business
{
    public class BatchApprovalTasksBusiness : BusinessBase
    {
        /// <summary>
        /// Uses the database that ConfigInfo.DB names.
        /// </summary>
        public BatchApprovalTasksBusiness()
        {
        }

        public BatchApprovalTasksBusiness(string connStr, DbType dbType)
            : base(connStr, dbType)
        {
        }

        /// <summary>
        /// An open reader over the pending tasks (ApprovalStatus not yet set) that dic keys; closing it
        /// closes its connection. Null on failure.
        /// </summary>
        public IDataReader GetBatchTasks(IDbTransaction trans, BatchApprovalTasks bill, Dictionary<string, object> dic, ResultMessage rm)
        {
            var parameters = new Dictionary<string, object>();
            // Where adds one AND clause for each dic entry, so {BusinessId} gives "... IS NULL AND
            // BusinessId = @w_BusinessId"; an empty dic reads every pending row. With a
            // transaction, closing the reader leaves the connection open.
            return ExecuteReader(trans, "SELECT * FROM BatchApprovalTasks WHERE ApprovalStatus IS NULL" + Where(dic, parameters), parameters, rm);
        }

        public void UpdateBatchApprovalTasks(IDbTransaction trans, BatchApprovalTasks bill, Dictionary<string, object> dic, ResultMessage rm)
        {
            Update(trans, "BatchApprovalTasks", bill, dic, rm);
        }
    }
}
