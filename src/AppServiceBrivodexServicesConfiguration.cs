/*
 * Exposes the Brivodex service settings as typed properties that read named keys from the host
 * configuration. Each getter calls the base class's GetSettingValueOrDefault afresh, passing the
 * key, a converter for non-string types, and a default. A few string properties, such as API keys,
 * client credentials and connection strings, also have setters. These setters store a value in a
 * private field that the getter checks with ?? before it reads configuration. The cloud
 * configuration passed to the constructor is only stored and exposed; every read goes through the
 * IConfiguration handed to the base.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;

    /// <summary>
    /// Settings for the Brivodex service endpoints, credentials and feature switches. Properties with
    /// a backing field let code inject a value, for example a secret from a vault. The injected
    /// value takes priority over the host configuration until it is reset to null.
    /// </summary>
    internal sealed class AppServiceBrivodexServicesConfiguration : AppServiceConfigurationBase, IBrivodexServicesConfiguration
    {
        /// <summary>
        /// Passed as the default for DatabaseOpenRetryCount, which reads an int through
        /// Int32Converter like the other integer settings below.
        /// </summary>
        private const int DatabaseOpenRetryCountDefaultValue = 3;
        /// <summary>
        /// 5000 ms, that is 5 seconds, as the default delay for
        /// CompanyFileTokenCacheEntryDeleteDelayMilliseconds.
        /// </summary>
        private const int CompanyFileTokenCacheEntryDeleteDelayMillisecondsDefaultValue = 5000;
        /// <summary>
        /// This default is in seconds, unlike its millisecond neighbours: 60 means one minute.
        /// </summary>
        private const int HttpRequestTimeoutSecondsDefaultValue = 60;
        private const int DatabaseOpenRetryIntervalMillisecondsDefaultValue = 100;
        /// <summary>
        /// 5000 ms, so 5 seconds, as the default currency-rates request timeout.
        /// </summary>
        private const int LiveCurrencyRatesApiRequestTimeoutMilliSecondsDefaultValue = 5000;
        /// <summary>
        /// Default count for MerchantConfigServiceRetryTimes.
        /// </summary>
        private const int MerchantConfigServiceRetryTimesDefaultValue = 2;
        /// <summary>
        /// Default for MerchantConfigServiceRetryInterval: 2000 ms, that is 2 seconds.
        /// </summary>
        private const int MerchantConfigServiceRetryIntervalMilliSecondsDefaultValue = 2000;

        /// <summary>
        /// Only the IConfiguration reaches the base class, and every setting lookup in this class
        /// is made through it.
        /// </summary>
        public AppServiceBrivodexServicesConfiguration(
            ICloudConfiguration cloudConfiguration,
            Microsoft.Extensions.Configuration.IConfiguration configuration)
            : base(configuration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        /// <summary>
        /// Assigned once in the constructor; the private setter keeps outside code from replacing
        /// it.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; private set; }

        /// <summary>
        /// Typed pattern: key, converter, then default, here the 5000 ms constant.
        /// </summary>
        public int CompanyFileTokenCacheEntryDeleteDelayMilliseconds => this.GetSettingValueOrDefault(
            "companyFileTokenCacheEntryDeleteDelayMilliseconds",
            Int32Converter,
            CompanyFileTokenCacheEntryDeleteDelayMillisecondsDefaultValue);

        /// <summary>
        /// String settings use the two-argument overload with null as the default, so callers must
        /// handle a null URL or name.
        /// </summary>
        public string CompanyFileIdentityProviderUrl => this.GetSettingValueOrDefault(
            "companyFileIdentityProviderUrl",
            null);

        public string ServiceCertificateSubjectName => this.GetSettingValueOrDefault(
            "serviceCertificateSubjectName",
            null);

        public int DatabaseOpenRetryCount => this.GetSettingValueOrDefault(
            "databaseOpenRetryCount",
            Int32Converter,
            DatabaseOpenRetryCountDefaultValue);

        public int DatabaseOpenRetryIntervalMilliseconds => this.GetSettingValueOrDefault(
            "databaseOpenRetryIntervalMilliseconds",
            Int32Converter,
            DatabaseOpenRetryIntervalMillisecondsDefaultValue);

        public string ActivationServiceUrl => this.GetSettingValueOrDefault(
            "activationServiceUrl",
            null);

        /// <summary>
        /// The only boolean switch in this class whose default is true; all the others default to
        /// false.
        /// </summary>
        public bool AncEnabled => this.GetSettingValueOrDefault(
            "ancEnabled",
            BoolConverter,
            true);

        public string LokenSigningSMEPThumprint => this.GetSettingValueOrDefault(
            "LokenSigningSMEPThumprint",
            null);

        /// <summary>
        /// TimeSpan cannot be a const, so the 60-minute default is a static readonly field.
        /// </summary>
        private static readonly TimeSpan LoginSessionExpiryIntervalDefaultValue = TimeSpan.FromMinutes(60);

        /// <summary>
        /// TimeSpanConverter turns the configured value into a TimeSpan, with 60 minutes as the
        /// default.
        /// </summary>
        public TimeSpan LoginSessionExpiryInterval => this.GetSettingValueOrDefault(
            "loginSessionExpiryInterval",
            TimeSpanConverter,
            LoginSessionExpiryIntervalDefaultValue);

        public string BankFeedsUrl => this.GetSettingValueOrDefault(
            "bankFeedsUrl",
            null);

        public string BankFeedsUrlSourceParameter => this.GetSettingValueOrDefault(
            "bankFeedsUrlSourceParameter",
            null);

        public string LiveSuperApiUrl => this.GetSettingValueOrDefault(
            "LiveSuperApiUrl",
            null);

        public string MerchantConfigServiceApiUrl => this.GetSettingValueOrDefault(
            "MerchantConfigServiceApiUrl",
            null);

        public int MerchantConfigServiceRetryTimes => this.GetSettingValueOrDefault(
            "MerchantConfigServiceRetryTimes",
            Int32Converter,
            MerchantConfigServiceRetryTimesDefaultValue);

        /// <summary>
        /// Neither the key nor the property name carries a unit, but the default is the millisecond
        /// constant, 2000.
        /// </summary>
        public int MerchantConfigServiceRetryInterval => this.GetSettingValueOrDefault(
            "MerchantConfigServiceRetryInterval",
            Int32Converter,
            MerchantConfigServiceRetryIntervalMilliSecondsDefaultValue);

        /// <summary>
        /// Stays null until the setter is used, so the getter falls through to configuration.
        /// </summary>
        private string _popeyeApiUrl;

        public string PopeyeApiUrl
        {
            // ?? tests only for null, so an injected empty string is returned as it is and does
            // not fall back to configuration.
            get => this._popeyeApiUrl ?? this.GetSettingValueOrDefault(
                       "PopeyeApiUrl",
                       null);
            set => this._popeyeApiUrl = value;
        }

        private string _popeyeApiDeveloperKey;
        public string PopeyeApiDeveloperKey
        {
            get => this._popeyeApiDeveloperKey ?? this.GetSettingValueOrDefault(
                       "PopeyeApiDeveloperKey",
                       null);
            set => this._popeyeApiDeveloperKey = value;
        }

        public bool PopeyeInvoiceNotifications => this.GetSettingValueOrDefault(
            "PopeyeInvoiceNotifications",
            BoolConverter,
            false);

        private string _splitIoApiKey;
        public string SplitIoApiKey
        {
            get => this._splitIoApiKey ?? this.GetSettingValueOrDefault(
                       "SplitIoApiKey",
                       null);
            set => this._splitIoApiKey = value;
        }

        public bool RunNewStack => this.GetSettingValueOrDefault(
            "RunNewStack",
            BoolConverter,
            false);

        public bool AnalyticsLoggerEnabled => this.GetSettingValueOrDefault(
            "Analytics.Logger.Enabled",
            BoolConverter,
            false);

        /// <summary>
        /// Dotted analytics keys are passed as written; the default batch size is 100.
        /// </summary>
        public int AnalyticsLoggerMessageQueueBatchsize => this.GetSettingValueOrDefault(
            "Analytics.Logger.MessageQueueBatchSize",
            Int32Converter,
            100);

        /// <summary>
        /// Default batch period of 50 ms.
        /// </summary>
        public int AnalyticsLoggerBatchPeriodMilliseconds => this.GetSettingValueOrDefault(
            "Analytics.Logger.BatchPeriodMilliSeconds",
            Int32Converter,
            50);

        public string AnalyticsRedisConnectionString => this.GetSettingValueOrDefault(
            "Analytics.Redis.ConnectionString",
            StringConverter,
            null);

        public string AnalyticsRedisListId => this.GetSettingValueOrDefault(
            "Analytics.Redis.ListId",
            StringConverter,
            null);

        /// <summary>
        /// Read as a long through LongConverter; the default is -1.
        /// </summary>
        public long AnalyticsOAuthCheckAccessElapsedTimeThresholdMs => this.GetSettingValueOrDefault(
            "Analytics.OAuthCheckAccess.ElapsedTimeThresholdMs",
            LongConverter,
            -1L);

        public string AlexandriaApiUrl => this.GetSettingValueOrDefault(
            "AlexandriaApiUrl",
            null);

        private string _trinityApiDeveloperKey;
        public string TrinityApiDeveloperKey
        {
            get => this._trinityApiDeveloperKey ?? this.GetSettingValueOrDefault(
                       "TrinityApiDeveloperKey",
                       null);
            set => this._trinityApiDeveloperKey = value;
        }

        public string TrinityApiUrl => this.GetSettingValueOrDefault(
            "TrinityApiUrl",
            null);

        /// <summary>
        /// Nullable, so callers can tell "no timeout configured" apart from a timeout value.
        /// </summary>
        public TimeSpan? TrinityRequestTimeout
        {
            get
            {
                // The raw string is read first to decide whether there is any setting at all.
                if (string.IsNullOrEmpty(
                        this.GetSettingValueOrDefault(
                            "TrinityRequestTimeout",
                            null)))
                {
                    // A null or empty raw value gives null, not the 100-second default.
                    return null;
                }

                // Reached only when the raw value is non-empty; that value is then converted with
                // TimeSpanConverter, and 100 seconds is the default passed.
                return this.GetSettingValueOrDefault(
                    "TrinityRequestTimeout",
                    TimeSpanConverter,
                    TimeSpan.FromSeconds(100));
            }
        }

        /// <summary>
        /// Default connection limit of 20.
        /// </summary>
        public int ServicePointConnectionLimit => this.GetSettingValueOrDefault(
            "ServicePointConnectionLimit",
            Int32Converter,
            20);

        public string OnlineEmailQueueName => this.GetSettingValueOrDefault(
            "OnlineEmailQueueName",
            StringConverter,
            null);

        private string _onlineEmailQueueCredentails;
        public string OnlineEmailQueueCredentails
        {
            // This override getter passes StringConverter to the fallback read, unlike the other
            // override getters in this class.
            get => this._onlineEmailQueueCredentails ?? this.GetSettingValueOrDefault(
                       "OnlineEmailQueueCredentails",
                       StringConverter,
                       null);
            set => this._onlineEmailQueueCredentails = value;
        }

        public string EmailLimitationConfigurationSettings => this.GetSettingValueOrDefault(
            "EmailLimitationConfigurationSettings",
            StringConverter,
            null);

        public string CoreServicesApiUrl => this.GetSettingValueOrDefault(
            "CoreServicesApiUrl",
            null);

        public string CoreServicesApiCertificateThumbprint => this.GetSettingValueOrDefault(
            "CoreServicesApiCertificateThumbprint",
            null);

        public string MerchantConfigServiceResourceId => this.GetSettingValueOrDefault(
            "MerchantConfigServiceResourceId",
            null);

        public string AttachmentResourceId => this.GetSettingValueOrDefault(
            "AttachmentResourceId",
            null);

        private string _brivodexClientId;
        /// <summary>
        /// The client id and the client secret below can both be injected separately; either one
        /// can come from a setter while the other comes from configuration.
        /// </summary>
        public string BrivodexClientId
        {
            get => this._brivodexClientId ?? this.GetSettingValueOrDefault(
                       "BrivodexClientId",
                       null);
            set => this._brivodexClientId = value;
        }

        private string _brivodexClientSecret;
        public string BrivodexClientSecret
        {
            get => this._brivodexClientSecret ?? this.GetSettingValueOrDefault(
                       "BrivodexClientSecret",
                       null);
            set => this._brivodexClientSecret = value;
        }

        public string AuthorizationServerHost => this.GetSettingValueOrDefault(
            "AuthorizationServerHost",
            null);

        private string _brivodexServerIdamId;
        public string BrivodexServerIdamId
        {
            get => this._brivodexServerIdamId ?? this.GetSettingValueOrDefault(
                       "BrivodexServerIdamId",
                       null);
            set => this._brivodexServerIdamId = value;
        }

        private string _brivodexServerIdamSecret;
        public string BrivodexServerIdamSecret
        {
            get => this._brivodexServerIdamSecret ?? this.GetSettingValueOrDefault(
                       "BrivodexServerIdamSecret",
                       null);
            set => this._brivodexServerIdamSecret = value;
        }

        public string PayEventUrl => this.GetSettingValueOrDefault(
            "PayEventUrl",
            null);

        /// <summary>
        /// Default 60, in seconds, taken from HttpRequestTimeoutSecondsDefaultValue.
        /// </summary>
        public int HttpRequestTimeoutSeconds => this.GetSettingValueOrDefault(
            "HttpRequestTimeoutSeconds",
            Int32Converter,
            HttpRequestTimeoutSecondsDefaultValue);

        public string StpReadinessCheckUrl => this.GetSettingValueOrDefault(
            "StpReadinessCheckUrl",
            null);

        public string StpDataValidationUrl => this.GetSettingValueOrDefault(
            "StpDataValidationUrl",
            null);

        public string PurplePayResourceId => this.GetSettingValueOrDefault(
            "PurplePayResourceId",
            null);

        public string PurplePayApi => this.GetSettingValueOrDefault(
            "PurplePayApi",
            null);

        public string LiveCurrencyRatesApiUrl => this.GetSettingValueOrDefault(
            "LiveCurrencyRatesApiUrl",
            null);

        private string _liveCurrencyRatesApiKey;
        public string LiveCurrencyRatesApiKey
        {
            get => this._liveCurrencyRatesApiKey ?? this.GetSettingValueOrDefault(
                       "LiveCurrencyRatesApiKey",
                       null);
            set => this._liveCurrencyRatesApiKey = value;
        }

        /// <summary>
        /// Default 5000 ms from LiveCurrencyRatesApiRequestTimeoutMilliSecondsDefaultValue.
        /// </summary>
        public int LiveCurrencyRatesApiRequestTimeoutMilliSeconds => this.GetSettingValueOrDefault(
            "LiveCurrencyRatesApiRequestTimeoutMilliSeconds",
            Int32Converter,
            LiveCurrencyRatesApiRequestTimeoutMilliSecondsDefaultValue);

        private string _bankFeedsAutoMatchQueueConnectionString;
        public string BankFeedsAutoMatchQueueConnectionString
        {
            // Same override-first pattern, written with ?? on a second line.
            get => this._bankFeedsAutoMatchQueueConnectionString
                  ?? this.GetSettingValueOrDefault("BankFeedsAutoMatchQueueConnectionString", null);
            set => this._bankFeedsAutoMatchQueueConnectionString = value;
        }

        public string BankFeedsAutoMatchQueueName => this.GetSettingValueOrDefault(
            "BankFeedsAutoMatchQueueName",
            null);

        public string TaxTableBlobContainerName => this.GetSettingValueOrDefault(
            "TaxTableBlobContainerName",
            null);

        public string TaxTableContainerUrl => this.GetSettingValueOrDefault(
            "TaxTableContainerUrl",
            null);

        public string TaxTableServiceUrl => this.GetSettingValueOrDefault(
            "TaxTableServiceUrl",
            null);

        public string StpPayEventStatusUrl => this.GetSettingValueOrDefault(
            "StpPayEventStatusUrl",
            null);

        public string InvoiceFinanceApi => this.GetSettingValueOrDefault(
            "InvoiceFinanceApi",
            null);

        public string InvoiceFinanceResourceId => this.GetSettingValueOrDefault(
            "InvoiceFinanceResourceId",
            null);

        public string FlareOnboardingServiceUrl => this.GetSettingValueOrDefault(
            "FlareOnboardingServiceUrl",
            null);

        public string FlareOnboardingServiceResourceId => this.GetSettingValueOrDefault(
            "FlareOnboardingServiceResourceId",
            null);

        /// <summary>
        /// Feature switch, off unless the configuration sets it.
        /// </summary>
        public bool EnforcePremiumFeatureSubscriptions => this.GetSettingValueOrDefault(
            "EnforcePremiumFeatureSubscriptions",
            BoolConverter,
            false);

        public string PlatformApiHostName => this.GetSettingValueOrDefault(
            "PlatformApiHostName",
            null);

        /// <summary>
        /// Read-only, while the matching client secret below also accepts an injected value.
        /// </summary>
        public string SmePlatformPublicApiClientId => this.GetSettingValueOrDefault(
            "SmePlatformPublicApiClientId",
            null);

        private string _smePlatformPublicApiClientSecret;
        public string SmePlatformPublicApiClientSecret
        {
            get => this._smePlatformPublicApiClientSecret
                  ?? this.GetSettingValueOrDefault("SmePlatformPublicApiClientSecret", null);
            set => this._smePlatformPublicApiClientSecret = value;
        }

        public string SmeGatewayResource => this.GetSettingValueOrDefault(
            "SmeGatewayResource",
            null);

        public bool ValidateInvoiceLayoutProvided => this.GetSettingValueOrDefault(
            "ValidateInvoiceLayoutProvided",
            BoolConverter,
            false);

        /// <summary>
        /// Read-only, while BrivodexServerValnevikIdClientSecret below can be overridden.
        /// </summary>
        public string BrivodexServerValnevikIdClientId => this.GetSettingValueOrDefault(
            "BrivodexServerValnevikIdClientId",
            null);

        private string _brivodexServerValnevikIdClientSecret;
        public string BrivodexServerValnevikIdClientSecret
        {
            get => this._brivodexServerValnevikIdClientSecret ?? this.GetSettingValueOrDefault(
                       "BrivodexServerValnevikIdClientSecret",
                       null);
            set => this._brivodexServerValnevikIdClientSecret = value;
        }

        public string PurplePayValnevikIdResourceId =>
            this.GetSettingValueOrDefault("PurplePayValnevikIdResourceId", null);

        public string ValnevikIdDomain => this.GetSettingValueOrDefault("ValnevikIdDomain", null);

        private string _auditNotificationServiceBusQueueConnectionString;
        public string AuditNotificationServiceBusQueueConnectionString
        {
            get => this._auditNotificationServiceBusQueueConnectionString
                  ?? this.GetSettingValueOrDefault("AuditNotificationServiceBusQueueConnectionString", null);
            set => this._auditNotificationServiceBusQueueConnectionString = value;
        }

        public string AuditNotificationServiceBusQueueName => this.GetSettingValueOrDefault(
            "AuditNotificationServiceBusQueueName",
            null);

        /// <summary>
        /// The transaction-matching rule switches here and below each read their own key and
        /// default to false, so every rule stays off until it is configured.
        /// </summary>
        public bool IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled =>
            this.GetSettingValueOrDefault(
                "IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled",
                BoolConverter,
                false);

        public bool IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled => this.GetSettingValueOrDefault(
            "IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled",
            BoolConverter,
            false);

        public bool IsMatchTransactionByRefundRuleEnabled => this.GetSettingValueOrDefault(
            "IsMatchTransactionByRefundRuleEnabled",
            BoolConverter,
            false);

        public bool IsMatchTransactionByAvailableInformationRuleEnabled =>
            this.GetSettingValueOrDefault(
                "IsMatchTransactionByAvailableInformationRuleEnabled",
                BoolConverter,
                false);

        public bool IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled =>
            this.GetSettingValueOrDefault(
                "IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled",
                BoolConverter,
                false);

        public bool IsRecordSuggestionDismissalFilterEnabled => this.GetSettingValueOrDefault(
            "IsRecordSuggestionDismissalFilterEnabled",
            BoolConverter,
            false);

        public string ValnevikReportUrl => this.GetSettingValueOrDefault(
            "ValnevikReportUrl",
            null);

        /// <summary>
        /// Returned as the raw configured string; no parsing is done here.
        /// </summary>
        public string PaymentInformationIdentificationRules => this.GetSettingValueOrDefault(
            "PaymentInformationIdentificationRules",
            null);

        /// <summary>
        /// Also raw, like the identification rules above.
        /// </summary>
        public string PaymentInformationIgnoreRules => this.GetSettingValueOrDefault(
            "PaymentInformationIgnoreRules",
            null);

        /// <summary>
        /// Plain URL setting with a null default.
        /// </summary>
        public string AppConnectionsUrl => this.GetSettingValueOrDefault(
            "AppConnectionsUrl",
            null);
    }
}
