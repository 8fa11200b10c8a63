/*
 * Supplies the company-file STS settings. Some keys are read directly through the base helper, and
 * the identity provider URL comes from the root configuration. The company-file connection format
 * and the collaboration database connection string are forwarded from the collaboration section,
 * so one key feeds both sections.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal class RoleEnvironmentCompanyFileStsConfiguration : RoleEnvironmentConfigurationBase, ICompanyFileStsConfiguration, ICloudConfigurationElement
    {
        public RoleEnvironmentCompanyFileStsConfiguration(ICloudConfiguration cloudConfiguration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }


        /// <summary>
        /// Virtual, like the audit setting below, so a subclass can replace either source.
        /// </summary>
        public virtual string ValnevikIdentityProviderUrl => this.CloudConfiguration.ValnevikIdentityProviderUrl;

        public virtual string CompanyFileStsAuditConnectionString => GetSettingValueOrDefault("auditConnectionString");

        /// <summary>
        /// Resolved through the root on each access. The root assigns its collaboration section
        /// only after this object is built, so reading this during the root's construction would
        /// find null.
        /// </summary>
        public string CompanyFileConnectionStringFormat => this.CloudConfiguration.CollaborationServicesConfiguration.CompanyFileConnectionStringFormat;

        public string CollaborationDatabaseConnectionString => this.CloudConfiguration.CollaborationServicesConfiguration.CollaborationDatabaseConnectionString;
        public string IssuerCertificateThumbprint => GetSettingValueOrDefault("issuerCertificateThumbprint");
        public string RelyingPartyCertificateThumbprint => GetSettingValueOrDefault("relyingPartyCertificateThumbprint");
        public string RPSTSCertificateThumbprint => GetSettingValueOrDefault("rpSTSCertificateThumbprint");
        public string CollabApiBaseUrl => GetSettingValueOrDefault("CollabApiBaseUrl");
        public string BrivodexValnevikIdClientId => GetSettingValueOrDefault("BrivodexValnevikIdClientId");
        public string BrivodexValnevikIdClientSecret => GetSettingValueOrDefault("BrivodexValnevikIdClientSecret");
        public string ValnevikIdCollabAudience => GetSettingValueOrDefault("ValnevikIdCollabAudience");
        public string ValnevikIdOAuthUrl => GetSettingValueOrDefault("ValnevikIdOAuthUrl");
    }
}
