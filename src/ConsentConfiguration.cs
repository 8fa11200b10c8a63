using System.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// <para>
    /// Delivers the consent configuration to be used by services and applications across Brivodex 
    /// in a strongly typed format.
    /// </para>    
    /// </summary>
    public class ConsentConfiguration : ConfigurationElement, IConsentConfiguration, ICloudConfigurationElement
    {
        internal const string ConsentDatabaseConnectionStringPropertyName = "consentDatabaseConnectionString";

        internal const string DatabaseOpenRetryCountPropertyName = "databaseOpenRetryCount";
        internal const string DatabaseOpenRetryIntervalMillisecondsPropertyName = "databaseOpenRetryIntervalMilliseconds";

        internal const string ConsentDurationDaysPropertyName = "consentDurationDays";

        internal const string ConsentPasswordEncryptionCertificateThumbPrintPropertyName = "consentPasswordEncryptionCertificateThumbPrint";

        /// <summary>
        /// Not a configuration property; it is set in code and is not read from the config file.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; set; }

        /// <summary>
        /// The database connection string to use against the database used to store consent information.
        /// </summary>
        [ConfigurationProperty(ConsentDatabaseConnectionStringPropertyName, IsRequired = true)]
        public string ConsentDatabaseConnectionString
        {
            // IsRequired makes loading the section fail when the attribute is missing, so these
            // getters can assume a value is present.
            get { return (string)this[ConsentDatabaseConnectionStringPropertyName]; }
        }

        /// <summary>
        /// Gets the cert thumbprint that will be used by consent files in order to
        /// encrypt its passwords.
        /// </summary>
        [ConfigurationProperty(ConsentPasswordEncryptionCertificateThumbPrintPropertyName, IsRequired = true)]
        public string ConsentPasswordEncryptionCertificateThumbPrint
        {
            get
            {
                return (string)this[ConsentPasswordEncryptionCertificateThumbPrintPropertyName];
            }
        }

        /// <summary>
        /// The database open retry count to be applied when connecting to the database.
        /// </summary>
        [ConfigurationProperty(DatabaseOpenRetryCountPropertyName, IsRequired = false, DefaultValue = 3)]
        public int DatabaseOpenRetryCount
        {
            // Defaults apply only when the attribute is omitted: 3 retries 100 ms apart, about 300
            // ms of waiting at most before giving up.
            get { return (int)this[DatabaseOpenRetryCountPropertyName]; }
        }

        /// <summary>
        /// The database open retry interval to be applied when connecting to the database.
        /// </summary>
        [ConfigurationProperty(DatabaseOpenRetryIntervalMillisecondsPropertyName, IsRequired = false, DefaultValue = 100)]
        public int DatabaseOpenRetryIntervalMilliseconds
        {
            get { return (int)this[DatabaseOpenRetryIntervalMillisecondsPropertyName]; }
        }

        /// <summary>
        /// The period for which consent created by user's action is valid from the moment of user's action.
        /// </summary>
        [ConfigurationProperty(ConsentDurationDaysPropertyName, IsRequired = true)]
        public int ConsentDurationDays
        {
            // Required with no default, so a config without consentDurationDays fails to load
            // instead of silently using 0 days.
            get { return (int)this[ConsentDurationDaysPropertyName]; }
        }
    }
}
