/*
 * Builds the ProjectInstaller and checks that it installs the service under Utility.serviceName,
 * running as LocalSystem and starting automatically.
 */
using System.Linq;
using System.ServiceProcess;
using GALDALIA.BatchApprovalService.CommonServices;
using Xunit;

namespace GALDALIA.BatchApprovalService.Tests
{
    public class InstallerTests
    {
        [Fact]
        public void InstallsTheServiceUnderLocalSystemWithAutomaticStart()
        {
            ProjectInstaller installer = new ProjectInstaller();

            // Single() also fails the test when there are zero or several installers of that type.
            Assert.Equal(ServiceAccount.LocalSystem, installer.Installers.OfType<ServiceProcessInstaller>().Single().Account);
            ServiceInstaller service = installer.Installers.OfType<ServiceInstaller>().Single();
            Assert.Equal(ServiceStartMode.Automatic, service.StartType);
            Assert.Equal(Utility.serviceName, service.ServiceName);
        }
    }
}
