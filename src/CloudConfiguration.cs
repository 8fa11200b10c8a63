using Microsoft.WindowsAzure.ServiceRuntime;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Web;
using System.Web.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Singleton implementation of the CloudConfigurationSection class that will read the
    /// cloud configuration section from web.config or app.config configuration files
    /// and provide access to all its strongly typed child configuration sections.
    /// </summary>
    public class CloudConfiguration : ICloudConfiguration
    {
        /// <summary>
        /// Single instance of CloudConfiguration.
        /// </summary>
        private static ICloudConfiguration _current;

        /// <summary>
        /// A generic lock object for synchronising the first load of the cloud configuration.
        /// </summary>
        private static readonly object configurationLoadLockObj = new object();

        /// <summary>
        /// The underlying implementation of the cloud configuration section(s).
        /// </summary>
        private readonly ICloudConfiguration _cloudConfiguration;

        /// <summary>
        /// Only the singleton getter and tests create instances; every instance property below
        /// forwards to the wrapped source, so a null source would fail on first use instead of
        /// here.
        /// </summary>
        internal CloudConfiguration(ICloudConfiguration cloudConfiguration)
        {
            if (cloudConfiguration == null)
            {
                throw new ArgumentNullException("cloudConfiguration");
            }
            // Install the implementation that abstracts which sources of config settings are actually used.
            _cloudConfiguration = cloudConfiguration;
        }

        /// <summary>
        /// Gets the application root directory used when reading Cloud:AppService section
        /// from appsettings.{Environment}.json.
        /// Set by the host during startup (MVC Global.asax, API Application_Start, WCF Application_Start).
        /// When null, falls back to AppDomain.CurrentDomain.BaseDirectory.
        /// </summary>
        internal static string AppServiceConfigurationDirectory { get; set; }

        /// <summary>
        ///     Gets the CloudConfiguration singleton.
        /// </summary>
        public static ICloudConfiguration Configuration
        {
            get
            {
                // Double-checked lazy load: the unlocked check keeps later reads lock-free, and
                // the second check inside the lock stops two racing first callers from each
                // building a source.
                if (_current == null)
                {
                    lock (configurationLoadLockObj)
                    {
                        if (_current == null)
                        {
                            // Any failure while choosing or reading the source is traced and
                            // rethrown, and _current stays null, so the next access tries the
                            // whole detection again.
                            try
                            {
                                ICloudConfiguration cloudConfiguration;
                                bool isRoleAvailable;

                                // RoleEnvironment.IsAvailable can throw when the Azure runtime is
                                // not present, so any exception here counts as "not a role".
                                try
                                {
                                    isRoleAvailable = RoleEnvironment.IsAvailable;
                                }
                                catch
                                {
                                    isRoleAvailable = false;
                                }

                                // The instance id environment variable is present for App Service deployments
                                string instanceId = Environment.GetEnvironmentVariable(AppServiceSettings.WebsiteInstanceIdVariableName);
                                // Order matters: a cloud role wins even if WEBSITE_INSTANCE_ID is
                                // set, and App Service is checked before web hosting because an
                                // App Service site also has an HttpContext and would otherwise
                                // read web.config.
                                if (isRoleAvailable)
                                {
                                    // In this context we are running inside an Azure Role.
                                    cloudConfiguration = new RoleEnvironmentConfiguration();
                                }
                                else if (!string.IsNullOrEmpty(instanceId))
                                {
                                    // Azure App Service/Functions environment - use JSON configuration
                                    cloudConfiguration = new AppServiceConfiguration(
                                        AppServiceConfigurationLoader.Load(
                                            AppServiceConfigurationDirectory ?? AppDomain.CurrentDomain.BaseDirectory));
                                }
                                else if ((OperationContext.Current != null) || (HttpContext.Current != null))
                                {
                                    // Hosted WCF Service or ASP.NET MVC Site
                                    cloudConfiguration = (CloudConfigurationSection)WebConfigurationManager.GetSection(CloudConfigurationSection.ConfigurationSectionPropertyName);
                                    // GetSection returns null when the section is absent; a
                                    // missing section fails here with a clear message rather than
                                    // as a null reference later.
                                    if (cloudConfiguration == null)
                                    {
                                        throw new ConfigurationErrorsException(String.Format("There is no '{0}' section in web.config.", CloudConfigurationSection.ConfigurationSectionPropertyName));
                                    }
                                }
                                else
                                {
                                    // On-prem deployment.
                                    // Use the configuration source provided by app.config.
                                    cloudConfiguration = (CloudConfigurationSection)ConfigurationManager.GetSection(CloudConfigurationSection.ConfigurationSectionPropertyName);
                                    if (cloudConfiguration == null)
                                    {
                                        throw new ConfigurationErrorsException(String.Format("There is no '{0}' section in app.config.", CloudConfigurationSection.ConfigurationSectionPropertyName));
                                    }
                                }
                                // _current is assigned only after the source is fully built, so
                                // other threads never see a half-initialised configuration.
                                _current = new CloudConfiguration(cloudConfiguration);
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine("Error reading Cloud configuration: " + ex);
                                throw;
                            }
                        }
                    }
                }

                return _current;
            }
            // Tests can swap the configuration; the setter and the two static helpers below bypass
            // the lock.
            internal set
            {
                _current = value;
            }
        }

        /// <summary>
        /// Sets the cloud configuration to the supplied instance.
        /// </summary>
        /// <param name="configuration">The configuration instance.</param>
        /// <remarks>
        /// This overload is provided for unit testing where CloudConfiguration needs to be set.
        /// </remarks>
        public static void SetCloudConfiguration(ICloudConfiguration configuration)
        {
            // A null argument is ignored rather than clearing the configuration; use
            // ResetConfiguration to force a reload.
            if (configuration == null)
            {
                return;
            }

            _current = configuration;
        }

        /// <summary>
        /// Resets the cloud configuration to a state where it will be
        /// lazily set when next required.
        /// </summary>
        /// <remarks>
        /// This overload is provided for unit testing where CloudConfiguration needs
        /// resetting.
        /// </remarks>
        public static void ResetConfiguration()
        {
            // The next read of Configuration runs source detection again.
            _current = null;
        }

        /// <summary>
        /// Added to account for legacy messaging queues.
        /// </summary>
        /// <param name="postfix">The postfix to be added to the queue name.</param>
        /// <returns>The queue name prefix followed by the postfix.</returns>
        public static string AddQueueNamePrefix(string postfix)
        {
            string queueNamePrefix = Configuration.CollaborationServicesConfiguration.QueueNamePrefix;
            if (String.IsNullOrEmpty(queueNamePrefix))
            {
                // QueueNamePrefix is not set in config: fallback to old behaviour
                Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
                queueNamePrefix = assemblyVersion.Major + "-" + assemblyVersion.Minor;
            }

            return queueNamePrefix + postfix;
        }

        /// <summary>
        /// The name of the app setting which, when non-empty, supplies a multi-tenant isolation
        /// prefix that is applied to the effective name of every queue, blob container,
        /// event hub and ipSecurityData blob container consumed by the service.
        /// </summary>
        /// <remarks>
        /// When the app setting is absent, null, empty or whitespace, no prefix is applied and
        /// the base queue name is returned unchanged so existing single-tenant deployments are
        /// unaffected.
        /// </remarks>
        public const string IsolationQueueNamePrefixSettingName = "IsolationQueueNamePrefix";

        /// <summary>
        /// Builds the name of a queue on which the service consumes messages by combining
        /// the optional isolation name prefix (from the
        /// <see cref="IsolationQueueNamePrefixSettingName"/> app setting) and the base queue name,
        /// separated by a dash – i.e. '[IsolationQueueNamePrefix-]{base name}'.
        /// </summary>
        /// <param name="baseName">The base queue name.</param>
        /// <returns>
        /// the base queue name with the isolation prefix applied, or the base queue name
        /// unchanged when no isolation prefix is configured.
        /// </returns>
        public static string AddIsolationQueueNamePrefix(string baseName)
        {
            // An empty base name would give a bare prefix such as "tenant-", so it is rejected.
            if (String.IsNullOrEmpty(baseName))
            {
                throw new ArgumentException("Queue name is required.", "baseName");
            }
            string isolationPrefix = Configuration.GetSetting(IsolationQueueNamePrefixSettingName);
            if (String.IsNullOrWhiteSpace(isolationPrefix))
            {
                return baseName;
            }
            // Surrounding spaces and trailing dashes are removed so the separator is never
            // doubled: " tenant-- " with "orders" gives "tenant-orders".
            string trimmedPrefix = isolationPrefix.Trim().TrimEnd('-');
            // A prefix made only of dashes, such as "--", trims to nothing and is treated as not
            // configured.
            if (trimmedPrefix.Length == 0)
            {
                return baseName;
            }
            return trimmedPrefix + "-" + baseName;
        }

        public IBrivodexServicesConfiguration BrivodexServicesConfiguration
        {
            get
            {
                return _cloudConfiguration.BrivodexServicesConfiguration;
            }
        }

        public ICompanyFileStsConfiguration CompanyFileStsConfiguration
        {
            get
            {
                return _cloudConfiguration.CompanyFileStsConfiguration;
            }
        }

        public ICollaborationServicesConfiguration CollaborationServicesConfiguration
        {
            get
            {
                return _cloudConfiguration.CollaborationServicesConfiguration;
            }
        }

        public IConsentConfiguration ConsentConfiguration
        {
            get
            {
                return _cloudConfiguration.ConsentConfiguration;
            }
        }

        public IEventWranglerConfiguration EventWranglerConfiguration
        {
            get
            {
                return _cloudConfiguration.EventWranglerConfiguration;
            }
        }

        public IEventHubConfiguration EventHubConfiguration
        {
            get
            {
                return _cloudConfiguration.EventHubConfiguration;
            }
        }

        public IDataPlatformTelemetryCloudConfiguration DataPlatformTelemetryConfiguration =>
            _cloudConfiguration.DataPlatformTelemetryConfiguration;

        public string ValnevikIdentityProviderUrl
        {
            get
            {
                return _cloudConfiguration.ValnevikIdentityProviderUrl;
            }
        }

        public string OAuthServiceBaseAddress
        {
            get
            {
                return _cloudConfiguration.OAuthServiceBaseAddress;
            }
        }

        public string OAuthTokenCacheConnectionString
        {
            get
            {
                return _cloudConfiguration.OAuthTokenCacheConnectionString;
            }
        }

        public string TrustedIssuerStorageConnectionString =>
            _cloudConfiguration.TrustedIssuerStorageConnectionString;

        public string AuditConnectionString
        {
            get
            {
                return _cloudConfiguration.AuditConnectionString;
            }
        }

        public int ServiceDelayTimeSeconds
        {
            get
            {
                return _cloudConfiguration.ServiceDelayTimeSeconds;
            }
        }

        public string DelayedServiceOperations
        {
            get
            {
                return _cloudConfiguration.DelayedServiceOperations;
            }
        }

        public int InfrastructureLogsBufferQuotaInMb
        {
            get
            {
                return _cloudConfiguration.InfrastructureLogsBufferQuotaInMb;
            }
        }

        public TimeSpan InfrastructureLogsScheduledTranferPeriodInMin
        {
            get
            {
                return _cloudConfiguration.InfrastructureLogsScheduledTranferPeriodInMin;
            }
        }

        public int WindowsEventLogsBufferQuotaInMb
        {
            get
            {
                return _cloudConfiguration.WindowsEventLogsBufferQuotaInMb;
            }
        }

        public TimeSpan WindowsEventLogsScheduledTranferPeriodInMin
        {
            get
            {
                return _cloudConfiguration.WindowsEventLogsScheduledTranferPeriodInMin;
            }
        }

        public TimeSpan DiagnosticsMonitorLogsScheduledTranferPeriodMin
        {
            get
            {
                return _cloudConfiguration.DiagnosticsMonitorLogsScheduledTranferPeriodMin;
            }
        }

        public TimeSpan IisRecycleTime
        {
            get
            {
                return _cloudConfiguration.IisRecycleTime;
            }
        }

        public bool RoleEnvironmentIsAvailable
        {
            get
            {
                return _cloudConfiguration.RoleEnvironmentIsAvailable;
            }
        }

        public bool RoleEnvironmentIsEmulated
        {
            get
            {
                return _cloudConfiguration.RoleEnvironmentIsEmulated;
            }
        }

        public string RoleEnvironmentDeploymentId
        {
            get
            {
                return _cloudConfiguration.RoleEnvironmentDeploymentId;
            }
        }

        public string RoleEnvironmentInstanceId
        {
            get
            {
                return _cloudConfiguration.RoleEnvironmentInstanceId;
            }
        }

        public string RoleEnvironmentRoleName
        {
            get
            {
                return _cloudConfiguration.RoleEnvironmentRoleName;
            }
        }

        /// <summary>
        /// Lookup of missing names depends on the underlying source; callers such as
        /// AddIsolationQueueNamePrefix treat null and whitespace as absent.
        /// </summary>
        public string GetSetting(string name)
        {
            return _cloudConfiguration.GetSetting(name);
        }

        public bool IncludeExceptionDetailInFaults
        {
            get
            {
                return _cloudConfiguration.IncludeExceptionDetailInFaults;
            }
        }

        public string IdamAuthority
        {
            get
            {
                return _cloudConfiguration.IdamAuthority;
            }
        }

        public string IdamValidAudience
        {
            get
            {
                return _cloudConfiguration.IdamValidAudience;
            }
        }

        public string IdamCollabAudience
        {
            get
            {
                return _cloudConfiguration.IdamCollabAudience;
            }
        }
    }
}
