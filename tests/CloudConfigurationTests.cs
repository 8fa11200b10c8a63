/*
 * Checks the app.config section as the default source, the error when that section is missing,
 * web.config as the source inside a hosted ASP.NET site, and the two queue-name prefix helpers.
 * The missing-section and hosted-site cases each run in their own application domain with their
 * own configuration file, so the singleton there is separate from the one in the test's domain.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    public class CloudConfigurationTests : TestEnvironment
    {
        [Fact]
        public void AppConfigSectionIsTheSourceOnPremises()
        {
            // No test variable is set here, so the values come from the app.config section.
            ICloudConfiguration configuration = CloudConfiguration.Configuration;

            Assert.Equal(512, configuration.InfrastructureLogsBufferQuotaInMb);
            Assert.Equal(TimeSpan.FromMinutes(15), configuration.InfrastructureLogsScheduledTranferPeriodInMin);
            Assert.False(configuration.IncludeExceptionDetailInFaults);
            Assert.False(configuration.RoleEnvironmentIsAvailable);
            Assert.Equal(TimeSpan.FromMinutes(30), configuration.BrivodexServicesConfiguration.LoginSessionExpiryInterval);
            Assert.Equal("https://purplepay.example.test/", configuration.BrivodexServicesConfiguration.PurplePayApi);
            Assert.Equal("purplepay-resource", configuration.BrivodexServicesConfiguration.PurplePayResourceId);
            Assert.Equal("https://gateway.example.test/", configuration.BrivodexServicesConfiguration.SmeGatewayResource);
            Assert.Equal("Server=.;Database={0}", configuration.CompanyFileStsConfiguration.CompanyFileConnectionStringFormat);
            Assert.Equal(TimeSpan.FromMinutes(10), configuration.CollaborationServicesConfiguration.TableStorageSyncJobLookupThreshold);
            Assert.Equal(7, configuration.CollaborationServicesConfiguration.DatabaseOpenRetryCount);
            Assert.Equal(100, configuration.CollaborationServicesConfiguration.DatabaseOpenRetryIntervalMilliseconds);
            Assert.Equal(90, configuration.ConsentConfiguration.ConsentDurationDays);
            Assert.Equal(10000, configuration.EventWranglerConfiguration.QueueCreateMaxTimeoutMilliseconds);
            Assert.True(configuration.EventHubConfiguration.Enabled);
            Assert.Equal(500, configuration.DataPlatformTelemetryConfiguration.MaxBatchSize);
            // GetSetting hands back the raw value, spaces and double dash included. The prefix
            // helper still yields "tenant-orders" from it.
            Assert.Equal(" tenant-- ", configuration.GetSetting("IsolationQueueNamePrefix"));
        }

        [Fact]
        public void MissingCloudSectionThrows()
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = WriteFile("empty.config", "<configuration />")
            };
            // This domain's configuration file is empty, so it lacks the cloud section, and the
            // domain's own fresh singleton must try to read it.
            AppDomain domain = AppDomain.CreateDomain("without-cloud-section", null, setup);
            try
            {
                // DoCallBack needs a static method without state to cross into the domain. The
                // exception thrown there is marshalled back to this assertion.
                Assert.Throws<ConfigurationErrorsException>(() => domain.DoCallBack(ReadConfiguration));
            }
            finally
            {
                // Unloaded in finally so a failed assertion does not leave the domain loaded.
                AppDomain.Unload(domain);
            }
        }

        private static void ReadConfiguration()
        {
            // KeepAlive only consumes the value, so the property getter runs inside the other
            // domain.
            GC.KeepAlive(CloudConfiguration.Configuration);
        }

        [Fact]
        public void WebConfigSectionIsTheSourceInAHostedSite()
        {
            string bin = Directory.CreateDirectory(Path.Combine(Folder, "bin")).FullName;
            // The ASP.NET host resolves assemblies from the site's bin folder, including PageHost
            // and the configuration library, so every DLL in the test output is copied there.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            }
            string appConfig = File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            // The threshold changes from app.config's 00:10:00 to 00:20:00, so the page output
            // shows which file was read.
            WriteFile("web.config", appConfig.Replace("tableStorageSyncJobLookupThreshold=\"00:10:00\"", "tableStorageSyncJobLookupThreshold=\"00:20:00\""));
            WriteFile("cloud.aspx", "<%@ Page Language=\"C#\" %><%= VALNEVIK.Brivodex.Cloud.Configuration.CloudConfiguration.Configuration"
                + ".CollaborationServicesConfiguration.TableStorageSyncJobLookupThreshold %>");

            // This creates a new domain rooted at Folder and returns a proxy to a PageHost inside
            // it, so the page request runs there.
            var host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", Folder);

            Assert.Equal("00:20:00", host.Get("cloud.aspx"));
        }

        /// <summary>
        /// Derives from MarshalByRefObject so calls made through the proxy run in the hosted
        /// domain.
        /// </summary>
        public class PageHost : MarshalByRefObject
        {
            public string Get(string page)
            {
                using (var writer = new StringWriter())
                {
                    // The page is rendered into the writer, and the writer's text is the page
                    // output.
                    HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", writer));
                    return writer.ToString();
                }
            }
        }

        [Fact]
        public void QueueNamesTakeTheConfiguredPrefixes()
        {
            Assert.Equal("26-5-orders", CloudConfiguration.AddQueueNamePrefix("-orders"));
            Assert.Equal("tenant-orders", CloudConfiguration.AddIsolationQueueNamePrefix("orders"));
            Assert.Throws<ArgumentException>(() => CloudConfiguration.AddIsolationQueueNamePrefix(""));

            CloudConfiguration.SetCloudConfiguration(new AppServiceConfiguration(new Microsoft.Extensions.Configuration.ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { { "IsolationQueueNamePrefix", "--" } })
                .Build()));
            Version version = typeof(CloudConfiguration).Assembly.GetName().Version;
            // The replacement configuration has no queue prefix, so the expected prefix is built
            // from the library assembly's major and minor version.
            Assert.Equal(version.Major + "-" + version.Minor + "-orders", CloudConfiguration.AddQueueNamePrefix("-orders"));
            // A prefix made only of dashes adds nothing to the name.
            Assert.Equal("orders", CloudConfiguration.AddIsolationQueueNamePrefix("orders"));

            // ResetConfiguration drops the replacement, so the next read comes from app.config
            // again.
            CloudConfiguration.ResetConfiguration();
            Assert.Equal("tenant-orders", CloudConfiguration.AddIsolationQueueNamePrefix("orders"));
        }
    }
}
