/*
 * Process entry point: hands a single StartService to ServiceBase.Run, which blocks while the
 * service runs.
 */
using System.ServiceProcess;

namespace GALDALIA.BatchApprovalService
{
    static class Program
    {    
        
        static void Main()
        {
            ServiceBase[] ServicesToRun = new ServiceBase[] 
            { 
                new StartService()
            };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
