/*
 * Exposes the attributes of one configuration element as typed, read-only properties for the
 * System.Configuration loader. Each key string is declared once as a constant and then used twice.
 * It goes into a ConfigurationProperty attribute, which registers the key with the loader along
 * with whether it is required and what its default is. It also goes into the getter's base indexer
 * lookup, which returns the parsed value that the getter casts to the property's type. A missing
 * required attribute makes loading fail, and a missing optional one yields its declared default.
 * CloudConfiguration is the one member outside this mechanism: it is a plain settable property.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;

    using System.Configuration;

    /// <summary>
    /// ConfigurationElement reflects over the ConfigurationProperty attributes below to build its
    /// property collection, so a getter only works if its attribute and its indexer lookup use the
    /// same key string; sharing one constant for both keeps them in step. Every
    /// configuration-backed getter has no setter, so callers can only read values the loader parsed
    /// from the file or the declared defaults.
    /// </summary>
    public class BrivodexServicesConfiguration : ConfigurationElement, IBrivodexServicesConfiguration, ICloudConfigurationElement
    {
        #region Constants
        /// <summary>
        /// The string values, not the constant names, are the attribute names expected in the
        /// configuration file, and attribute matching is case-sensitive. That means the mix of
        /// camelCase and PascalCase keys here must be reproduced exactly in the file, and changing
        /// any value breaks existing files that use the old spelling.
        /// </summary>
        internal const string CompanyFileIdentityProviderUrlPropertyName = "companyFileIdentityProviderUrl";

        internal const string ServiceCertificateSubjectNamePropertyName = "serviceCertificateSubjectName";

        internal const string DatabaseOpenRetryCountPropertyName = "databaseOpenRetryCount";

        internal const string DatabaseOpenRetryIntervalMillisecondsPropertyName = "databaseOpenRetryIntervalMilliseconds";

        internal const string ActivationServiceUrlPropertyName = "activationServiceUrl";

        internal const string LoginSessionExpiryIntervalPropertyName = "loginSessionExpiryInterval";

        internal const string AncEnabledPropertyName = "ancEnabled";

        /// <summary>
        /// The key is the literal text of this constant; the configuration file must spell the
        /// attribute exactly this way for the value to be found.
        /// </summary>
        internal const string LokenSigningSMEPThumprintPropertyName = "LokenSigningSMEPThumprint";

        internal const string BankFeedsUrlPropertyName = "bankFeedsUrl";

        internal const string BankFeedsUrlSourceParameterPropertyName = "bankFeedsUrlSourceParameter";

        internal const string LiveSuperApiUrlPropertyName = "LiveSuperApiUrl";

        internal const string MerchantConfigServiceApiUrlPropertyName = "MerchantConfigServiceApiUrl";

        internal const string RunNewStackPropertyName = "RunNewStack";

        internal const string CompanyFileTokenCacheEntryDeleteDelayMillisecondsPropertyName = "companyFileTokenCacheEntryDeleteDelayMilliseconds";

        internal const string MerchantConfigServiceRetryTimesPropertyName = "MerchantConfigServiceRetryTimes";

        internal const string MerchantConfigServiceRetryIntervalPropertyName = "MerchantConfigServiceRetryInterval";

        /// <summary>
        /// These Analytics keys are public while the rest are internal, so other assemblies can use
        /// them; because they are const, their values are copied into those assemblies at compile
        /// time, and changing one needs a rebuild of every user.
        /// </summary>
        public const string AnalyticsLoggerMessageQueueBatchsizeName = "Analytics.Logger.MessageQueueBatchSize";

        public const string AnalyticsLoggerBatchPeriodMillisecondsName = "Analytics.Logger.BatchPeriodMilliSeconds";

        public const string AnalyticsLoggerEnabledName = "Analytics.Logger.Enabled";

        public const string AnalyticsRedisConnectionStringName = "Analytics.Redis.ConnectionString";

        public const string AnalyticsRedisListIdName = "Analytics.Redis.ListId";

        /// <summary>
        /// Dotted names like this one are legal XML attribute names, so the loader matches them as
        /// a single key with no nesting implied by the dots.
        /// </summary>
        public const string AnalyticsOAuthCheckAccessElapsedTimeThresholdMsName = "Analytics.OAuthCheckAccess.ElapsedTimeThresholdMs";

        internal const string PopeyeApiUrlPropertyName = "PopeyeApiUrl";

        internal const string PopeyeApiDeveloperKeyPropertyName = "PopeyeApiDeveloperKey";
        /// <summary>
        /// Boolean keys such as this one are parsed by the standard Boolean conversion, so "true",
        /// "True" and "TRUE" all read as true, and any other non-boolean text fails loading.
        /// </summary>
        internal const string PopeyeInvoiceNotificationsPropertyName = "PopeyeInvoiceNotifications";

        internal const string SplitIoApiKeyPropertyName = "SplitIoApiKey";

        internal const string TrinityApiDeveloperKeyPropertyName = "TrinityApiDeveloperKey";

        internal const string TrinityApiUrlPropertyName = "TrinityApiUrl";

        internal const string TrinityRequestTimeoutPropertyName = "TrinityRequestTimeout";

        internal const string ServicePointConnectionLimitPropertyName = "ServicePointConnectionLimit";

        internal const string AlexandriaApiUrlPropertyName = "AlexandriaApiUrl";

        internal const string OnlineEmailQueueNamePropertyName = "OnlineEmailQueueName";

        /// <summary>
        /// As with every key, the file must contain this exact spelling; the property below repeats
        /// the same text so that lookups stay consistent.
        /// </summary>
        internal const string OnlineEmailQueueCredentailsPropertyName = "OnlineEmailQueueCredentails";

        internal const string EmailLimitationConfigurationSettingsPropertyName = "EmailLimitationConfigurationSettings";

        internal const string CoreServicesApiUrlPropertyName = "CoreServicesApiUrl";

        internal const string CoreServicesApiCertificateThumbprintPropertyName = "CoreServicesApiCertificateThumbprint";

        internal const string BrivodexClientIdPropertyName = "BrivodexClientId";

        internal const string BrivodexClientSecretPropertyName = "BrivodexClientSecret";

        internal const string BrivodexServerIdamIdPropertyName = "BrivodexServerIdamId";

        internal const string BrivodexServerIdamSecretPropertyName = "BrivodexServerIdamSecret";

        internal const string AuthorizationServerHostPropertyName = "AuthorizationServerHost";

        internal const string MerchantConfigServiceResourceIdPropertyName = "MerchantConfigServiceResourceId";

        internal const string AttachmentResourceIdPropertyName = "AttachmentResourceId";

        internal const string PayEventUrlPropertyName = "PayEventUrl";

        internal const string HttpRequestTimeoutSecondsPropertyName = "HttpRequestTimeoutSeconds";

        internal const string StpReadinessCheckUrlPropertyName = "StpReadinessCheckUrl";

        internal const string StpDataValidationUrlPropertyName = "StpDataValidationUrl";

        internal const string PurplePayApiPropertyName = "PurplePayApi";

        internal const string PurplePayResourceIdPropertyName = "PurplePayResourceId";

        internal const string LiveCurrencyRatesApiUrlPropertyName = "LiveCurrencyRatesApiUrl";

        internal const string LiveCurrencyRatesApiKeyPropertyName = "LiveCurrencyRatesApiKey";

        /// <summary>
        /// The constant's identifier ends in Timeout while its value ends in MilliSeconds; the
        /// configuration file must use the value, which also matches the name of the property that
        /// reads it.
        /// </summary>
        internal const string LiveCurrencyRatesApiRequestTimeoutPropertyName = "LiveCurrencyRatesApiRequestTimeoutMilliSeconds";
        
        internal const string BankFeedsAutoMatchQueueConnectionStringPropertyName = "BankFeedsAutoMatchQueueConnectionString";

        internal const string BankFeedsAutoMatchQueueNamePropertyName = "BankFeedsAutoMatchQueueName";

        internal const string TaxTableBlobContainerNamePropertyName = "TaxTableBlobContainerName";

        internal const string TaxTableContainerUrlPropertyName = "TaxTableContainerUrl";

        internal const string TaxTableServiceUrlPropertyName = "TaxTableServiceUrl";

        internal const string StpPayEventStatusUrlPropertyName = "StpPayEventStatusUrl";

        internal const string InvoiceFinanceApiPropertyName = "InvoiceFinanceApi";

        internal const string InvoiceFinanceResourceIdPropertyName = "InvoiceFinanceResourceId";

        internal const string FlareOnboardingServiceUrlPropertyName = "FlareOnboardingServiceUrl";

        internal const string FlareOnboardingServiceResourceIdPropertyName = "FlareOnboardingServiceResourceId";

        internal const string EnforcePremiumFeatureSubscriptionsPropertyName = "EnforcePremiumFeatureSubscriptions";

        internal const string PlatformApiHostNamePropertyName = "PlatformApiHostName";

        internal const string SmePlatformPublicApiClientIdPropertyName = "SmePlatformPublicApiClientId";

        internal const string SmePlatformPublicApiClientSecretPropertyName = "SmePlatformPublicApiClientSecret";

        internal const string SmeGatewayResourcePropertyName = "SmeGatewayResource";

        internal const string ValidateInvoiceLayoutProvidedPropertyName = "ValidateInvoiceLayoutProvided";
        /// <summary>
        /// This key and the three that follow are declared without an IsRequired setting where they
        /// are used, so they behave as optional attributes.
        /// </summary>
        internal const string BrivodexServerValnevikIdClientIdPropertyName = "BrivodexServerValnevikIdClientId";

        internal const string BrivodexServerValnevikIdClientSecretPropertyName = "BrivodexServerValnevikIdClientSecret";

        internal const string PurplePayValnevikIdResourceIdPropertyName = "PurplePayValnevikIdResourceId";
        /// <summary>
        /// Read as a raw string; no URL or domain validation is applied to it in this class.
        /// </summary>
        internal const string ValnevikIdDomainPropertyName = "ValnevikIdDomain";

        internal const string AuditNotificationServiceBusQueueConnectionStringPropertyName = "AuditNotificationServiceBusQueueConnectionString";

        internal const string AuditNotificationServiceBusQueueNamePropertyName = "AuditNotificationServiceBusQueueName";

        internal const string IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabledPropertyName = "IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled";

        internal const string IsMatchTransactionByBillNumberAndSupplierNameRuleEnabledPropertyName = "IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled";

        internal const string IsMatchTransactionByRefundRuleEnabledPropertyName = "IsMatchTransactionByRefundRuleEnabled";

        internal const string IsMatchTransactionByAvailableInformationRuleEnabledPropertyName = "IsMatchTransactionByAvailableInformationRuleEnabled";

        internal const string IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabledPropertyName = "IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled";

        internal const string IsRecordSuggestionDismissalFilterEnabledPropertyName = "IsRecordSuggestionDismissalFilterEnabled";

        /// <summary>
        /// This constant lacks the PropertyName suffix the others carry, but it plays the same
        /// role: both the attribute and the indexer lookup of ValnevikReportUrl use it.
        /// </summary>
        internal const string ValnevikReportUrlName = "ValnevikReportUrl";

        internal const string PaymentInformationIdentificationRulesPropertyName = "PaymentInformationIdentificationRules";
        /// <summary>
        /// Together with the identification rules key above, this names an attribute whose text is
        /// handed back verbatim; any structure inside it is interpreted elsewhere, not here.
        /// </summary>
        internal const string PaymentInformationIgnoreRulesPropertyName = "PaymentInformationIgnoreRules";

        /// <summary>
        /// Last key in the region; a new setting needs a constant here plus a matching attribute
        /// and getter below, or the lookup throws for an unknown key.
        /// </summary>
        internal const string AppConnectionsUrlPropertyName = "AppConnectionsUrl";
        #endregion

        /// <summary>
        /// With the attribute absent, the getter returns 5000. With
        /// companyFileTokenCacheEntryDeleteDelayMilliseconds="2500", the loader converts the text
        /// to the int 2500 and the getter unboxes it. Non-numeric text such as "abc" fails
        /// conversion, and the whole section fails to load.
        /// </summary>
        [ConfigurationProperty(CompanyFileTokenCacheEntryDeleteDelayMillisecondsPropertyName, IsRequired = false, DefaultValue = 5000)]
        public int CompanyFileTokenCacheEntryDeleteDelayMilliseconds => (int)base[CompanyFileTokenCacheEntryDeleteDelayMillisecondsPropertyName];

        /// <summary>
        /// Required: if the attribute is missing from the element, loading raises a configuration
        /// error instead of returning a value, so the getter never sees a missing key.
        /// </summary>
        [ConfigurationProperty(CompanyFileIdentityProviderUrlPropertyName, IsRequired = true)]
        public string CompanyFileIdentityProviderUrl => (string)base[CompanyFileIdentityProviderUrlPropertyName];

        [ConfigurationProperty(ServiceCertificateSubjectNamePropertyName, IsRequired = true)]
        public string ServiceCertificateSubjectName => (string)base[ServiceCertificateSubjectNamePropertyName];

        /// <summary>
        /// Absent, this reads 3; together with the 100 default of the interval below, a file that
        /// sets neither yields 3 and 100.
        /// </summary>
        [ConfigurationProperty(DatabaseOpenRetryCountPropertyName, IsRequired = false, DefaultValue = 3)]
        public int DatabaseOpenRetryCount => (int)base[DatabaseOpenRetryCountPropertyName];

        /// <summary>
        /// Returned as a bare int; the getter converts nothing, so any unit meaning comes only from
        /// the code that consumes it.
        /// </summary>
        [ConfigurationProperty(DatabaseOpenRetryIntervalMillisecondsPropertyName, IsRequired = false, DefaultValue = 100)]
        public int DatabaseOpenRetryIntervalMilliseconds => (int)base[DatabaseOpenRetryIntervalMillisecondsPropertyName];

        [ConfigurationProperty(ActivationServiceUrlPropertyName, IsRequired = true)]
        public string ActivationServiceUrl => (string)base[ActivationServiceUrlPropertyName];

        /// <summary>
        /// No DefaultValue is given, so an absent attribute falls back to the default of bool,
        /// which is false, and the unboxing cast always has a boolean to read.
        /// </summary>
        [ConfigurationProperty(AncEnabledPropertyName, IsRequired = false)]
        public bool AncEnabled => (bool)base[AncEnabledPropertyName];

        /// <summary>
        /// Required string, returned exactly as written in the file with no trimming or format
        /// check.
        /// </summary>
        [ConfigurationProperty(LokenSigningSMEPThumprintPropertyName, IsRequired = true)]
        public string LokenSigningSMEPThumprint => (string)base[LokenSigningSMEPThumprintPropertyName];

        /// <summary>
        /// The attribute text goes through TimeSpan parsing, so "00:20:00" reads as twenty minutes
        /// and "1.00:00:00" as one day; text that does not parse fails the load, and a missing
        /// attribute is a load error because it is required.
        /// </summary>
        [ConfigurationProperty(LoginSessionExpiryIntervalPropertyName, IsRequired = true)]
        public TimeSpan LoginSessionExpiryInterval => (TimeSpan)base[LoginSessionExpiryIntervalPropertyName];

        /// <summary>
        /// Required; this value and the source parameter below are both mandatory, so an element
        /// that sets one but not the other fails to load.
        /// </summary>
        [ConfigurationProperty(BankFeedsUrlPropertyName, IsRequired = true)]
        public string BankFeedsUrl => (string)base[BankFeedsUrlPropertyName];

        [ConfigurationProperty(BankFeedsUrlSourceParameterPropertyName, IsRequired = true)]
        public string BankFeedsUrlSourceParameter => (string)base[BankFeedsUrlSourceParameterPropertyName];

        [ConfigurationProperty(LiveSuperApiUrlPropertyName, IsRequired = true)]
        public string LiveSuperApiUrl => (string)base[LiveSuperApiUrlPropertyName];

        [ConfigurationProperty(MerchantConfigServiceApiUrlPropertyName, IsRequired = true)]
        public string MerchantConfigServiceApiUrl => (string)base[MerchantConfigServiceApiUrlPropertyName];

        /// <summary>
        /// The Popeye URL and developer key are both required, while the notifications switch below
        /// is optional and reads false when absent.
        /// </summary>
        [ConfigurationProperty(PopeyeApiUrlPropertyName, IsRequired = true)]
        public string PopeyeApiUrl => (string)base[PopeyeApiUrlPropertyName];

        [ConfigurationProperty(PopeyeApiDeveloperKeyPropertyName, IsRequired = true)]
        public string PopeyeApiDeveloperKey => (string)base[PopeyeApiDeveloperKeyPropertyName];

        [ConfigurationProperty(PopeyeInvoiceNotificationsPropertyName, IsRequired = false)]
        public bool PopeyeInvoiceNotifications => (bool)base[PopeyeInvoiceNotificationsPropertyName];

        /// <summary>
        /// Optional string key, returned as stored.
        /// </summary>
        [ConfigurationProperty(SplitIoApiKeyPropertyName, IsRequired = false)]
        public string SplitIoApiKey => (string)base[SplitIoApiKeyPropertyName];

        /// <summary>
        /// An optional bool with no declared default, so an absent attribute gives false.
        /// </summary>
        [ConfigurationProperty(RunNewStackPropertyName, IsRequired = false)]
        public bool RunNewStack => (bool)base[RunNewStackPropertyName];

        /// <summary>
        /// The explicit false default gives the same result as leaving DefaultValue out for a bool;
        /// it is shown here so the reader sees it.
        /// </summary>
        [ConfigurationProperty(AnalyticsLoggerEnabledName, IsRequired = false, DefaultValue = false)]
        public bool AnalyticsLoggerEnabled => (bool)base[AnalyticsLoggerEnabledName];

        /// <summary>
        /// Absent attributes give 100 for this batch size and 50 for the period below; each can be
        /// overridden on its own.
        /// </summary>
        [ConfigurationProperty(AnalyticsLoggerMessageQueueBatchsizeName, IsRequired = false, DefaultValue = 100)]
        public int AnalyticsLoggerMessageQueueBatchsize => (int)base[AnalyticsLoggerMessageQueueBatchsizeName];

        [ConfigurationProperty(AnalyticsLoggerBatchPeriodMillisecondsName, IsRequired = false, DefaultValue = 50)]
        public int AnalyticsLoggerBatchPeriodMilliseconds => (int)base[AnalyticsLoggerBatchPeriodMillisecondsName];

        [ConfigurationProperty(AnalyticsRedisConnectionStringName, IsRequired = false)]
        public string AnalyticsRedisConnectionString => (string)base[AnalyticsRedisConnectionStringName];

        [ConfigurationProperty(AnalyticsRedisListIdName, IsRequired = false)]
        public string AnalyticsRedisListId => (string)base[AnalyticsRedisListIdName];

        /// <summary>
        /// The L suffix makes the default a long, the same type the getter unboxes with its (long)
        /// cast. Absent, the getter returns -1.
        /// </summary>
        [ConfigurationProperty(AnalyticsOAuthCheckAccessElapsedTimeThresholdMsName, IsRequired = false, DefaultValue = -1L)]
        public long AnalyticsOAuthCheckAccessElapsedTimeThresholdMs
            => (long)base[AnalyticsOAuthCheckAccessElapsedTimeThresholdMsName];

        [ConfigurationProperty(TrinityApiDeveloperKeyPropertyName, IsRequired = false)]
        public string TrinityApiDeveloperKey => (string)base[TrinityApiDeveloperKeyPropertyName];

        [ConfigurationProperty(TrinityApiUrlPropertyName, IsRequired = false)]
        public string TrinityApiUrl => (string)base[TrinityApiUrlPropertyName];

        [ConfigurationProperty(AlexandriaApiUrlPropertyName, IsRequired = false)]
        public string AlexandriaApiUrl => (string)base[AlexandriaApiUrlPropertyName];

        /// <summary>
        /// The property type is a nullable TimeSpan, so an absent attribute comes back as null
        /// instead of a zero-length span; set values parse the same way as
        /// LoginSessionExpiryInterval, for example "00:00:30" for thirty seconds.
        /// </summary>
        [ConfigurationProperty(TrinityRequestTimeoutPropertyName, IsRequired = false)]
        public TimeSpan? TrinityRequestTimeout => (TimeSpan?)base[TrinityRequestTimeoutPropertyName];

        /// <summary>
        /// Absent, this reads 20.
        /// </summary>
        [ConfigurationProperty(ServicePointConnectionLimitPropertyName, IsRequired = false, DefaultValue = 20)]
        public int ServicePointConnectionLimit => (int)base[ServicePointConnectionLimitPropertyName];

        /// <summary>
        /// Required, like the credentials key below; both must appear or loading fails.
        /// </summary>
        [ConfigurationProperty(OnlineEmailQueueNamePropertyName, IsRequired = true)]
        public string OnlineEmailQueueName => (string)base[OnlineEmailQueueNamePropertyName];

        [ConfigurationProperty(OnlineEmailQueueCredentailsPropertyName, IsRequired = true)]
        public string OnlineEmailQueueCredentails => (string)base[OnlineEmailQueueCredentailsPropertyName];

        /// <summary>
        /// Optional string handed back unparsed; any settings it encodes are read by its consumers,
        /// not here.
        /// </summary>
        [ConfigurationProperty(EmailLimitationConfigurationSettingsPropertyName, IsRequired = false)]
        public string EmailLimitationConfigurationSettings => (string)base[EmailLimitationConfigurationSettingsPropertyName];

        [ConfigurationProperty(CoreServicesApiUrlPropertyName, IsRequired = false)]
        public string CoreServicesApiUrl => (string)base[CoreServicesApiUrlPropertyName];

        [ConfigurationProperty(CoreServicesApiCertificateThumbprintPropertyName, IsRequired = false)]
        public string CoreServicesApiCertificateThumbprint => (string)base[CoreServicesApiCertificateThumbprintPropertyName];

        [ConfigurationProperty(MerchantConfigServiceResourceIdPropertyName, IsRequired = false)]
        public string MerchantConfigServiceResourceId => (string)base[MerchantConfigServiceResourceIdPropertyName];

        /// <summary>
        /// Read as an int whose declared default is 2, paired with the interval below whose
        /// declared default is 2000.
        /// </summary>
        [ConfigurationProperty(MerchantConfigServiceRetryTimesPropertyName, IsRequired = true, DefaultValue = 2)]
        public int MerchantConfigServiceRetryTimes => (int)base[MerchantConfigServiceRetryTimesPropertyName];

        /// <summary>
        /// Returned as a bare int with no unit conversion, so the number in the file reaches
        /// callers unchanged.
        /// </summary>
        [ConfigurationProperty(MerchantConfigServiceRetryIntervalPropertyName, IsRequired = true, DefaultValue = 2000)]
        public int MerchantConfigServiceRetryInterval => (int)base[MerchantConfigServiceRetryIntervalPropertyName];

        [ConfigurationProperty(AttachmentResourceIdPropertyName, IsRequired = false)]
        public string AttachmentResourceId => (string)base[AttachmentResourceIdPropertyName];

        /// <summary>
        /// The client id and secret here and the Idam pair below are all optional strings, returned
        /// as written.
        /// </summary>
        [ConfigurationProperty(BrivodexClientIdPropertyName, IsRequired = false)]
        public string BrivodexClientId => (string)base[BrivodexClientIdPropertyName];

        [ConfigurationProperty(BrivodexClientSecretPropertyName, IsRequired = false)]
        public string BrivodexClientSecret => (string)base[BrivodexClientSecretPropertyName];

        [ConfigurationProperty(AuthorizationServerHostPropertyName, IsRequired = false)]
        public string AuthorizationServerHost => (string)base[AuthorizationServerHostPropertyName];

        [ConfigurationProperty(BrivodexServerIdamIdPropertyName, IsRequired = false)]
        public string BrivodexServerIdamId => (string)base[BrivodexServerIdamIdPropertyName];

        [ConfigurationProperty(BrivodexServerIdamSecretPropertyName, IsRequired = false)]
        public string BrivodexServerIdamSecret => (string)base[BrivodexServerIdamSecretPropertyName];

        [ConfigurationProperty(PayEventUrlPropertyName, IsRequired = false)]
        public string PayEventUrl => (string)base[PayEventUrlPropertyName];

        /// <summary>
        /// An int with no DefaultValue, so an absent attribute reads as 0 rather than failing.
        /// </summary>
        [ConfigurationProperty(HttpRequestTimeoutSecondsPropertyName, IsRequired = false)]
        public int HttpRequestTimeoutSeconds => (int)base[HttpRequestTimeoutSecondsPropertyName];

        [ConfigurationProperty(StpReadinessCheckUrlPropertyName, IsRequired = false)]
        public string StpReadinessCheckUrl => (string)base[StpReadinessCheckUrlPropertyName];

        [ConfigurationProperty(StpDataValidationUrlPropertyName, IsRequired = false)]
        public string StpDataValidationUrl => (string)base[StpDataValidationUrlPropertyName];

        [ConfigurationProperty(PurplePayResourceIdPropertyName, IsRequired = false)]
        public string PurplePayResourceId => (string)base[PurplePayResourceIdPropertyName];

        [ConfigurationProperty(PurplePayApiPropertyName, IsRequired = false)]
        public string PurplePayApi => (string)base[PurplePayApiPropertyName];

        [ConfigurationProperty(LiveCurrencyRatesApiUrlPropertyName, IsRequired = false)]
        public string LiveCurrencyRatesApiUrl => (string)base[LiveCurrencyRatesApiUrlPropertyName];

        [ConfigurationProperty(LiveCurrencyRatesApiKeyPropertyName, IsRequired = false)]
        public string LiveCurrencyRatesApiKey => (string)base[LiveCurrencyRatesApiKeyPropertyName];

        /// <summary>
        /// As with HttpRequestTimeoutSeconds, an absent attribute gives 0 because no default is
        /// declared for this int.
        /// </summary>
        [ConfigurationProperty(LiveCurrencyRatesApiRequestTimeoutPropertyName, IsRequired = false)]
        public int LiveCurrencyRatesApiRequestTimeoutMilliSeconds => (int)base[LiveCurrencyRatesApiRequestTimeoutPropertyName];

        /// <summary>
        /// Not decorated with ConfigurationProperty, so the loader never fills it. It is an
        /// ordinary auto-property that stays null until code assigns it, and it is the only member
        /// here with a setter.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; set; }

        /// <summary>
        /// Required: the connection string and queue name below must both be present for the
        /// element to load.
        /// </summary>
        [ConfigurationProperty(BankFeedsAutoMatchQueueConnectionStringPropertyName, IsRequired = true)]
        public string BankFeedsAutoMatchQueueConnectionString =>
            (string) base[BankFeedsAutoMatchQueueConnectionStringPropertyName];

        [ConfigurationProperty(BankFeedsAutoMatchQueueNamePropertyName, IsRequired = true)]
        public string BankFeedsAutoMatchQueueName => (string) base[BankFeedsAutoMatchQueueNamePropertyName];

        /// <summary>
        /// The container name and container URL are required, while the service URL below is
        /// optional.
        /// </summary>
        [ConfigurationProperty(TaxTableBlobContainerNamePropertyName, IsRequired = true)]
        public string TaxTableBlobContainerName => (string)base[TaxTableBlobContainerNamePropertyName];

        [ConfigurationProperty(TaxTableContainerUrlPropertyName, IsRequired = true)]
        public string TaxTableContainerUrl => (string)base[TaxTableContainerUrlPropertyName];

        [ConfigurationProperty(TaxTableServiceUrlPropertyName, IsRequired = false)]
        public string TaxTableServiceUrl => (string)base[TaxTableServiceUrlPropertyName];

        /// <summary>
        /// Required, unlike the other two Stp URLs above, which are optional.
        /// </summary>
        [ConfigurationProperty(StpPayEventStatusUrlPropertyName, IsRequired = true)]
        public string StpPayEventStatusUrl => (string)base[StpPayEventStatusUrlPropertyName];

        [ConfigurationProperty(InvoiceFinanceApiPropertyName, IsRequired = false)]
        public string InvoiceFinanceApi => (string)base[InvoiceFinanceApiPropertyName];

        [ConfigurationProperty(InvoiceFinanceResourceIdPropertyName, IsRequired = false)]
        public string InvoiceFinanceResourceId => (string)base[InvoiceFinanceResourceIdPropertyName];

        [ConfigurationProperty(FlareOnboardingServiceUrlPropertyName, IsRequired = false)]
        public string FlareOnboardingServiceUrl => (string)base[FlareOnboardingServiceUrlPropertyName];

        [ConfigurationProperty(FlareOnboardingServiceResourceIdPropertyName, IsRequired = false)]
        public string FlareOnboardingServiceResourceId => (string)base[FlareOnboardingServiceResourceIdPropertyName];

        /// <summary>
        /// Optional bool without a default, so absent means false.
        /// </summary>
        [ConfigurationProperty(EnforcePremiumFeatureSubscriptionsPropertyName, IsRequired = false)]
        public bool EnforcePremiumFeatureSubscriptions => (bool)base[EnforcePremiumFeatureSubscriptionsPropertyName];

        [ConfigurationProperty(PlatformApiHostNamePropertyName, IsRequired = false)]
        public string PlatformApiHostName => (string)base[PlatformApiHostNamePropertyName];

        [ConfigurationProperty(SmePlatformPublicApiClientIdPropertyName, IsRequired = false)]
        public string SmePlatformPublicApiClientId => (string)base[SmePlatformPublicApiClientIdPropertyName];

        [ConfigurationProperty(SmePlatformPublicApiClientSecretPropertyName, IsRequired = false)]
        public string SmePlatformPublicApiClientSecret => (string)base[SmePlatformPublicApiClientSecretPropertyName];

        [ConfigurationProperty(SmeGatewayResourcePropertyName, IsRequired = false)]
        public string SmeGatewayResource => (string)base[SmeGatewayResourcePropertyName];

        /// <summary>
        /// Optional bool that reads false when the attribute is missing.
        /// </summary>
        [ConfigurationProperty(ValidateInvoiceLayoutProvidedPropertyName, IsRequired = false)]
        public bool ValidateInvoiceLayoutProvided =>  (bool)base[ValidateInvoiceLayoutProvidedPropertyName];

        /// <summary>
        /// The attribute sets no IsRequired, and its default is false, so this and the next three
        /// keys are optional strings.
        /// </summary>
        [ConfigurationProperty(BrivodexServerValnevikIdClientIdPropertyName)]
        public string BrivodexServerValnevikIdClientId => (string)base[BrivodexServerValnevikIdClientIdPropertyName];

        [ConfigurationProperty(BrivodexServerValnevikIdClientSecretPropertyName)]
        public string BrivodexServerValnevikIdClientSecret => (string)base[BrivodexServerValnevikIdClientSecretPropertyName];

        [ConfigurationProperty(PurplePayValnevikIdResourceIdPropertyName)]
        public string PurplePayValnevikIdResourceId => (string)base[PurplePayValnevikIdResourceIdPropertyName];

        [ConfigurationProperty(ValnevikIdDomainPropertyName)]
        public string ValnevikIdDomain => (string)base[ValnevikIdDomainPropertyName];

        /// <summary>
        /// The connection string and the queue name below both omit IsRequired, so either may be
        /// absent without stopping the load.
        /// </summary>
        [ConfigurationProperty(AuditNotificationServiceBusQueueConnectionStringPropertyName)]
        public string AuditNotificationServiceBusQueueConnectionString =>
            (string)base[AuditNotificationServiceBusQueueConnectionStringPropertyName];

        [ConfigurationProperty(AuditNotificationServiceBusQueueNamePropertyName)]
        public string AuditNotificationServiceBusQueueName =>
            (string)base[AuditNotificationServiceBusQueueNamePropertyName];

        /// <summary>
        /// This is the first of five match-rule switches, all declared optional with a false
        /// default. Each rule reads true only when its attribute is present and parses as true; for
        /// example, ...="True" enables it, and leaving the attribute out keeps it off.
        /// </summary>
        [ConfigurationProperty(IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabledPropertyName,
            IsRequired = false,
            DefaultValue = false)]
        public bool IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled =>
            (bool)base[IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabledPropertyName];

        [ConfigurationProperty(IsMatchTransactionByBillNumberAndSupplierNameRuleEnabledPropertyName,
            IsRequired = false,
            DefaultValue = false)]
        public bool IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled =>
            (bool)base[IsMatchTransactionByBillNumberAndSupplierNameRuleEnabledPropertyName];

        /// <summary>
        /// Same pattern as the other match-rule switches: optional, false unless set.
        /// </summary>
        [ConfigurationProperty(IsMatchTransactionByRefundRuleEnabledPropertyName, IsRequired = false, DefaultValue = false)]
        public bool IsMatchTransactionByRefundRuleEnabled =>
            (bool)base[IsMatchTransactionByRefundRuleEnabledPropertyName];

        [ConfigurationProperty(IsMatchTransactionByAvailableInformationRuleEnabledPropertyName,
            IsRequired = false,
            DefaultValue = false)]
        public bool IsMatchTransactionByAvailableInformationRuleEnabled =>
            (bool)base[IsMatchTransactionByAvailableInformationRuleEnabledPropertyName];

        /// <summary>
        /// Last of the five match-rule switches; absent means false.
        /// </summary>
        [ConfigurationProperty(IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabledPropertyName,
            IsRequired = false,
            DefaultValue = false)]
        public bool IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled =>
            (bool)base[IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabledPropertyName];

        /// <summary>
        /// Optional and false unless the file sets it to true.
        /// </summary>
        [ConfigurationProperty(IsRecordSuggestionDismissalFilterEnabledPropertyName, IsRequired = false, DefaultValue = false)]
        public bool IsRecordSuggestionDismissalFilterEnabled => (bool)base[IsRecordSuggestionDismissalFilterEnabledPropertyName];

        /// <summary>
        /// No IsRequired is given, so this URL is optional.
        /// </summary>
        [ConfigurationProperty(ValnevikReportUrlName)]
        public string ValnevikReportUrl => (string)base[ValnevikReportUrlName];

        /// <summary>
        /// Returned as the raw attribute text; nothing here splits or checks the rules it contains.
        /// </summary>
        [ConfigurationProperty(PaymentInformationIdentificationRulesPropertyName, IsRequired = false)]
        public string PaymentInformationIdentificationRules => (string) base[PaymentInformationIdentificationRulesPropertyName];

        [ConfigurationProperty(PaymentInformationIgnoreRulesPropertyName, IsRequired = false)]
        public string PaymentInformationIgnoreRules => (string) base[PaymentInformationIgnoreRulesPropertyName];

        /// <summary>
        /// Optional string read through the same constant-keyed lookup as every other
        /// configuration-backed property in the class.
        /// </summary>
        [ConfigurationProperty(AppConnectionsUrlPropertyName, IsRequired = false)]
        public string AppConnectionsUrl => (string)base[AppConnectionsUrlPropertyName];
    }
}
