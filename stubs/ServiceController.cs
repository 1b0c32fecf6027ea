// Stand-in for the Windows service manager's System.ServiceProcess.ServiceController, which does not
// work off Windows; it is compiled into the service, so the service's stop call binds here. Stop() stops
// the service of that name under mono-service by signalling (TERM) the process in its lock file,
// <temp folder>/<name>.lock, as the README's start command gives it; mono-service then runs OnStop.
using System.Diagnostics;
using System.IO;

namespace System.ServiceProcess
{
    public class ServiceController
    {
        private readonly string name;

        public ServiceController(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Throws InvalidOperationException where no service of that name runs.
        /// </summary>
        public void Stop()
        {
            string lockFile = Path.Combine(Path.GetTempPath(), name + ".lock");
            if (File.Exists(lockFile))
            {
                using (Process kill = Process.Start(new ProcessStartInfo("kill", "-TERM " + File.ReadAllText(lockFile).Trim()) { UseShellExecute = false }))
                {
                    kill.WaitForExit();
                    if (kill.ExitCode == 0)
                    {
                        return;
                    }
                }
            }
            throw new InvalidOperationException(string.Format("Service {0} is not running", name));
        }
    }
}
