/*
 * Exposes the company-file STS settings as a configuration element. Certificate thumbprints and
 * identity client settings are read from XML attributes through the base indexer. Connection
 * strings and the identity provider URL are forwarded from the CloudConfiguration set on the
 * instance. CloudConfiguration must be assigned before any forwarded property is read, because
 * each one dereferences it directly.
 */
using System.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    public class CompanyFileStsConfiguration : ConfigurationElement, ICompanyFileStsConfiguration, ICloudConfigurationElement
    {
        /// <summary>
        /// Attribute names in the config XML; each getter indexes with the same constant its
        /// ConfigurationProperty attribute declares, so the two stay matched.
        /// </summary>
        internal const string IssuerCertificateThumbprintPropertyName = "issuerCertificateThumbprint";
        internal const string RelyingPartyCertificateThumbprintPropertyName = "relyingPartyCertificateThumbprint";
        internal const string RPSTSCertificateThumbprintPropertyName = "rpSTSCertificateThumbprint";

        public const string CollabApiBaseUrlPropertyName = "CollabApiBaseUrl";
        public const string BrivodexValnevikIdClientIdPropertyName = "BrivodexValnevikIdClientId";
        public const string BrivodexValnevikIdClientSecretPropertyName = "BrivodexValnevikIdClientSecret";
        public const string ValnevikIdCollabAudiencePropertyName = "ValnevikIdCollabAudience";
        public const string ValnevikIdOAuthUrlPropertyName = "ValnevikIdOAuthUrl";

        /// <summary>
        /// These forwarding properties are not configuration attributes and throw
        /// NullReferenceException while CloudConfiguration is null.
        /// </summary>
        public string ValnevikIdentityProviderUrl => CloudConfiguration.ValnevikIdentityProviderUrl;
        public string CompanyFileStsAuditConnectionString => CloudConfiguration.AuditConnectionString;
        public string CompanyFileConnectionStringFormat => CloudConfiguration.CollaborationServicesConfiguration.CompanyFileConnectionStringFormat;

        /// <summary>
        /// Required attributes make System.Configuration raise ConfigurationErrorsException when
        /// the element is loaded without them.
        /// </summary>
        [ConfigurationProperty(RelyingPartyCertificateThumbprintPropertyName, IsRequired = true)]
        public string RelyingPartyCertificateThumbprint { get { return (string)this[RelyingPartyCertificateThumbprintPropertyName]; } }
        public string CollaborationDatabaseConnectionString => CloudConfiguration.CollaborationServicesConfiguration.CollaborationDatabaseConnectionString;

        [ConfigurationProperty(IssuerCertificateThumbprintPropertyName, IsRequired = true)]
        public string IssuerCertificateThumbprint { get { return (string)this[IssuerCertificateThumbprintPropertyName]; } }

        /// <summary>
        /// Optional attributes may be absent from the XML; loading then succeeds and the getter
        /// returns the property's default value.
        /// </summary>
        [ConfigurationProperty(RPSTSCertificateThumbprintPropertyName, IsRequired = false)]
        public string RPSTSCertificateThumbprint { get { return (string)this[RPSTSCertificateThumbprintPropertyName]; } }

        [ConfigurationProperty(CollabApiBaseUrlPropertyName, IsRequired = false)]
        public string CollabApiBaseUrl { get { return (string)this[CollabApiBaseUrlPropertyName]; } }

        [ConfigurationProperty(BrivodexValnevikIdClientIdPropertyName, IsRequired = false)]
        public string BrivodexValnevikIdClientId { get { return (string)this[BrivodexValnevikIdClientIdPropertyName]; } }

        [ConfigurationProperty(BrivodexValnevikIdClientSecretPropertyName, IsRequired = false)]
        public string BrivodexValnevikIdClientSecret { get { return (string)this[BrivodexValnevikIdClientSecretPropertyName]; } }

        [ConfigurationProperty(ValnevikIdCollabAudiencePropertyName, IsRequired = false)]
        public string ValnevikIdCollabAudience { get { return (string)this[ValnevikIdCollabAudiencePropertyName]; } }

        [ConfigurationProperty(ValnevikIdOAuthUrlPropertyName, IsRequired = false)]
        public string ValnevikIdOAuthUrl { get { return (string)this[ValnevikIdOAuthUrlPropertyName]; } }

        /// <summary>
        /// Not read from the XML, so it stays null until assigned in code, and every forwarding
        /// property depends on it.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; set; }
    }
}
