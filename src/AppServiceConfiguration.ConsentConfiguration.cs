/*
 * Exposes consent settings for an App Service host, each read from the injected configuration
 * whenever its property is read. The database-open retry pair uses the same keys and fallbacks (3
 * and 100 ms) as the collaboration services element. If both elements are given the same
 * IConfiguration, setting those keys changes both.
 */
using Microsoft.Extensions.Configuration;


namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal sealed class AppServiceConsentConfiguration : AppServiceConfigurationBase, IConsentConfiguration, ICloudConfigurationElement
    { 
        // ReSharper disable InconsistentNaming
        private const int DatabaseOpenRetryCountDefaultValue = 3;
        private const int DatabaseOpenRetryIntervalMillisecondsDefaultValue = 100;

        // ReSharper restore InconsistentNaming

        public AppServiceConsentConfiguration(ICloudConfiguration cloudConfiguration, Microsoft.Extensions.Configuration.IConfiguration configuration)
            : base(configuration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        /// <summary>
        /// This is a get-only auto-property, so only the constructor can assign it.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; }

        public string ConsentDatabaseConnectionString
        {
            get { return this.GetSettingValueOrDefault("consentDatabaseConnectionString"); }
        }

        public string ConsentPasswordEncryptionCertificateThumbPrint
        {
            get { return this.GetSettingValueOrDefault("consentPasswordEncryptionCertificateThumbPrint"); }
        }

        public int ConsentDurationDays
        {
            // Falls back to 0 days when consentDurationDays is absent. Zero and negative values
            // are returned as they are, without any check in this class.
            get { return this.GetSettingValueOrDefault("consentDurationDays", Int32Converter, 0); }
        }

        public int DatabaseOpenRetryCount
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "databaseOpenRetryCount", AppServiceConfigurationBase.Int32Converter, DatabaseOpenRetryCountDefaultValue);
            }
        }

        public int DatabaseOpenRetryIntervalMilliseconds
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "databaseOpenRetryIntervalMilliseconds", AppServiceConfigurationBase.Int32Converter, DatabaseOpenRetryIntervalMillisecondsDefaultValue);
            }
        }
    }
}
