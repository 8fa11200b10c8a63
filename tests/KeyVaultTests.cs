/*
 * Checks that a Key Vault served by a local Node.js server overrides file and environment values
 * and fills the typed sections. It also checks that configuration fails when a required secret is
 * missing or left as an unresolved reference. Each test starts a vault from a secrets file, and
 * StartVault also writes appsettings.json pointing the KeyVault section at that server's port.
 */
using System;
using System.IO;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    public class KeyVaultTests : TestEnvironment
    {
        /// <summary>
        /// These secrets are served to every test. The second test swaps a name for an unused one
        /// to show that the secret is needed.
        /// </summary>
        private const string RequiredSecrets = "\"oAuthTokenCacheConnectionString\": \"vault-oauth\", \"auditConnectionString\": \"vault-audit\","
            + " \"companyFileStsAuditConnectionString\": \"vault-sts-audit\", \"trustedIssuerStorageConnectionString\": \"vault-issuers\","
            + " \"schemaStorageConnectionString\": \"vault-schemas\", \"BrivodexValnevikIdClientSecret\": \"vault-client-secret\"";

        public KeyVaultTests()
        {
            SetVariable("WEBSITE_INSTANCE_ID", "instance-1");
            SetVariable("ASPNETCORE_ENVIRONMENT", "Test");
            // The instance id selects the App Service source, which reads its JSON from the test
            // folder.
            CloudConfiguration.AppServiceConfigurationDirectory = Folder;
        }

        private LocalServer StartVault(string secrets)
        {
            var vault = new LocalServer("stubs/keyvault/server.js", "\"" + WriteFile("secrets.json", "{ " + secrets + " }") + "\" {0}");
            // Written after the server starts, because the vault URL needs its port. Zero delays
            // and retries make a vault failure show at once.
            WriteFile("appsettings.json", "{ \"oAuthTokenCacheConnectionString\": \"file-oauth\", \"PopeyeApiDeveloperKey\": \"file-popeye\","
                + " \"KeyVault\": { \"Enabled\": \"true\", \"Url\": \"https://localhost:" + vault.Port + "/\","
                + " \"DelayInSeconds\": \"0\", \"MaxDelayInSeconds\": \"0\", \"MaxRetries\": \"0\" } }");
            return vault;
        }

        [Fact]
        public void VaultSecretsOverrideFilesAndFillTheSections()
        {
            SetVariable("BRIVODEX_VERSION", "26.5.1.4");
            // This environment value loses to the vault's value, as the audit assertion below
            // shows.
            SetVariable("auditConnectionString", "environment-audit");
            using (StartVault(RequiredSecrets + ", \"SplitIoApiKey\": \"plain-split\", \"26-5-1-4-SplitIoApiKey\": \"versioned-split\","
                + " \"EventHubConnectionString\": \"vault-events\", \"Nested--Setting\": \"vault-nested\""))
            {
                ICloudConfiguration configuration = CloudConfiguration.Configuration;

                Assert.Equal("vault-oauth", configuration.OAuthTokenCacheConnectionString);
                Assert.Equal("vault-audit", configuration.AuditConnectionString);
                Assert.Equal("vault-issuers", configuration.TrustedIssuerStorageConnectionString);
                // The vault name's double dash maps to the configuration's colon separator.
                Assert.Equal("vault-nested", configuration.GetSetting("Nested:Setting"));
                Assert.Equal("vault-sts-audit", configuration.CompanyFileStsConfiguration.CompanyFileStsAuditConnectionString);
                Assert.Equal("vault-client-secret", configuration.CompanyFileStsConfiguration.BrivodexValnevikIdClientSecret);
                Assert.Equal("vault-schemas", configuration.CollaborationServicesConfiguration.SchemaStorageConnectionString);
                Assert.Equal("vault-events", configuration.EventHubConfiguration.ConnectionString);
                Assert.Equal("versioned-split", configuration.BrivodexServicesConfiguration.SplitIoApiKey);
                // A key absent from the vault keeps its value from appsettings.json.
                Assert.Equal("file-popeye", configuration.BrivodexServicesConfiguration.PopeyeApiDeveloperKey);
            }
        }

        [Fact]
        public void MissingOrUnresolvedRequiredSecretsThrow()
        {
            using (StartVault(RequiredSecrets.Replace("\"schemaStorageConnectionString\"", "\"unused\"")))
            {
                Assert.Throws<InvalidOperationException>(() => CloudConfiguration.Configuration);
            }

            // Set before the vault starts. With no vault secret of that name to replace it, the
            // reference survives and is reported in the message checked below.
            SetVariable("auditConnectionString", "@Microsoft.KeyVault(SecretUri=https://vault.example.test/secrets/audit)");
            using (StartVault(RequiredSecrets.Replace("\"auditConnectionString\"", "\"unused\"")))
            {
                Exception failure = Assert.Throws<InvalidOperationException>(() => CloudConfiguration.Configuration);
                Assert.Contains("unresolved Key Vault reference", failure.Message);
            }
        }

        [Fact]
        public void VaultRetrySettingsAreRequired()
        {
            using (StartVault(RequiredSecrets))
            {
                // StartVault has already written the file, so it is edited after the server
                // starts. Renaming MaxRetries makes loading fail with ArgumentNullException.
                File.WriteAllText(Path.Combine(Folder, "appsettings.json"),
                    File.ReadAllText(Path.Combine(Folder, "appsettings.json")).Replace("\"MaxRetries\": \"0\"", "\"Unused\": \"0\""));
                Assert.Throws<ArgumentNullException>(() => AppServiceConfigurationLoader.Load(Folder));
            }
        }
    }
}
