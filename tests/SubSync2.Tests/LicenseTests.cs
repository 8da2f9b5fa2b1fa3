using System;
using System.Net;
using System.Net.Sockets;
using LorbeTor;
using LorbeTor.Commands;
using SOLVONIX;
using Xunit;

namespace SubSync2.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void RefusedLicenceGrantsNothing()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            using (var server = new LicenseServer.LicenseServer(port))
            {
                // The program's setting points the licence client at the stand-in, which refuses.
                string address = GeneralSettings.Default.LicenseServerAddress;
                GeneralSettings.Default["LicenseServerAddress"] = server.BaseAddress;
                try
                {
                    var connexo = new Connexo();
                    License license = connexo.GetLicense(true, "526-025-02-74");

                    Assert.True(license.expired);
                    Assert.Null(license.expires);
                    Assert.Null(license.features);
                    Assert.False(license.HasFeature(License.Features.SubiektGT));
                    Assert.False(connexo.ValidateLicense());

                    // The ERP login checks refuse it: no tax number, no configuration code.
                    Assert.Throws<Exception>(() => license.CheckNIP("5260250274"));
                    Assert.Throws<Exception>(() => license.CheckKod("(local)\\Firma"));
                }
                finally
                {
                    GeneralSettings.Default["LicenseServerAddress"] = address;
                }
            }
        }
    }
}
