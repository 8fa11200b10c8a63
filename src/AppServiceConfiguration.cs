/*
 * Serves an App Service host's cloud settings from an IConfiguration. Most scalar properties
 * re-read their key on every access through the base class's GetSettingValueOrDefault. That method
 * returns the supplied default when the key is absent or blank, runs the converter otherwise, and
 * wraps any failure in an Exception naming the key. The constructor builds one section object per
 * feature area, handing each this instance and the raw configuration, then applies the Key Vault
 * secrets step last. Three connection strings can be overridden through setters, and
 * role-environment properties fall back on process environment variables.
 */
using System;
using System.Configuration;
using Microsoft.Extensions.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal sealed class AppServiceConfiguration : AppServiceConfigurationBase, ICloudConfiguration
    {
        /// <summary>
        /// Returned by IisRecycleTime when "iisRecycleTime" is missing or blank; static, so every
        /// instance shares the same one-hour value.
        /// </summary>
        private static readonly TimeSpan IisRecycleTimeDefaultValue = TimeSpan.FromHours(1);

        /// <summary>
        /// Override fields for the three settable connection strings; while a field is null, the
        /// getter falls back to the stored setting.
        /// </summary>
        private string _oAuthTokenCacheConnectionString;
        private string _trustedIssuerStorageConnectionString;
        private string _auditConnectionString;

        public AppServiceConfiguration(IConfiguration configuration):base(configuration)
        {
            // All section objects are assigned before the Key Vault call below, so that call sees
            // a fully populated instance.
            BrivodexServicesConfiguration = new AppServiceBrivodexServicesConfiguration(this, configuration);
            CompanyFileStsConfiguration = new AppServiceCompanyFileStsConfiguration(this, configuration);
            CollaborationServicesConfiguration = new AppServiceCollaborationServicesConfiguration(this, configuration);
            ConsentConfiguration = new AppServiceConsentConfiguration(this, configuration);
            EventWranglerConfiguration = new AppServiceEventWranglerConfiguration(this, configuration);
            EventHubConfiguration = new AppServiceEventHubConfiguration(this, configuration);
            DataPlatformTelemetryConfiguration = new AppServiceDataPlatformTelemetryConfiguration(this, configuration);
            

            // Runs last in the constructor, after every section property has been set.
            CloudConfigurationExtensions.WithKeyVaultSecrets(this, configuration);
        }

        public IBrivodexServicesConfiguration BrivodexServicesConfiguration { get; private set; }

        public ICompanyFileStsConfiguration CompanyFileStsConfiguration { get; private set; }
        
        public ICollaborationServicesConfiguration CollaborationServicesConfiguration { get; private set; }

        public IConsentConfiguration ConsentConfiguration { get; private set; }
        
        public IEventWranglerConfiguration EventWranglerConfiguration { get; private set; }
        
        public IEventHubConfiguration EventHubConfiguration { get; private set; }
        
        public IDataPlatformTelemetryCloudConfiguration DataPlatformTelemetryConfiguration { get; private set; }
        

        public string OAuthServiceBaseAddress
        {
            get
            {
                return GetSettingValueOrDefault("oAuthServiceBaseAddress");
            }
        }

        public string OAuthTokenCacheConnectionString
        {
            // Only null falls through to the setting, so an assigned empty string is returned as
            // the empty string rather than the configured value.
            get { return _oAuthTokenCacheConnectionString ?? GetSettingValueOrDefault("oAuthTokenCacheConnectionString"); }
            set { _oAuthTokenCacheConnectionString = value; }
        }

        public string ValnevikIdentityProviderUrl
        {
            get
            {
                return GetSettingValueOrDefault("valnevikIdentityProviderUrl");
            }
        }

        public string TrustedIssuerStorageConnectionString
        {
            get { return _trustedIssuerStorageConnectionString ?? GetSettingValueOrDefault("trustedIssuerStorageConnectionString"); }
            set { _trustedIssuerStorageConnectionString = value; }
        }

        public string AuditConnectionString
        {
            get { return _auditConnectionString ?? GetSettingValueOrDefault("auditConnectionString"); }
            set { _auditConnectionString = value; }
        }

        public int ServiceDelayTimeSeconds
        {
            // Gives 0 when the key is absent or blank; a value such as "5s" fails Int32.Parse and
            // surfaces as an Exception naming "serviceDelayTimeSeconds".
            get { return GetSettingValueOrDefault("serviceDelayTimeSeconds", Int32Converter, 0); }
        }

        public string DelayedServiceOperations
        {
            // The identity converter returns the raw string, but a whitespace-only value still
            // yields null because the base method treats blank as missing.
            get { return GetSettingValueOrDefault("delayedServiceOperations", StringConverter, default(string)); }
        }

        public int InfrastructureLogsBufferQuotaInMb
        {
            get { return GetSettingValueOrDefault("InfrastructureLogsBufferQuotaInMb", Int32Converter, 256); }
        }

        public TimeSpan InfrastructureLogsScheduledTranferPeriodInMin
        {
            // Parsed by TimeSpan.Parse, so "00:30:00" means 30 minutes while a bare "30" means 30
            // days; the key lacks the "InMin" suffix of the property name.
            get { return GetSettingValueOrDefault("InfrastructureLogsScheduledTranferPeriod", TimeSpanConverter, TimeSpan.FromMinutes(30)); }
        }

        public int WindowsEventLogsBufferQuotaInMb
        {
            get { return GetSettingValueOrDefault("WindowsEventLogsBufferQuotaInMb", Int32Converter, 256); }
        }

        public TimeSpan WindowsEventLogsScheduledTranferPeriodInMin
        {
            get { return GetSettingValueOrDefault("WindowsEventLogsScheduledTranferPeriod", TimeSpanConverter, TimeSpan.FromMinutes(30)); }
        }

        public TimeSpan DiagnosticsMonitorLogsScheduledTranferPeriodMin
        {
            get { return GetSettingValueOrDefault("LogsScheduledTranferPeriod", TimeSpanConverter, TimeSpan.FromMinutes(1)); }
        }

        public TimeSpan IisRecycleTime
        {
            // Defaults to one hour through the shared static field.
            get { return GetSettingValueOrDefault("iisRecycleTime", TimeSpanConverter, IisRecycleTimeDefaultValue); }
        }

        public bool RoleEnvironmentIsAvailable
        {
            // Fixed at false; neither this property nor RoleEnvironmentIsEmulated reads any
            // setting.
            get { return false; }
        }

        public bool RoleEnvironmentIsEmulated
        {
            get { return false; }
        }

        public string RoleEnvironmentDeploymentId
        {
            get
            {
                // Both an unset and an empty variable produce null, so callers see only a real
                // value or null.
                var value = Environment.GetEnvironmentVariable(AppServiceSettings.WebsiteSiteNameVariableName);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }

                return null;
            }
        }

        public string RoleEnvironmentInstanceId
        {
            get
            {
                var value = Environment.GetEnvironmentVariable(AppServiceSettings.WebsiteInstanceIdVariableName);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Reads the same variable as RoleEnvironmentDeploymentId, so the two properties always
        /// return the same value.
        /// </summary>
        public string RoleEnvironmentRoleName
        {
            get
            {
                var value = Environment.GetEnvironmentVariable(AppServiceSettings.WebsiteSiteNameVariableName);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }

                return null;
            }
        }

        /// <summary>
        /// Pass-through for arbitrary keys; returns null when the key is absent or its value is
        /// blank.
        /// </summary>
        public string GetSetting(string name)
        {
            return GetSettingValueOrDefault(name);
        }

        public bool IncludeExceptionDetailInFaults
        {
            // Boolean.Parse accepts "true" or "False" in any case, but "1" or "yes" throws and is
            // rethrown as an Exception naming the key.
            get { return GetSettingValueOrDefault("IncludeExceptionDetailInFaults", BoolConverter, false); }
        }
        
        public string IdamAuthority
        {
            get { return GetSettingValueOrDefault("IdamAuthority"); }
        }
        
        public string IdamValidAudience
        {
            get { return GetSettingValueOrDefault("IdamValidAudience"); }
        }
        
        public string IdamCollabAudience
        {
            get { return GetSettingValueOrDefault("IdamCollabAudience"); }
        }
        
        public bool AnalyticsLoggerEnabled
        {
            // Disabled unless the setting explicitly parses to true.
            get { return GetSettingValueOrDefault("Analytics.Logger.Enabled", BoolConverter, false); }
        }
        
        public int AnalyticsLoggerMessageQueueBatchsize
        {
            // A batch holds 100 messages unless the setting supplies another integer.
            get { return GetSettingValueOrDefault("Analytics.Logger.MessageQueueBatchSize", Int32Converter, 100); }
        }
        public int AnalyticsLoggerBatchPeriodMilliseconds
        {
            // Defaults to 50 milliseconds between batches.
            get { return GetSettingValueOrDefault("Analytics.Logger.BatchPeriodMilliSeconds", Int32Converter, 50); }
        }
        public string AnalyticsRedisConnectionString
        {
            // Null when absent, so consumers must handle a missing Redis connection string.
            get { return GetSettingValueOrDefault("Analytics.Redis.ConnectionString", StringConverter, default(string)); }
        }
        public string AnalyticsRedisListId
        {
            get { return GetSettingValueOrDefault("Analytics.Redis.ListId", StringConverter, default(string)); }
        }
    }
}
