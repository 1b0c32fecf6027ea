using System.Data;
using Cooper.Ult.BpmBusinessServices.CommonServices.Model.View;
using GALDALIA.BaseContext.Common;
using DbType = GALDALIA.BaseContext.Common.DbType;

namespace Cooper.Ult.BpmBusinessServices.CommonServices.Business
{
    public class EmailerBusiness : BusinessBase
    {
        public EmailerBusiness(string connStr, DbType dbType)
            : base(connStr, dbType)
        {
        }

        /// <summary>
        /// Queues the mail as a row of Emailer; another program delivers it.
        /// </summary>
        public void AddEmailTask(IDbTransaction trans, Emailer emailer, ResultMessage rm)
        {
            Insert(trans, "Emailer", emailer, rm);
        }
    }
}
