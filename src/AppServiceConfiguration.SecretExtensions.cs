/*
 * Copies secrets from configuration, where App Service places resolved Key Vault references, into
 * the concrete configuration elements, and loads certificates stored as Base64 text.
 * WithKeyVaultSecrets first checks that Key Vault is enabled and the vault URL is not blank, then
 * calls RequireSecret for each secret. RequireSecret tries a version-specific name first, falls
 * back to the plain name, and then throws or returns null depending on whether the secret is
 * required. TryGetUsableSecret and IsUnresolvedKeyVaultReferenceMarker treat blank values as
 * missing and turn leftover reference text into an exception.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Extension methods that fetch secrets from Azure Key Vault via the Configuration system.
    /// </summary>
    internal static class CloudConfigurationExtensions
    {
        /// <summary>
        /// Each early return raises nothing and leaves every property as it was. A disabled vault,
        /// an unreadable URL or a blank URL therefore keeps the plain settings in effect without
        /// any error.
        /// </summary>
        public static void WithKeyVaultSecrets(
            this AppServiceConfiguration appConfig,
            Microsoft.Extensions.Configuration.IConfiguration configuration)
        {
            if (appConfig == null || configuration == null)
            {
                return;
            }

            if (!AppServiceSettings.IsKeyVaultEnabled(configuration))
            {
                return;
            }

            if (!AppServiceSettings.TryRead(configuration, AppServiceSettings.KeyVaultUrlSettingName, out string keyVaultUrl))
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(keyVaultUrl))
            {
                return;
            }

            // This may be null, in which case RequireSecret skips the versioned lookup and reads
            // only the plain secret names.
            string brivodexVersion = Environment.GetEnvironmentVariable(AppServiceSettings.BrivodexVersionVariableName);

            // These are direct casts: if any element is not the App Service concrete type,
            // InvalidCastException is thrown here, before any secret is assigned.
            var colCfg     = (AppServiceCollaborationServicesConfiguration)appConfig.CollaborationServicesConfiguration;
            var cfstsCfg   = (AppServiceCompanyFileStsConfiguration)appConfig.CompanyFileStsConfiguration;
            var brivodexCfg  = (AppServiceBrivodexServicesConfiguration)appConfig.BrivodexServicesConfiguration;
            var eventHubCfg = (AppServiceEventHubConfiguration)appConfig.EventHubConfiguration;

            // ---- Root config ----
            appConfig.OAuthTokenCacheConnectionString = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.OAuthTokenCacheConnectionString);
            // Required secrets come first. If one is missing, RequireSecret throws
            // InvalidOperationException, and every assignment made before it stays in place.
            appConfig.AuditConnectionString           = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.AuditConnectionString);
            cfstsCfg.CompanyFileStsAuditConnectionString = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.CompanyFileStsAuditConnectionString);
            appConfig.TrustedIssuerStorageConnectionString = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.TrustedIssuerStorageConnectionString);

            // ---- Collaboration config ----
            colCfg.SchemaStorageConnectionString = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.SchemaStorageConnectionString);

            // ---- CFSTS config ----
            // The assignment lands in the backing field, so it takes precedence over the
            // plain configuration value.
            cfstsCfg.BrivodexValnevikIdClientSecret            = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.BrivodexValnevikIdClientSecret);

            // ---- Brivodex config ----
            brivodexCfg.AuditNotificationServiceBusQueueConnectionString = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.AuditNotificationServiceBusQueueConnectionString, required: false);
            brivodexCfg.BankFeedsAutoMatchQueueConnectionString          = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.BankFeedsAutoMatchQueueConnectionString, required: false);
            // For optional secrets, a missing value produces null, and that null is still
            // assigned, replacing whatever the property held before.
            eventHubCfg.ConnectionString                               = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.EventHubConnectionString, required: false);

            // Optional Brivodex secrets.
            brivodexCfg.BrivodexClientId = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.BrivodexClientId, required: false);
            brivodexCfg.BrivodexClientSecret = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.BrivodexClientSecret, required: false);
            brivodexCfg.BrivodexServerIdamId = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.BrivodexServerIdamId, required: false);
            brivodexCfg.BrivodexServerIdamSecret = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.BrivodexServerIdamSecret, required: false);
            brivodexCfg.BrivodexServerValnevikIdClientSecret = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.BrivodexServerValnevikIdClientSecret, required: false);
            brivodexCfg.LiveCurrencyRatesApiKey = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.LiveCurrencyRatesApiKey, required: false);
            brivodexCfg.OnlineEmailQueueCredentails = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.OnlineEmailQueueCredentails, required: false);
            brivodexCfg.PopeyeApiDeveloperKey = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.PopeyeApiDeveloperKey, required: false);
            brivodexCfg.PopeyeApiUrl = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.PopeyeApiUrl, required: false);
            brivodexCfg.SmePlatformPublicApiClientSecret = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.SmePlatformPublicApiClientSecret, required: false);
            brivodexCfg.SplitIoApiKey = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.SplitIoApiKey, required: false);
            brivodexCfg.TrinityApiDeveloperKey = RequireSecret(configuration, brivodexVersion, KeyVaultSecretNames.TrinityApiDeveloperKey, required: false);
        }

        /// <summary>
        /// Reads a certificate stored in Key Vault as a Base64-encoded value and returns
        /// a loaded <see cref="X509Certificate2"/>. Returns null if the setting is absent.
        /// </summary>
        public static X509Certificate2 WithKeyVaultCertificate(
            this Microsoft.Extensions.Configuration.IConfiguration configuration,
            string certificateName)
        {
            if (configuration == null || string.IsNullOrWhiteSpace(certificateName))
            {
                return null;
            }

            string base64CertificateBundle = configuration[certificateName];
            // Only a missing key returns null. An empty or whitespace value passes this check and
            // is handed on to CertificateLoader.
            if (base64CertificateBundle == null)
            {
                return null;
            }

            // Throws instead of passing the literal reference text to the certificate loader.
            if (IsUnresolvedKeyVaultReferenceMarker(base64CertificateBundle))
            {
                throw new InvalidOperationException(
                    "Configuration secret '" + certificateName + "' is an unresolved Key Vault reference.");
            }

            return CertificateLoader.LoadFromBase64(base64CertificateBundle, null);
        }

        internal static string RequireSecret(
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            string brivodexVersion,
            string logicalSettingName,
            bool required = true)
        {
            // A blank name is tolerated only for optional secrets, which get null. For required
            // secrets it is reported as ArgumentException, distinct from the
            // InvalidOperationException used for a missing secret.
            if (string.IsNullOrWhiteSpace(logicalSettingName))
            {
                if (!required)
                {
                    return null;
                }

                throw new ArgumentException("Logical setting name is required.", nameof(logicalSettingName));
            }

            // The versioned name is tried only when a version is supplied. For example, if a
            // version is set but the versioned secret is blank, the lookup falls through to
            // logicalSettingName; with no version, it goes there directly.
            if (!string.IsNullOrWhiteSpace(brivodexVersion))
            {
                string versionedSecretName = KeyVaultSecretNames.ToVersionedSecretName(brivodexVersion, logicalSettingName);
                // If the versioned value is unresolved reference text, TryGetUsableSecret throws,
                // and the plain name is not tried.
                if (TryGetUsableSecret(configuration, versionedSecretName, out var versionedValue))
                {
                    return versionedValue;
                }
            }

            if (TryGetUsableSecret(configuration, logicalSettingName, out var value))
            {
                return value;
            }

            if (!required)
            {
                return null;
            }

            throw new InvalidOperationException(
                "Required configuration secret '" + logicalSettingName + "' was not found in Key Vault.");
        }

        internal static bool TryGetUsableSecret(
            Microsoft.Extensions.Configuration.IConfiguration configuration,
            string key,
            out string value)
        {
            // Null, empty and whitespace-only values are all treated as absent, and value is reset
            // to null so that callers never receive whitespace.
            value = configuration[key];
            if (string.IsNullOrWhiteSpace(value))
            {
                value = null;
                return false;
            }

            if (IsUnresolvedKeyVaultReferenceMarker(value))
            {
                throw new InvalidOperationException(
                    "Configuration secret '" + key + "' is an unresolved Key Vault reference.");
            }

            return true;
        }

        internal static bool IsUnresolvedKeyVaultReferenceMarker(string value)
        {
            // Leading whitespace is ignored and the prefix match is case-insensitive. App Service
            // leaves a setting in this literal form when it cannot resolve the Key Vault
            // reference.
            return !string.IsNullOrEmpty(value)
                && value.TrimStart().StartsWith("@Microsoft.KeyVault(", StringComparison.OrdinalIgnoreCase);
        }
    }

    public static class EnvironmentExtensions
    {
        /// <summary>
        /// Checks presence only: this returns true whenever GetEnvironmentVariable returns non-null
        /// for that variable, whatever its text.
        /// </summary>
        public static bool IsAppServiceHost()
        {
            return Environment.GetEnvironmentVariable(AppServiceSettings.WebsiteSiteNameVariableName) != null;
        }
    }
}
