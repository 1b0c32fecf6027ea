/*
 * Reads PurchasingRequest rows into a DataTable. The class declares no constructor, so
 * BusinessBase's default constructor takes the database that ConfigInfo.DB names.
 */
using System.Collections.Generic;
using System.Data;
using Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Data;
using Cooper.Ult.BpmBusinessServices.CommonServices.Business;
using GALDALIA.BaseContext.Common;

namespace Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Business
{
    public class PurchasingRequestBusiness : BusinessBase
    {
        /// <summary>
        /// The PR rows that dic keys; null when the read fails.
        /// </summary>
        public DataTable GetPurchasingRequestByProcessId(IDbTransaction trans, PurchasingRequest pr, Dictionary<string, object> dic, ResultMessage rm)
        {
            var parameters = new Dictionary<string, object>();
            // WHERE 1 = 1 lets Where's AND clauses follow; an empty dic returns the whole table.
            return GetTable(trans, "SELECT * FROM PurchasingRequest WHERE 1 = 1" + Where(dic, parameters), parameters, rm);
        }
    }
}
