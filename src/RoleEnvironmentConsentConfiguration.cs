/*
 * Supplies the consent service settings from the role environment's service configuration instead
 * of from XML. Each getter calls GetSettingValueOrDefault on every access. That method returns the
 * given default when the setting is missing or blank, or when the role environment is unavailable,
 * and it wraps any conversion failure in an Exception naming the setting.
 */
using System;
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal class RoleEnvironmentConsentConfiguration : RoleEnvironmentConfigurationBase, IConsentConfiguration, ICloudConfigurationElement
    {
        public RoleEnvironmentConsentConfiguration(ICloudConfiguration cloudConfiguration)
        {
            CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; }

        ///<summary>Consent Service Database Connection String  </summary>
        public String ConsentDatabaseConnectionString {
            // Uses the null default, so a missing connection string comes back as null.
            get { return GetSettingValueOrDefault("consentDatabaseConnectionString", null); }
        }

        ///<summary>Consent Password Encryption Certificate Thumb Print  </summary>
        public String ConsentPasswordEncryptionCertificateThumbPrint {
            get { return GetSettingValueOrDefault("consentPasswordEncryptionCertificateThumbPrint", null); }
        }

        ///<summary>Default Consent period in days  </summary>
        public Int32 ConsentDurationDays {
            // Defaults to 0 days when unset. Text such as "30" gives 30, while "thirty" makes
            // Int32.Parse throw, which surfaces as the wrapped Exception.
            get { return GetSettingValueOrDefault("consentDurationDays", Int32Converter, 0); }
        }

        private const Int32 DatabaseOpenRetryCountDefaultValue = 3;
        private const Int32 DatabaseOpenRetryIntervalMillisecondsDefaultValue = 100;

        ///<summary>Default db retry count</summary>
        public Int32 DatabaseOpenRetryCount
        {
            // A blank or missing setting falls back to 3 retries; the interval below falls back to
            // 100 milliseconds in the same way.
            get { return GetSettingValueOrDefault("databaseOpenRetryCount", Int32Converter, DatabaseOpenRetryCountDefaultValue); }
        }

        ///<summary>Default db retry interval in milliseconds</summary>
        public Int32 DatabaseOpenRetryIntervalMilliseconds
        {
            get { return GetSettingValueOrDefault("databaseOpenRetryIntervalMilliseconds", Int32Converter, DatabaseOpenRetryIntervalMillisecondsDefaultValue); }
        }
    }
}
