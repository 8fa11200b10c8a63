namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System.Web;
    using System.Web.Hosting;

    /// <summary>
    /// Definition of a object that exposes configuration settings associated with the
    /// Brivodex.CompanyFile.Sts.
    /// </summary>
    public interface ICompanyFileStsConfiguration : ICloudConfigurationElement
    {
        /// <summary>
        /// Gets the VALNEVIK Identity Provider URL.
        /// </summary>
        string ValnevikIdentityProviderUrl { get; }

        /// <summary>
        /// Gets the audit connection string
        /// </summary>
        string CompanyFileStsAuditConnectionString { get; }

        /// <summary>
        /// Gets a format containing the ADO.NET connection string for company file databases. It should
        /// be formatted with three parameters: database name (e.g. D0000001.SYS, users enter D0000001),
        /// logon user identifier and password encoded in base 64 (because SQL only supports ASCII)
        /// username+password (e.g. 'abcxdfx+c64='; SQL-specific character escaping will be performed).
        /// </summary>
        string CompanyFileConnectionStringFormat { get; }

        /// <summary>
        /// Gets the configured relying party certificate thumbprint.
        /// </summary>
        string RelyingPartyCertificateThumbprint { get; }

        /// <summary>
        /// Gets the ADO.NET connection string for the collaboration database.
        /// </summary>
        string CollaborationDatabaseConnectionString { get; }

        /// <summary>
        /// Gets the issuer certificate thumbprint.
        /// </summary>
        string IssuerCertificateThumbprint { get; }

        /// <summary>
        /// Gets the certificate thumbprint for the token signing key.
        /// </summary>
        string RPSTSCertificateThumbprint { get; }

        /// <summary>
        /// Gets the URL to the Collaboration Service.
        /// </summary>
        string CollabApiBaseUrl { get; }

        /// <summary>
        /// Gets the VALNEVIK Id client id that the STS uses.
        /// </summary>
        string BrivodexValnevikIdClientId { get; }

        /// <summary>
        /// Gets the client secret paired with BrivodexValnevikIdClientId.
        /// </summary>
        string BrivodexValnevikIdClientSecret { get; }

        /// <summary>
        /// Gets the audience expected on VALNEVIK Id tokens issued for collaboration access.
        /// </summary>
        string ValnevikIdCollabAudience { get; }

        /// <summary>
        /// Gets the VALNEVIK Id OAuth endpoint address.
        /// </summary>
        string ValnevikIdOAuthUrl { get; }
    }
}
