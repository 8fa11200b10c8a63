/*
 * Acts as the root configuration. The constructor builds seven section objects, each given this
 * instance as its parent, and the root's own properties read top-level keys through the base
 * helper on each access. Sections call back into the root for shared values, such as the identity
 * provider URL. The RoleEnvironment properties probe the hosting runtime and return false or null
 * when it is not available, so the code can run outside a hosted role.
 */
using Microsoft.WindowsAzure.ServiceRuntime;
using System;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal class RoleEnvironmentConfiguration : RoleEnvironmentConfigurationBase, ICloudConfiguration
    {
        /// <summary>
        /// Each section receives this before all of the root's section properties are assigned.
        /// Sections only store the reference, and cross-section lookups happen at access time, so
        /// the order here matters only if a section constructor starts reading settings.
        /// </summary>
        public RoleEnvironmentConfiguration()
        {
            this.BrivodexServicesConfiguration = new RoleEnvironmentBrivodexServicesConfiguration(this);
            this.CompanyFileStsConfiguration = new RoleEnvironmentCompanyFileStsConfiguration(this);
            this.CollaborationServicesConfiguration = new RoleEnvironmentCollaborationServicesConfiguration(this);
            this.ConsentConfiguration = new RoleEnvironmentConsentConfiguration(this);
            this.EventWranglerConfiguration = new RoleEnvironmentEventWranglerConfiguration(this);
            this.EventHubConfiguration = new RoleEnvironmentEventHubConfiguration(this);
            DataPlatformTelemetryConfiguration = new RoleEnvironmentDataPlatformTelemetryConfiguration(this);
        }

        public IBrivodexServicesConfiguration BrivodexServicesConfiguration { get; private set; }

        public ICompanyFileStsConfiguration CompanyFileStsConfiguration { get; private set; }

        public ICollaborationServicesConfiguration CollaborationServicesConfiguration { get; private set; }

        /// <summary>
        /// Get-only, so it can be assigned only in the constructor, unlike the private-set
        /// properties beside it.
        /// </summary>
        public IConsentConfiguration ConsentConfiguration { get; }

        public IEventWranglerConfiguration EventWranglerConfiguration { get; private set; }

        public IEventHubConfiguration EventHubConfiguration { get; private set; }

        public IDataPlatformTelemetryCloudConfiguration DataPlatformTelemetryConfiguration { get; private set; }

        public string OAuthServiceBaseAddress => GetSettingValueOrDefault("oAuthServiceBaseAddress");
        public string OAuthTokenCacheConnectionString => GetSettingValueOrDefault("oAuthTokenCacheConnectionString");
        public string ValnevikIdentityProviderUrl => GetSettingValueOrDefault("valnevikIdentityProviderUrl");
        public string TrustedIssuerStorageConnectionString => GetSettingValueOrDefault("trustedIssuerStorageConnectionString");
        public string AuditConnectionString => GetSettingValueOrDefault("auditConnectionString");

        public int ServiceDelayTimeSeconds => GetSettingValueOrDefault("serviceDelayTimeSeconds", Int32Converter, 0);
        /// <summary>
        /// default(string) is null.
        /// </summary>
        public string DelayedServiceOperations => GetSettingValueOrDefault("delayedServiceOperations", StringConverter, default(string));
        public int InfrastructureLogsBufferQuotaInMb => GetSettingValueOrDefault("InfrastructureLogsBufferQuotaInMb", Int32Converter, 256);
        /// <summary>
        /// The key lacks the InMin suffix; the unit comes from the TimeSpan conversion, with a
        /// 30-minute default.
        /// </summary>
        public TimeSpan InfrastructureLogsScheduledTranferPeriodInMin => GetSettingValueOrDefault("InfrastructureLogsScheduledTranferPeriod", TimeSpanConverter, TimeSpan.FromMinutes(30));
        public int WindowsEventLogsBufferQuotaInMb => GetSettingValueOrDefault("WindowsEventLogsBufferQuotaInMb", Int32Converter, 256);
        public TimeSpan WindowsEventLogsScheduledTranferPeriodInMin => GetSettingValueOrDefault("WindowsEventLogsScheduledTranferPeriod", TimeSpanConverter, TimeSpan.FromMinutes(30));
        public TimeSpan DiagnosticsMonitorLogsScheduledTranferPeriodMin => GetSettingValueOrDefault("LogsScheduledTranferPeriod", TimeSpanConverter, TimeSpan.FromMinutes(1));

        /// <summary>
        /// The default is the static field at the end of the class: one hour.
        /// </summary>
        public TimeSpan IisRecycleTime => GetSettingValueOrDefault("iisRecycleTime", TimeSpanConverter, IisRecycleTimeDefaultValue);
        public bool RoleEnvironmentIsAvailable
        {
            get
            {
                // Any exception thrown while asking the runtime is swallowed and reported as not
                // available. Each RoleEnvironment property below goes through this check first.
                try
                {
                    return RoleEnvironment.IsAvailable;
                }
                catch
                {
                    return false;
                }
            }
        }

        public bool RoleEnvironmentIsEmulated
        {
            get
            {
                // && short-circuits, so IsEmulated is queried only once availability has returned
                // true.
                return RoleEnvironmentIsAvailable && RoleEnvironment.IsEmulated;
            }
        }

        public string RoleEnvironmentDeploymentId
        {
            get
            {
                if (!RoleEnvironmentIsAvailable)
                {
                    return null;
                }

                return RoleEnvironment.DeploymentId;
            }
        }

        public string RoleEnvironmentInstanceId
        {
            get
            {
                if (!RoleEnvironmentIsAvailable)
                {
                    return null;
                }

                // Id of the running instance, not of the role; RoleEnvironmentRoleName gives the
                // role's name.
                return RoleEnvironment.CurrentRoleInstance.Id;
            }
        }

        public string RoleEnvironmentRoleName
        {
            get
            {
                if (!RoleEnvironmentIsAvailable)
                {
                    return null;
                }

                return RoleEnvironment.CurrentRoleInstance.Role.Name;
            }
        }
        /// <summary>
        /// Lets callers read any key by name through the same single-argument helper that the
        /// string properties use, with no converter or default.
        /// </summary>
        public string GetSetting(string name)
        {
            return GetSettingValueOrDefault(name);
        }

        public bool IncludeExceptionDetailInFaults => GetSettingValueOrDefault("IncludeExceptionDetailInFaults", BoolConverter, false);

        public string IdamAuthority => GetSettingValueOrDefault("IdamAuthority");

        public string IdamValidAudience => GetSettingValueOrDefault("IdamValidAudience");

        public string IdamCollabAudience => GetSettingValueOrDefault("IdamCollabAudience");
        /// <summary>
        /// The analytics keys are dotted names that differ from the property names.
        /// </summary>
        public bool AnalyticsLoggerEnabled => GetSettingValueOrDefault("Analytics.Logger.Enabled", BoolConverter, false);

        public int AnalyticsLoggerMessageQueueBatchsize => GetSettingValueOrDefault("Analytics.Logger.MessageQueueBatchSize", Int32Converter, 100);

        public int AnalyticsLoggerBatchPeriodMilliseconds => GetSettingValueOrDefault("Analytics.Logger.BatchPeriodMilliSeconds", Int32Converter, 50);

        public string AnalyticsRedisConnectionString => GetSettingValueOrDefault("Analytics.Redis.ConnectionString", StringConverter, default(string));

        public string AnalyticsRedisListId => GetSettingValueOrDefault("Analytics.Redis.ListId", StringConverter, default(string));

        /// <summary>
        /// static readonly rather than const because C# does not allow const TimeSpan values.
        /// </summary>
        static readonly TimeSpan IisRecycleTimeDefaultValue = TimeSpan.FromHours(1);
    }
}
