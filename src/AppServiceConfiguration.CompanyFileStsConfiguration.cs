/*
 * Supplies the company-file STS settings for an App Service host. Most values come from the
 * injected configuration, while the identity provider URL and the connection-string format come
 * from the root cloud configuration. The identity provider URL is normalized so that it ends in
 * /IWSTrust13 without doubling that segment. Two properties accept assigned overrides, which
 * WithKeyVaultSecrets fills with Key Vault secrets, and the collaboration database connection
 * string throws on every read.
 */
using Microsoft.Extensions.Configuration;
using System;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal sealed class AppServiceCompanyFileStsConfiguration : AppServiceConfigurationBase, ICompanyFileStsConfiguration, ICloudConfigurationElement
    {
        private string _companyFileStsAuditConnectionString;
        private string _brivodexValnevikIdClientSecret;

        public AppServiceCompanyFileStsConfiguration(ICloudConfiguration cloudConfiguration, Microsoft.Extensions.Configuration.IConfiguration configuration)
            : base(configuration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }
        public ICloudConfiguration CloudConfiguration { get; private set; }
        public string ValnevikIdentityProviderUrl
        {
            get
            {
                return NormalizeIdentityProviderUrl(this.CloudConfiguration.ValnevikIdentityProviderUrl);
            }
        }

        /// <summary>
        /// Worked cases: null or empty input comes back unchanged. 'x/' loses its slash and becomes
        /// 'x/IWSTrust13'. 'x/iwstrust13/' loses its slash and matches case-insensitively, so it
        /// returns as 'x/iwstrust13' with its casing kept. Only one trailing slash is removed, so
        /// 'x//' becomes 'x//IWSTrust13'.
        /// </summary>
        private static string NormalizeIdentityProviderUrl(string identityProviderUrl)
        {
            if (string.IsNullOrEmpty(identityProviderUrl))
            {
                return identityProviderUrl;
            }

            string normalized = identityProviderUrl;
            if (normalized.EndsWith("/", StringComparison.Ordinal))
            {
                normalized = normalized.Substring(0, normalized.Length - 1);
            }

            if (normalized.EndsWith("/IWSTrust13", StringComparison.OrdinalIgnoreCase))
            {
                return normalized;
            }

            return normalized + "/IWSTrust13";
        }

        public string CompanyFileStsAuditConnectionString
        {
            // An assigned non-null value wins, and WithKeyVaultSecrets assigns the Key Vault
            // secret here. Assigning null falls back to the setting named by
            // AppServiceSettings.CompanyFileStsAuditConnectionStringName.
            get { return _companyFileStsAuditConnectionString ?? this.GetSettingValueOrDefault(AppServiceSettings.CompanyFileStsAuditConnectionStringName); }
            set { _companyFileStsAuditConnectionString = value; }
        }

        public string CompanyFileConnectionStringFormat
        {
            // Read through the root's collaboration element on each access, so this always reports
            // whatever that element currently returns.
            get { return this.CloudConfiguration.CollaborationServicesConfiguration.CompanyFileConnectionStringFormat; }
        }

        public string CollaborationDatabaseConnectionString
        {
            get
            {
                // Throws on every read, just like the collaboration element's property of the same
                // name.
                throw new NotImplementedException("collaborationDatabaseConnectionString is not configured on App Service; CFSTS uses Collab API.");
            }
        }

        public string IssuerCertificateThumbprint
        {
            get { return this.GetSettingValueOrDefault("issuerCertificateThumbprint"); }
        }

        public string RelyingPartyCertificateThumbprint
        {
            get { return this.GetSettingValueOrDefault("relyingPartyCertificateThumbprint"); }
        }

        public string RPSTSCertificateThumbprint
        {
            get { return this.GetSettingValueOrDefault("rpSTSCertificateThumbprint"); }
        }

        public string CollabApiBaseUrl
        {
            get { return this.GetSettingValueOrDefault("CollabApiBaseUrl"); }
        }

        public string BrivodexValnevikIdClientId
        {
            get { return this.GetSettingValueOrDefault("BrivodexValnevikIdClientId"); }
        }

        public string BrivodexValnevikIdClientSecret
        {
            // Follows the same override pattern as the audit connection string, and is filled by
            // WithKeyVaultSecrets.
            get { return _brivodexValnevikIdClientSecret ?? this.GetSettingValueOrDefault("BrivodexValnevikIdClientSecret"); }
            set { _brivodexValnevikIdClientSecret = value; }
        }

        public string ValnevikIdCollabAudience
        {
            get { return this.GetSettingValueOrDefault("ValnevikIdCollabAudience"); }
        }

        public string ValnevikIdOAuthUrl
        {
            get { return this.GetSettingValueOrDefault("ValnevikIdOAuthUrl"); }
        }
    }
}
