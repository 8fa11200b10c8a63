namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Definition of a object that exposes configuration settings for the
    /// Brivodex.CompanyFileAccess.Consent
    /// </summary>
    public interface IConsentConfiguration : ICloudConfigurationElement
    {
        /// <summary>
        /// Gets the ADO.NET connection string for the consent database.
        /// </summary>
        string ConsentDatabaseConnectionString { get; }

        /// <summary>
        /// Gets the database open retry count.
        /// </summary>
        int DatabaseOpenRetryCount { get; }

        /// <summary>
        /// Gets the database open retry interval in milliseconds.
        /// </summary>
        int DatabaseOpenRetryIntervalMilliseconds { get; }

        /// <summary>
        /// Gets the frequency (in days) that the user must renew their consent to proceed.
        /// </summary>
        int ConsentDurationDays { get; }

        /// <summary>
        /// Gets the thumbprint of the certificate used for password encryption.
        /// </summary>
        string ConsentPasswordEncryptionCertificateThumbPrint { get; }
    }
}
