/*
 * Holds shared setting and environment-variable names and two helpers that read raw values from an
 * IConfiguration. TryRead is the null-checked indexer lookup, and IsKeyVaultEnabled builds on it
 * to turn one setting into a bool.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;
    using Microsoft.Extensions.Configuration;

    internal static class AppServiceSettings
    {
        internal const string CompanyFileStsAuditConnectionStringName = "companyFileStsAuditConnectionString";
        internal const string EnvironmentVariableName = "ASPNETCORE_ENVIRONMENT";
        internal const string RegionVariableName = "HOST_REGION";
        internal const string WebsiteInstanceIdVariableName = "WEBSITE_INSTANCE_ID";
        internal const string WebsiteSiteNameVariableName = "WEBSITE_SITE_NAME";
        internal const string AzureClientIdVariableName = "AZURE_CLIENT_ID";
        internal const string BrivodexVersionVariableName = "BRIVODEX_VERSION";
        /// <summary>
        /// The colon is the section separator in Microsoft.Extensions.Configuration, so this is Url
        /// under a KeyVault section.
        /// </summary>
        internal const string KeyVaultUrlSettingName = "KeyVault:Url";
        internal const string KeyVaultEnabledSettingName = "KeyVault:Enabled";

        internal static readonly string[] AllowedRegions = new[] { "eau", "seau" };

        /// <summary>
        /// Throws ArgumentNullException for a null configuration and otherwise never throws itself.
        /// </summary>
        public static bool TryRead(IConfiguration configuration, string configurationSettingName, out string configurationSettingValue)
        {
            if (configuration == null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            configurationSettingValue = configuration[configurationSettingName];
            // Only a missing key counts as absent; an empty string still returns true.
            return configurationSettingValue != null;
        }

        public static bool IsKeyVaultEnabled(IConfiguration configuration)
        {
            // Missing, empty or whitespace-only values are treated as disabled.
            if (!TryRead(configuration, KeyVaultEnabledSettingName, out var keyVaultEnabledSettingValue) || string.IsNullOrWhiteSpace(keyVaultEnabledSettingValue))
            {
                return false;
            }

            // bool.TryParse is case-insensitive: "TRUE" gives true, while "1" or "yes" fail to
            // parse and give false.
            return bool.TryParse(keyVaultEnabledSettingValue, out var isEnabled) && isEnabled;
        }
    }
}
