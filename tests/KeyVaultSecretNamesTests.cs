/*
 * Checks versioned Key Vault secret names. The assembly attribute below runs all tests one at a
 * time, because they share environment variables, files and the configuration singleton.
 */
using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    public class KeyVaultSecretNamesTests
    {
        [Fact]
        public void VersionedSecretNameUsesDashes()
        {
            Assert.Equal("26-5-1-4-WebLogCentralApiKey", KeyVaultSecretNames.ToVersionedSecretName("26.5.1.4", "WebLogCentralApiKey"));
            Assert.Throws<ArgumentException>(() => KeyVaultSecretNames.ToVersionedSecretName(" ", "WebLogCentralApiKey"));
        }
    }
}
