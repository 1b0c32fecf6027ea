/*
 * Adds to UtilityBase the service name, read from a new StartService, used by the worker's error
 * mail and stop call.
 */
using GALDALIA.BaseContext.Concrete;
using GALDALIA.BaseContext.Common;

namespace GALDALIA.BatchApprovalService.CommonServices
{
    public class Utility : UtilityBase
    {
        public Utility()
            : base()
        { 

        }
        
        /// <summary>
        /// 服务名
        /// </summary>
        public static string serviceName = new GALDALIA.BatchApprovalService.StartService().ServiceName;
    }
}
