/*
 * Checks the App Service source: JSON files in a folder, layered by environment and then region,
 * with environment variables on top. It also checks the loader's failures and how an App Service
 * host is detected. The constructor writes a base file, a Test environment file and two region
 * files, then selects environment Test and region eau; each test adjusts variables from there
 * before reading.
 */
using System;
using System.IO;
using Xunit;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    public class AppServiceConfigurationTests : TestEnvironment
    {
        public AppServiceConfigurationTests()
        {
            WriteFile("appsettings.json", "{ \"valnevikIdentityProviderUrl\": \"https://id.example.test/sts/\", \"consentDurationDays\": \"30\","
                + " \"EventHubMaxBatchSize\": \"10\", \"QueueNamePrefix\": \"from-file\" }");
            WriteFile("appsettings.Test.json", "{ \"consentDurationDays\": \"31\" }");
            WriteFile("appsettings.Test.eau.json", "{ \"EventHubMaxBatchSize\": \"20\" }");
            WriteFile("appsettings.Test.xyz.json", "{ \"EventHubMaxBatchSize\": \"30\" }");
            SetVariable("ASPNETCORE_ENVIRONMENT", "Test");
            SetVariable("HOST_REGION", "eau");
        }

        [Fact]
        public void JsonFilesAndEnvironmentVariablesAreTheSourceOnAppService()
        {
            // With an instance id set, the JSON files and environment variables are expected as
            // the source, and the id comes back as the instance id.
            SetVariable("WEBSITE_INSTANCE_ID", "instance-1");
            SetVariable("QueueNamePrefix", "from-environment");
            SetVariable("SmeGatewayResource", "https://gateway.example.test/");
            CloudConfiguration.AppServiceConfigurationDirectory = Folder;

            ICloudConfiguration configuration = CloudConfiguration.Configuration;

            Assert.Equal("instance-1", configuration.RoleEnvironmentInstanceId);
            Assert.Equal("https://id.example.test/sts/IWSTrust13", configuration.CompanyFileStsConfiguration.ValnevikIdentityProviderUrl);
            // The value is 31, not 30, because the Test environment file overrides the base file.
            Assert.Equal(31, configuration.ConsentConfiguration.ConsentDurationDays);
            // The eau region file's 20 beats the base file's 10. MinBatchSize and the log quota
            // appear in no file, so 32 and 256 are their defaults.
            Assert.Equal(20, configuration.EventHubConfiguration.MaxBatchSize);
            Assert.Equal(32, configuration.EventHubConfiguration.MinBatchSize);
            // The environment variable beats the prefix in the base file.
            Assert.Equal("from-environment", configuration.CollaborationServicesConfiguration.QueueNamePrefix);
            Assert.Equal("https://gateway.example.test/", configuration.BrivodexServicesConfiguration.SmeGatewayResource);
            Assert.Equal(256, configuration.InfrastructureLogsBufferQuotaInMb);
        }

        [Fact]
        public void LoaderTakesOnlyListedRegionsAndNeedsEnvironmentAndBaseFile()
        {
            SetVariable("HOST_REGION", "xyz");
            // Region xyz has a file, but the expected 10 comes from the base file, so that region
            // file is not read.
            Assert.Equal("10", AppServiceConfigurationLoader.Load(Folder)["EventHubMaxBatchSize"]);

            File.Delete(Path.Combine(Folder, "appsettings.json"));
            Assert.Throws<FileNotFoundException>(() => AppServiceConfigurationLoader.Load(Folder));

            SetVariable("ASPNETCORE_ENVIRONMENT", null);
            // Both the base file and the environment are missing here, yet the expected exception
            // is the environment's, so that check comes first.
            Assert.Throws<InvalidOperationException>(() => AppServiceConfigurationLoader.Load(Folder));
        }

        [Fact]
        public void AppServiceHostIsKnownByItsSiteName()
        {
            SetVariable("WEBSITE_SITE_NAME", null);
            Assert.False(EnvironmentExtensions.IsAppServiceHost());

            SetVariable("WEBSITE_SITE_NAME", "brivodex");
            Assert.True(EnvironmentExtensions.IsAppServiceHost());
        }
    }
}
