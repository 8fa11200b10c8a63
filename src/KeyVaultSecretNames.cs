using System;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    public static class KeyVaultSecretNames
    {
        public const string OAuthTokenCacheConnectionString = "oAuthTokenCacheConnectionString";
        public const string AuditConnectionString = "auditConnectionString";
        public const string CompanyFileStsAuditConnectionString = "companyFileStsAuditConnectionString";
        public const string TrustedIssuerStorageConnectionString = "trustedIssuerStorageConnectionString";
        public const string SchemaStorageConnectionString = "schemaStorageConnectionString";
        public const string BrivodexValnevikIdClientSecret = "BrivodexValnevikIdClientSecret";
        public const string LogCentralApiKey = "LogCentralApiKey";
        public const string WebLogCentralApiKey = "WebLogCentralApiKey";
        public const string WorkerLogCentralApiKey = "WorkerLogCentralApiKey";
        public const string AuditNotificationServiceBusQueueConnectionString = "AuditNotificationServiceBusQueueConnectionString";
        public const string BankFeedsAutoMatchQueueConnectionString = "BankFeedsAutoMatchQueueConnectionString";
        public const string EventHubConnectionString = "EventHubConnectionString";
        public const string BrivodexClientId = "BrivodexClientId";
        public const string BrivodexClientSecret = "BrivodexClientSecret";
        public const string BrivodexServerIdamId = "BrivodexServerIdamId";
        public const string BrivodexServerIdamSecret = "BrivodexServerIdamSecret";
        public const string BrivodexServerValnevikIdClientSecret = "BrivodexServerValnevikIdClientSecret";
        public const string LiveCurrencyRatesApiKey = "LiveCurrencyRatesApiKey";
        public const string OnlineEmailQueueCredentails = "OnlineEmailQueueCredentails";
        public const string PopeyeApiDeveloperKey = "PopeyeApiDeveloperKey";
        public const string PopeyeApiUrl = "PopeyeApiUrl";
        public const string SmePlatformPublicApiClientSecret = "SmePlatformPublicApiClientSecret";
        public const string SplitIoApiKey = "SplitIoApiKey";
        public const string TrinityApiDeveloperKey = "TrinityApiDeveloperKey";

        /// <summary>
        /// Converts a Brivodex release version and logical setting name into the Azure Key Vault
        /// secret name used by structured environments.
        /// </summary>
        /// <param name="brivodexVersion">The Brivodex release version, e.g. 26.5.1.4.</param>
        /// <param name="logicalSettingName">The logical Brivodex setting name, e.g. WebLogCentralApiKey.</param>
        /// <returns>
        /// The Azure Key Vault secret name, e.g. 26-5-1-4-WebLogCentralApiKey.
        /// Azure Key Vault secret names may contain alphanumeric characters and dashes only,
        /// so the dots in the Brivodex release version are replaced with dashes.
        /// </returns>
        public static string ToVersionedSecretName(string brivodexVersion, string logicalSettingName)
        {
            // Both parts must have visible text, because an empty part would leave a leading or
            // trailing dash in the name.
            if (String.IsNullOrWhiteSpace(brivodexVersion))
            {
                throw new ArgumentException("Brivodex version is required for a versioned secret name.", "brivodexVersion");
            }
            if (String.IsNullOrWhiteSpace(logicalSettingName))
            {
                throw new ArgumentException("Logical setting name is required.", "logicalSettingName");
            }
            string secretNamePrefix = brivodexVersion.Trim().Replace('.', '-');
            string normalisedLogicalSettingName = logicalSettingName.Trim();

            return secretNamePrefix + "-" + normalisedLogicalSettingName;
        }
    }
}
