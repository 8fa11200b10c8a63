/*
 * Reads the cloud settings from an XML configuration section into typed properties. Each getter
 * looks its value up through the base indexer, using the attribute or child element name held in
 * the constants above. After the base class parses the XML, DeserializeSection hands each nested
 * service element a reference back to this section, so those elements can reach the shared values.
 * Internal element, identity and OAuth properties are also exposed through explicit
 * ICloudConfiguration members typed as interfaces. The role environment members return fixed
 * values, and GetSetting reads application settings rather than this section.
 */
using System;
using System.Configuration;
using Microsoft.WindowsAzure.ServiceRuntime;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Holds the configuration information for the Hux Cloud infrastructure
    /// This configuration can be set as part of a web or app config
    /// </summary>
    public class CloudConfigurationSection : ConfigurationSection, ICloudConfiguration
    {
        #region Configuration Property Names

        /// <summary>
        /// Name of the section element itself; unlike the other names here, it is not bound to a
        /// property of this class.
        /// </summary>
        internal const string ConfigurationSectionPropertyName = "cloud";

        /// <summary>
        /// Attribute names for the two delay settings read by ServiceDelayTimeSeconds and
        /// DelayedServiceOperations at the end of the class; they are internal, so the rest of the
        /// assembly can refer to them by name.
        /// </summary>
        internal const string ServiceDelayTimeSecondsPropertyName = "serviceDelayTimeSeconds";
        internal const string DelayedServiceOperationsPropertyName = "delayedServiceOperations";

        /// <summary>
        /// Child element names for the nested service configurations. Each of these elements is
        /// also wired back to this section in DeserializeSection, so a new element needs an entry
        /// in both places.
        /// </summary>
        private const string BrivodexServicesConfigurationPropertyName = "brivodexServicesConfiguration";
        private const string CompanyFileStsConfigurationPropertyName = "companyFileStsConfiguration";
        private const string CollaborationServicesConfigurationPropertyName = "collaborationServicesConfiguration";
        private const string ConsentConfigurationPropertyName = "consentConfiguration";
        private const string EventWranglerConfigurationPropertyName = "eventWranglerConfiguration";
        private const string EventHubConfigurationPropertyName = "eventHubConfiguration";
        private const string DataPlatformTelemetryConfigurationPropertyName = "dataPlatformTelemetryConfiguration";

        /// <summary>
        /// Public, so code outside the assembly can refer to these attribute names. The first three
        /// back properties marked IsRequired, so a section missing any of them fails to load.
        /// </summary>
        public const string ValnevikIdentityProviderUrlPropertyName = "valnevikIdentityProviderUrl";
        public const string OAuthServiceBaseAddressPropertyName = @"oAuthServiceBaseAddress";
        public const string OAuthTokenCacheConnectionStringPropertyName = "oAuthTokenCacheConnectionString";
        public const string TrustedIssuerStorageConnectionStringName = "trustedIssuerStorageConnectionString";
        public const string AuditConnectionStringName = "auditConnectionString";

        /// <summary>
        /// Diagnostics attribute names, written in PascalCase unlike the camelCase names above. XML
        /// attribute matching is case-sensitive, so the config file must use exactly these
        /// spellings.
        /// </summary>
        public const string InfrastructureLogsBufferQuotaInMbSettingName = "InfrastructureLogsBufferQuotaInMb";
        public const string WindowsEventLogsBufferQuotaInMbSettingName = "WindowsEventLogsBufferQuotaInMb";
        /// <summary>
        /// The attribute text differs from the constant names: it has no InMin suffix, and the
        /// config file must use the spelling shown in each string.
        /// </summary>
        public const string InfrastructureLogsScheduledTranferPeriodInMinSettingName = "InfrastructureLogsScheduledTranferPeriod";
        public const string WindowsEventLogsScheduledTranferPeriodInMinSettingName = "WindowsEventLogsScheduledTranferPeriod";
        public const string DiagnosticsMonitorLogsScheduledTranferPeriodMinSettingName = "LogsScheduledTranferPeriod";

        internal const string IisRecycleTimePropertyName = "iisRecycleTime";
        #endregion
        /// <summary>
        /// Backs a boolean attribute with a default of false, so leaving it out of the config reads
        /// as false.
        /// </summary>
        public const string IncludeExceptionDetailInFaultsPropertyName = "IncludeExceptionDetailInFaults";

        /// <summary>
        /// Attribute names for the identity authority and audience values; none of them is
        /// required, so any may be missing from the config.
        /// </summary>
        internal const string IdamAuthorityPropertyName = "IdamAuthority";
        internal const string IdamValidAudiencePropertyName = "IdamValidAudience";
        internal const string IdamCollabAudiencePropertyName = "IdamCollabAudience";

        #region Element Deserialisation

        /// <summary>
        /// When the section is deserialized via XML
        /// Pass the deserialized instance of the CloudConfigurationSection to the service configurations
        /// </summary>
        protected override void DeserializeSection(System.Xml.XmlReader reader)
        {
            // Runs first so that the child elements fetched below are the ones filled from the XML
            // being read.
            base.DeserializeSection(reader);
            // Gives each nested element a back-reference to this section so it can reach shared
            // values; this wiring happens only when the section is deserialised.
            BrivodexServicesConfiguration.CloudConfiguration = this;
            CollaborationServicesConfiguration.CloudConfiguration = this;
            ConsentConfiguration.CloudConfiguration = this;
            CompanyFileStsConfiguration.CloudConfiguration = this;
            EventWranglerConfiguration.CloudConfiguration = this;
            EventHubConfiguration.CloudConfiguration = this;
            DataPlatformTelemetryConfiguration.CloudConfiguration = this;
        }

        #endregion

        #region Internal Configuration Element References

        ///<summary>Brivodex Services (e.g. Text Control Storage ) Service Configuration Element  </summary>
        [ConfigurationProperty(BrivodexServicesConfigurationPropertyName)]
        internal BrivodexServicesConfiguration BrivodexServicesConfiguration
        {
            // Casts the stored element to its concrete type; the property attribute tells the
            // configuration system which child element name to parse into it.
            get { return (BrivodexServicesConfiguration)this[BrivodexServicesConfigurationPropertyName]; }
        }

        ///<summary>Company File Sts Service Configuration Element  </summary>
        [ConfigurationProperty(CompanyFileStsConfigurationPropertyName)]
        internal CompanyFileStsConfiguration CompanyFileStsConfiguration
        {
            get { return (CompanyFileStsConfiguration)this[CompanyFileStsConfigurationPropertyName]; }
        }

        ///<summary>Collaboration Services Configuration Element  </summary>
        [ConfigurationProperty(CollaborationServicesConfigurationPropertyName)]
        internal CollaborationServicesConfiguration CollaborationServicesConfiguration
        {
            get { return (CollaborationServicesConfiguration)this[CollaborationServicesConfigurationPropertyName]; }
        }

        ///<summary>ConsentConfiguration Configuration Element  </summary>
        [ConfigurationProperty(ConsentConfigurationPropertyName)]
        internal ConsentConfiguration ConsentConfiguration
        {
            get { return (ConsentConfiguration)this[ConsentConfigurationPropertyName]; }
        }

        ///<summary>Event Wrangler Service Configuration Element  </summary>
        [ConfigurationProperty(EventWranglerConfigurationPropertyName)]
        internal EventWranglerConfiguration EventWranglerConfiguration
        {
            get { return (EventWranglerConfiguration)this[EventWranglerConfigurationPropertyName]; }
        }

        ///<summary>Event Hub Configuration Element  </summary>
        [ConfigurationProperty(EventHubConfigurationPropertyName)]
        internal EventHubConfiguration EventHubConfiguration
        {
            get { return (EventHubConfiguration)this[EventHubConfigurationPropertyName]; }
        }

        ///<summary>DataPlatformTelemetry Service Configuration Element  </summary>
        [ConfigurationProperty(DataPlatformTelemetryConfigurationPropertyName)]
        internal DataPlatformTelemetryCloudConfiguration DataPlatformTelemetryConfiguration
        {
            // The property is named DataPlatformTelemetryConfiguration but its type is
            // DataPlatformTelemetryCloudConfiguration; the element name comes from the attribute
            // constant, not from the type.
            get { return (DataPlatformTelemetryCloudConfiguration)this[DataPlatformTelemetryConfigurationPropertyName]; }
        }

        #endregion

        #region Internal Configuration Properties

        /// <summary>
        /// Required, so a section without this attribute is rejected when it loads, and this getter
        /// can rely on the attribute having been present.
        /// </summary>
        [ConfigurationProperty(ValnevikIdentityProviderUrlPropertyName, IsRequired = true)]
        internal string ValnevikIdentityProviderUrl
        {
            get { return (string)this[ValnevikIdentityProviderUrlPropertyName]; }
        }

        [ConfigurationProperty(OAuthServiceBaseAddressPropertyName, IsRequired = true)]
        internal string OAuthServiceBaseAddress
        {
            get { return (string)this[OAuthServiceBaseAddressPropertyName]; }
        }

        [ConfigurationProperty(OAuthTokenCacheConnectionStringPropertyName, IsRequired = true)]
        internal string OAuthTokenCacheConnectionString
        {
            get { return (string)this[OAuthTokenCacheConnectionStringPropertyName]; }
        }

        /// <summary>
        /// Not required, unlike the three above, so callers must allow for the attribute being
        /// absent.
        /// </summary>
        [ConfigurationProperty(TrustedIssuerStorageConnectionStringName)]
        internal string TrustedIssuerStorageConnectionString
        {
            get { return (string)this[TrustedIssuerStorageConnectionStringName]; }
        }

        /// <summary>
        /// Public, unlike the internal connection string properties above.
        /// </summary>
        [ConfigurationProperty(AuditConnectionStringName)]
        public string AuditConnectionString
        {
            get { return (string)this[AuditConnectionStringName]; }
        }

        /// <summary>
        /// Integer attribute; text that does not parse as an integer gives a configuration error
        /// rather than a silent zero.
        /// </summary>
        [ConfigurationProperty(InfrastructureLogsBufferQuotaInMbSettingName)]
        public int InfrastructureLogsBufferQuotaInMb
        {
            get { return (int)this[InfrastructureLogsBufferQuotaInMbSettingName]; }
        }

        /// <summary>
        /// The text is parsed as a TimeSpan rather than a number of minutes: for example,
        /// "00:05:00" reads as five minutes, while "5" reads as five days.
        /// </summary>
        [ConfigurationProperty(InfrastructureLogsScheduledTranferPeriodInMinSettingName)]
        public TimeSpan InfrastructureLogsScheduledTranferPeriodInMin
        {
            get { return (TimeSpan)this[InfrastructureLogsScheduledTranferPeriodInMinSettingName]; }
        }

        [ConfigurationProperty(WindowsEventLogsBufferQuotaInMbSettingName)]
        public int WindowsEventLogsBufferQuotaInMb
        {
            get { return (int)this[WindowsEventLogsBufferQuotaInMbSettingName]; }
        }

        [ConfigurationProperty(WindowsEventLogsScheduledTranferPeriodInMinSettingName)]
        public TimeSpan WindowsEventLogsScheduledTranferPeriodInMin
        {
            get { return (TimeSpan)this[WindowsEventLogsScheduledTranferPeriodInMinSettingName]; }
        }

        /// <summary>
        /// Parsed as a TimeSpan in the same way as the two transfer periods above.
        /// </summary>
        [ConfigurationProperty(DiagnosticsMonitorLogsScheduledTranferPeriodMinSettingName)]
        public TimeSpan DiagnosticsMonitorLogsScheduledTranferPeriodMin
        {
            get { return (TimeSpan)this[DiagnosticsMonitorLogsScheduledTranferPeriodMinSettingName]; }
        }

        /// <summary>
        /// Optional TimeSpan in the same text format, for example "02:00:00" for two hours.
        /// </summary>
        [ConfigurationProperty(IisRecycleTimePropertyName, IsRequired = false)]
        public TimeSpan IisRecycleTime
        {
            get { return (TimeSpan)this[IisRecycleTimePropertyName]; }
        }

        #endregion
        /// <summary>
        /// Fixed at false, so it reports no role environment regardless of what the section
        /// contains.
        /// </summary>
        public Boolean RoleEnvironmentIsAvailable
        {
            get {
                return false;
            }
        }

        public Boolean RoleEnvironmentIsEmulated
        {
            get {
                return false;
            }
        }

        /// <summary>
        /// The deployment, instance and role name getters each return null, whatever the
        /// configuration holds.
        /// </summary>
        public String RoleEnvironmentDeploymentId
        {
            get {
                return null;
            }
        }

        public String RoleEnvironmentInstanceId
        {
            get {
                return null;
            }
        }

        public String RoleEnvironmentRoleName
        {
            get {
                return null;
            }
        }

        /// <summary>
        /// Reads the application's appSettings collection, not this section, so a setting must be
        /// placed there; a name with no entry gives null.
        /// </summary>
        public String GetSetting(String name)
        {
            return ConfigurationManager.AppSettings[name];
        }

        /// <summary>
        /// With a DefaultValue of false, an absent attribute reads as false, so exception details
        /// stay off unless the config sets them.
        /// </summary>
        [ConfigurationProperty(IncludeExceptionDetailInFaultsPropertyName, IsRequired = false, DefaultValue = false)]
        public Boolean IncludeExceptionDetailInFaults
        {
            get { return (bool)this[IncludeExceptionDetailInFaultsPropertyName]; }
        }

        #region Idam Authority Configuration Properties

        /// <summary>
        /// The URL of our custom IDAM OpenID service.
        /// </summary>
        [ConfigurationProperty(IdamAuthorityPropertyName)]
        public String IdamAuthority
        {
            // Plain string lookup; the value is returned as written, with no URL checking here.
            get { return (String)this[IdamAuthorityPropertyName]; }
        }

        /// <summary>
        /// The unique Audience identifier for this device.
        /// </summary>
        [ConfigurationProperty(IdamValidAudiencePropertyName)]
        public String IdamValidAudience
        {
            get { return (String)this[IdamValidAudiencePropertyName]; }
        }

        /// <summary>
        /// The unique Audience identifier for Collab services.
        /// </summary>
        [ConfigurationProperty(IdamCollabAudiencePropertyName)]
        public String IdamCollabAudience
        {
            get { return (String)this[IdamCollabAudiencePropertyName]; }
        }

        #endregion

        //
        // interface implementation
        //
        #region ICloudConfiguration backing properties implementation

        IBrivodexServicesConfiguration ICloudConfiguration.BrivodexServicesConfiguration
        {
            // Each explicit member returns the matching internal property. Callers holding only
            // the interface get the nested elements as their interface types, while the concrete
            // getters stay internal.
            get { return this.BrivodexServicesConfiguration; }
        }

        ICompanyFileStsConfiguration ICloudConfiguration.CompanyFileStsConfiguration
        {
            get { return this.CompanyFileStsConfiguration; }
        }

        ICollaborationServicesConfiguration ICloudConfiguration.CollaborationServicesConfiguration
        {
            get { return this.CollaborationServicesConfiguration; }
        }

        IConsentConfiguration ICloudConfiguration.ConsentConfiguration
        {
            get { return this.ConsentConfiguration; }
        }

        IEventWranglerConfiguration ICloudConfiguration.EventWranglerConfiguration
        {
            get { return this.EventWranglerConfiguration; }
        }

        IEventHubConfiguration ICloudConfiguration.EventHubConfiguration
        {
            get { return this.EventHubConfiguration; }
        }

        IDataPlatformTelemetryCloudConfiguration ICloudConfiguration.DataPlatformTelemetryConfiguration
        {
            get { return DataPlatformTelemetryConfiguration; }
        }

        /// <summary>
        /// The identity and OAuth strings pass through unchanged; the ones marked required above
        /// are those that callers can expect to be set.
        /// </summary>
        String ICloudConfiguration.ValnevikIdentityProviderUrl
        {
            get { return ValnevikIdentityProviderUrl; }
        }

        String ICloudConfiguration.OAuthServiceBaseAddress
        {
            get { return OAuthServiceBaseAddress; }
        }

        String ICloudConfiguration.OAuthTokenCacheConnectionString
        {
            get { return OAuthTokenCacheConnectionString; }
        }

        String ICloudConfiguration.TrustedIssuerStorageConnectionString
        {
            get { return TrustedIssuerStorageConnectionString; }
        }
        #endregion

        /// <summary>
        /// Used to wait a certain time before performing a legacy operation. Zero by default.
        /// </summary>
        [ConfigurationProperty(ServiceDelayTimeSecondsPropertyName, IsRequired = false, DefaultValue = 0)]
        public Int32 ServiceDelayTimeSeconds
        {
            // Cast from the stored integer; with a DefaultValue of 0, a missing attribute yields 0
            // rather than an error.
            get { return (Int32)this[ServiceDelayTimeSecondsPropertyName]; }
        }

        /// <summary>
        /// Comma-separated list of legacy method or endpoint names which should be delayed by ServiceDelayTimeSeconds.
        /// e.g. "{CompanyFileServiceBehaviour}/CreateServerSession/_:CreateServerSessionAsync,{CompanyFileServiceBehaviour}/OpenCompanyFile/_:OpenCompanyFileAsync"
        /// </summary>
        [ConfigurationProperty(DelayedServiceOperationsPropertyName, IsRequired = false)]
        public String DelayedServiceOperations
        {
            // Returned as the raw comma-separated text; nothing here splits it or checks the
            // names, and no default is declared.
            get { return (String)this[DelayedServiceOperationsPropertyName]; }
        }
    }
}
