/*
 * Checks the cloud role source: a service configuration file named by ROLE_SERVICE_CONFIGURATION
 * makes the role environment available, and its Worker settings feed the configuration.
 */
using System;
using Microsoft.WindowsAzure.ServiceRuntime;
using Xunit;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    public class RoleEnvironmentConfigurationTests : TestEnvironment
    {
        [Fact]
        public void RoleSettingsAreTheSourceInACloudRole()
        {
            // The blank and unparseable values test the fallbacks. A blank EventHubMaxBatchSize
            // falls back to 64, and an unparseable quota fails only when it is read.
            SetVariable("ROLE_SERVICE_CONFIGURATION", WriteFile("ServiceConfiguration.cscfg",
                "<ServiceConfiguration xmlns=\"http://schemas.microsoft.com/ServiceHosting/2008/10/ServiceConfiguration\">"
                + "<Role name=\"Worker\"><ConfigurationSettings>"
                + "<Setting name=\"consentDurationDays\" value=\"45\" />"
                + "<Setting name=\"CollabApiBaseUrl\" value=\"https://collab.example.test/\" />"
                + "<Setting name=\"SmeGatewayResource\" value=\"https://gateway.example.test/\" />"
                + "<Setting name=\"EventHubMaxBatchSize\" value=\" \" />"
                + "<Setting name=\"InfrastructureLogsBufferQuotaInMb\" value=\"lots\" />"
                + "</ConfigurationSettings></Role></ServiceConfiguration>"));

            ICloudConfiguration configuration = CloudConfiguration.Configuration;

            Assert.True(configuration.RoleEnvironmentIsAvailable);
            Assert.Equal("Worker", configuration.RoleEnvironmentRoleName);
            // The role runtime builds the id from the role name, here Worker_IN_0, and the
            // deployment id is new for each process.
            Assert.Equal(RoleEnvironment.CurrentRoleInstance.Id, configuration.RoleEnvironmentInstanceId);
            Assert.Equal(RoleEnvironment.DeploymentId, configuration.RoleEnvironmentDeploymentId);
            Assert.Equal(45, configuration.ConsentConfiguration.ConsentDurationDays);
            Assert.Equal("https://collab.example.test/", configuration.CompanyFileStsConfiguration.CollabApiBaseUrl);
            Assert.Equal("https://gateway.example.test/", configuration.BrivodexServicesConfiguration.SmeGatewayResource);
            Assert.Equal(64, configuration.EventHubConfiguration.MaxBatchSize);
            Assert.Equal(32, configuration.EventHubConfiguration.MinBatchSize);
            // A setting absent from the role gives null.
            Assert.Null(configuration.DelayedServiceOperations);
            // Throws expects exactly Exception, and the error comes when the property is read, not
            // when the configuration is created.
            Exception failure = Assert.Throws<Exception>(() => configuration.InfrastructureLogsBufferQuotaInMb);
            Assert.Equal("Failed to load configuration: InfrastructureLogsBufferQuotaInMb from ServiceConfiguration", failure.Message);
        }
    }
}
