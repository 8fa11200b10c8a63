namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;

    /// <summary>
    /// An implementation of <see cref="IBrivodexServicesConfiguration"/> that reads settings from the Azure Role Environment.
    /// </summary>
    internal class RoleEnvironmentBrivodexServicesConfiguration : RoleEnvironmentConfigurationBase, IBrivodexServicesConfiguration
    {
        /// <summary>
        /// Kept as a static readonly field because a TimeSpan cannot be a const; the value is
        /// handed to TimeSpanConverter lookups when loginSessionExpiryInterval is not set.
        /// </summary>
        private static readonly TimeSpan LoginSessionExpiryIntervalDefaultValue = TimeSpan.FromMinutes(60);
        /// <summary>
        /// Default for databaseOpenRetryCount, used when the role environment holds no value for
        /// it.
        /// </summary>
        private const int DatabaseOpenRetryCountDefaultValue = 3;
        /// <summary>
        /// Default delay of 5000 milliseconds, or five seconds, before a companyFileToken cache
        /// entry is deleted.
        /// </summary>
        private const int CompanyFileTokenCacheEntryDeleteDelayMillisecondsDefaultValue = 5000;
        /// <summary>
        /// Default of 60 seconds for HttpRequestTimeoutSeconds.
        /// </summary>
        private const int HttpRequestTimeoutSecondsDefaultValue = 60;
        /// <summary>
        /// Default of 100 milliseconds between database open retries.
        /// </summary>
        private const int DatabaseOpenRetryIntervalMillisecondsDefaultValue = 100;
        /// <summary>
        /// Default of 5000 milliseconds, or five seconds, for LiveCurrencyRates requests.
        /// </summary>
        private const int LiveCurrencyRatesApiRequestTimeoutMilliSecondsDefaultValue = 5000;
        /// <summary>
        /// Default of two retries when validating a Merchant Config Service token.
        /// </summary>
        private const int MerchantConfigServiceRetryTimesDefaultValue = 2;
        /// <summary>
        /// Default of 2000 milliseconds, or two seconds, between Merchant Config Service retries.
        /// </summary>
        private const int MerchantConfigServiceRetryIntervalMilliSecondsDefaultValue = 2000;

        /// <summary>
        /// Initializes a new instance of the <see cref="RoleEnvironmentBrivodexServicesConfiguration"/> class.
        /// </summary>
        /// <param name="cloudConfiguration">
        /// The <see cref="ICloudConfiguration"/> this object belongs to.
        /// </param>
        public RoleEnvironmentBrivodexServicesConfiguration(ICloudConfiguration cloudConfiguration)
        {
            // The owning configuration is stored as given; this constructor does no null check.
            this.CloudConfiguration = cloudConfiguration;
        }

        /// <summary>
        /// Gets the <see cref="ICloudConfiguration"/> this object belongs to.
        /// </summary>
        /// <remarks>
        /// Defined explicitly to satisfy <see cref="ICloudConfigurationElement"/>.
        /// </remarks>
        public ICloudConfiguration CloudConfiguration { get; private set; }

        /// <summary>
        /// Gets the number of milliseconds to wait before a companyFileToken cache entry is deleted.
        /// </summary>
        public int CompanyFileTokenCacheEntryDeleteDelayMilliseconds
        {
            // Each read goes back to the setting store. Nothing is cached, so a changed setting is
            // seen on the next access.
            get
            {
                // Int32Converter parses the raw setting; 5000 is returned when the setting is not
                // present.
                return this.GetSettingValueOrDefault(
                    "companyFileTokenCacheEntryDeleteDelayMilliseconds",
                    Int32Converter,
                    CompanyFileTokenCacheEntryDeleteDelayMillisecondsDefaultValue);
            }
        }

        /// <summary>
        /// Gets the CompanyFile Identity Provider URL.
        /// </summary>
        /// <value>The CompanyFile Identity Provider URL.</value>
        public string CompanyFileIdentityProviderUrl
        {
            get
            {
                // The null default means callers get null, not an empty string, when the URL is
                // not configured.
                return this.GetSettingValueOrDefault("companyFileIdentityProviderUrl", null);
            }
        }

        /// <summary>
        /// Gets the certificate subject name that identifies the Brivodex Service (TLS) X509 certificate.
        /// </summary>
        public string ServiceCertificateSubjectName
        {
            get
            {
                // Returns null when no subject name is configured, so certificate lookup must
                // handle that case.
                return this.GetSettingValueOrDefault("serviceCertificateSubjectName", null);
            }
        }

        /// <summary>
        /// Gets the maximum number of open retries to attempt.
        /// </summary>
        public int DatabaseOpenRetryCount
        {
            get
            {
                // Three retries by default; with the 100 ms interval this waits about 300 ms in
                // total before giving up.
                return this.GetSettingValueOrDefault("databaseOpenRetryCount", Int32Converter, DatabaseOpenRetryCountDefaultValue);
            }
        }

        /// <summary>
        /// Gets the delay in milliseconds between open retries.
        /// </summary>
        public int DatabaseOpenRetryIntervalMilliseconds
        {
            get
            {
                // The interval is in milliseconds; 100 ms is returned when the setting is not
                // present.
                return this.GetSettingValueOrDefault(
                    "databaseOpenRetryIntervalMilliseconds",
                    Int32Converter,
                    DatabaseOpenRetryIntervalMillisecondsDefaultValue);
            }
        }

        /// <summary>
        /// Gets the Activation Service URL.
        /// </summary>
        public string ActivationServiceUrl
        {
            get
            {
                // Returns null when the activation service address is not configured.
                return this.GetSettingValueOrDefault("activationServiceUrl", null);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether <strong>Push @ Accountant</strong> is enabled at a global level.
        /// </summary>
        public bool AncEnabled
        {
            get
            {
                // This is one of the few switches that defaults to true, so the feature stays on
                // unless ancEnabled is explicitly set to false.
                return this.GetSettingValueOrDefault("ancEnabled", BoolConverter, true);
            }
        }

        /// <summary>
        /// Gets the SMEP thumbprint used to sign Loken certificates.
        /// </summary>
        /// <value>The thumbprint of the SMEP ledger listener signing certificate.</value>
        public string LokenSigningSMEPThumprint
        {
            get
            {
                // The setting key keeps the same spelling as the property name, so both must
                // change together.
                return this.GetSettingValueOrDefault("LokenSigningSMEPThumprint", null);
            }
        }

        /// <summary>
        /// Gets the login session expiry interval.
        /// </summary>
        /// <remarks>
        /// The default value is sixty minutes.
        /// </remarks>
        public TimeSpan LoginSessionExpiryInterval
        {
            get
            {
                // TimeSpanConverter parses the raw string; 60 minutes is returned when the setting
                // is not present.
                return this.GetSettingValueOrDefault(
                    "loginSessionExpiryInterval",
                    TimeSpanConverter,
                    LoginSessionExpiryIntervalDefaultValue);
            }
        }

        /// <summary>
        /// Gets the bank feeds URL.
        /// </summary>
        public string BankFeedsUrl
        {
            get
            {
                // Returns null when no bank feeds address is configured.
                return this.GetSettingValueOrDefault("bankFeedsUrl", null);
            }
        }

        /// <summary>
        /// Gets the ulrSourceParameter for the login url passed back to the customer.
        /// </summary>
        public string BankFeedsUrlSourceParameter
        {
            get
            {
                // Returns null when no source parameter is configured.
                return this.GetSettingValueOrDefault("bankFeedsUrlSourceParameter", null);
            }
        }

        /// <summary>
        /// Gets the <see cref="LiveSuperApiUrl"/>.
        /// </summary>
        /// <value>The Live Super API Url.</value>
        public string LiveSuperApiUrl
        {
            // Setting keys from here on are PascalCase, unlike the camelCase keys above; the key
            // must match the configured name exactly.
            get { return this.GetSettingValueOrDefault("LiveSuperApiUrl", null); }
        }

        /// <summary>
        /// Gets the <see cref="MerchantConfigServiceApiUrl"/>.
        /// </summary>
        /// <value>The Merchant Config Service Api URL.</value>
        public string MerchantConfigServiceApiUrl
        {
            // Returns null when the Merchant Config Service address is not configured.
            get { return this.GetSettingValueOrDefault("MerchantConfigServiceApiUrl", null); }
        }

        /// <summary>
        /// Gets the number of times to retry validating a MCS token
        /// </summary>
        /// <value>The Merchant Config Service Retry Times.</value>
        public int MerchantConfigServiceRetryTimes
        {
            get
            {
                // Two retries by default; with the 2000 ms interval that is up to about four
                // seconds of waiting.
                return this.GetSettingValueOrDefault(
                    "MerchantConfigServiceRetryTimes",
                    Int32Converter,
                    MerchantConfigServiceRetryTimesDefaultValue);
            }
        }

        /// <summary>
        /// Gets the milliseconds between retries of validating a MCS token
        /// </summary>
        /// <value>The delay between retries in miliseconds.</value>
        public int MerchantConfigServiceRetryInterval
        {
            get
            {
                // The property name has no unit suffix, but the value is in milliseconds; 2000 is
                // the default.
                return this.GetSettingValueOrDefault(
                    "MerchantConfigServiceRetryInterval",
                    Int32Converter,
                    MerchantConfigServiceRetryIntervalMilliSecondsDefaultValue);
            }
        }

        /// <summary>
        /// Gets the Popeye API Url.
        /// </summary>
        public string PopeyeApiUrl
        {
            get
            {
                // Returns null when the Popeye address is not configured.
                return this.GetSettingValueOrDefault("PopeyeApiUrl", null);
            }
        }

        /// <summary>
        /// Gets the Popeye API Developer Key.
        /// </summary>
        public string PopeyeApiDeveloperKey
        {
            get
            {
                // Returns null when no developer key is configured.
                return this.GetSettingValueOrDefault("PopeyeApiDeveloperKey", null);
            }
        }

        /// <summary>
        /// Gets the flag indicating whether invoice notifications are sent to Popeye.
        /// </summary>
        public bool PopeyeInvoiceNotifications
        {
            get
            {
                // Off by default, so invoice notifications are only sent when the setting is
                // explicitly true.
                return this.GetSettingValueOrDefault("PopeyeInvoiceNotifications", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets the api key used to access Split.io.
        /// </summary>
        public string SplitIoApiKey {
            get
            {
                // Returns null when no key is configured.
                return this.GetSettingValueOrDefault("SplitIoApiKey", null);
            }
        }

        /// <summary>
        /// Gets the flag indicating whether brivodex services to use the new stack
        /// </summary>
        public bool RunNewStack
        {
            get
            {
                // Off by default, so the new stack runs only when the setting is explicitly true.
                return this.GetSettingValueOrDefault("RunNewStack", BoolConverter, false);
            }
        }

        /// <summary>
        /// A config boolean which will indicate if the analytics logger is seeing analytics messages.
        /// </summary>
        public bool AnalyticsLoggerEnabled
        {
            get
            {
                // Dotted keys such as Analytics.Logger.Enabled group the analytics settings. This
                // one is off by default.
                return this.GetSettingValueOrDefault("Analytics.Logger.Enabled", BoolConverter, false);
            }
        }

        /// <summary>
        /// The number of messages that the AnalyticsLogger will see at a time, if hte MessageQueue is being used.
        /// </summary>
        public int AnalyticsLoggerMessageQueueBatchsize
        {
            get
            {
                // The batch size falls back to 100.
                return this.GetSettingValueOrDefault("Analytics.Logger.MessageQueueBatchSize", Int32Converter, 100);
            }
        }

        /// <summary>
        /// The number of milliseconds between AnalyticsLogger batch processing, if AsyncBatchWrapper is being used.
        /// </summary>
        public int AnalyticsLoggerBatchPeriodMilliseconds
        {
            get
            {
                // Falls back to a literal 50 milliseconds between batch runs.
                return this.GetSettingValueOrDefault("Analytics.Logger.BatchPeriodMilliSeconds", Int32Converter, 50);
            }
        }

        /// <summary>
        /// Azure redis connection string that contains endpoint and access key
        /// </summary>
        public string AnalyticsRedisConnectionString
        {
            get
            {
                // Uses StringConverter explicitly. It returns null when not configured.
                return this.GetSettingValueOrDefault("Analytics.Redis.ConnectionString", StringConverter, null);
            }
        }

        /// <summary>
        /// The ListID, used in the context of redis to, post to, and read a list of data, using rpush and brpop
        /// </summary>
        public string AnalyticsRedisListId
        {
            get
            {
                // Returns null when no list id is configured.
                return this.GetSettingValueOrDefault("Analytics.Redis.ListId", StringConverter, null);
            }
        }

        /// <summary>
        ///  oAuth check access logging
        /// </summary>
        public long AnalyticsOAuthCheckAccessElapsedTimeThresholdMs
        {
            get
            {
                // The default is -1L, which lies below any real elapsed time; callers must treat
                // that value specially.
                return this.GetSettingValueOrDefault("Analytics.OAuthCheckAccess.ElapsedTimeThresholdMs", LongConverter, -1L);
            }
        }

        /// <summary>
        /// Gets the Alexandria Api URL.
        /// </summary>
        public string AlexandriaApiUrl
        {
            get
            {
                // Returns null when the Alexandria address is not configured.
                return this.GetSettingValueOrDefault("AlexandriaApiUrl", null);
            }
        }

        /// <summary>
        /// Gets the developer key used to access Trinity.
        /// </summary>
        /// <remarks>
        /// This is mostly used for testing purposes. A valid Loken is required when testing against
        /// environments other than the developer build.
        /// </remarks>
        public string TrinityApiDeveloperKey
        {
            get
            {
                // Returns null when no developer key is configured.
                return this.GetSettingValueOrDefault("TrinityApiDeveloperKey", null);
            }
        }

        /// <summary>
        /// Gets the URL where Trinity service is hosted.
        /// </summary>
        public string TrinityApiUrl
        {
            get
            {
                // Returns null when the Trinity address is not configured.
                return this.GetSettingValueOrDefault("TrinityApiUrl", null);
            }
        }

        /// <summary>
        /// Gets the trinity request timeout.
        /// </summary>
        public TimeSpan? TrinityRequestTimeout
        {
            get
            {
                // The raw string is read first, so a missing or empty setting yields null rather
                // than a default.
                if (!string.IsNullOrEmpty(this.GetSettingValueOrDefault("TrinityRequestTimeout", null)))
                {
                    // The 100-second default passed here only applies if the converter path uses
                    // it; the string was already found to be non-empty.
                    return this.GetSettingValueOrDefault("TrinityRequestTimeout", TimeSpanConverter, TimeSpan.FromSeconds(100));
                }

                // Null tells callers that no Trinity timeout is configured, so they keep their own
                // default.
                return null;
            }
        }

        /// <summary>
        /// Gets the maximum number of connections per server.
        /// </summary>
        public int ServicePointConnectionLimit
        {
            get
            {
                // Falls back to at most 20 connections per server.
                return this.GetSettingValueOrDefault("ServicePointConnectionLimit", Int32Converter, 20);
            }
        }

        /// <summary>
        /// Gets name of the Online email queue
        /// </summary>
        public string OnlineEmailQueueName
        {
            // Returns null when no queue name is configured.
            get { return this.GetSettingValueOrDefault("OnlineEmailQueueName", StringConverter, null); }
        }

        /// <summary>
        /// Gets name of the  Online email queue credentails.
        /// </summary>
        public string OnlineEmailQueueCredentails
        {
            // The setting key spelling matches the property name and must stay in step with the
            // deployed configuration.
            get { return this.GetSettingValueOrDefault("OnlineEmailQueueCredentails", StringConverter, null); }
        }

        /// <summary>
        /// Gets the email limitation configuration settings used for tracking emails sent per hours/days
        /// </summary>
        public string EmailLimitationConfigurationSettings
        {
            // The raw string is returned unparsed; callers interpret its format.
            get { return this.GetSettingValueOrDefault("EmailLimitationConfigurationSettings", StringConverter, null); }
        }

        /// <summary>
        /// Gets core services api url.
        /// </summary>
        public string CoreServicesApiUrl
        {
            get
            {
                // Returns null when the Core Services address is not configured.
                return this.GetSettingValueOrDefault("CoreServicesApiUrl", null);
            }
        }

        /// <summary>
        /// Gets CoreServices API Certificate Thumbprint.
        /// </summary>
        public string CoreServicesApiCertificateThumbprint
        {
            get
            {
                // Returns null when no thumbprint is configured.
                return this.GetSettingValueOrDefault("CoreServicesApiCertificateThumbprint", null);
            }
        }

        /// <summary>
        /// Gets the MerchantConfigService identity provider resource id.
        /// </summary>
        public string MerchantConfigServiceResourceId
        {
            get
            {
                // Returns null when no resource id is configured.
                return this.GetSettingValueOrDefault("MerchantConfigServiceResourceId", null);
            }
        }

        /// <summary>
        /// Gets the Attachment service identity provider resource id.
        /// </summary>
        public string AttachmentResourceId
        {
            get
            {
                // Returns null when no resource id is configured.
                return this.GetSettingValueOrDefault("AttachmentResourceId", null);
            }
        }

        /// <summary>
        /// Gets the client id as defined in Idam.
        /// </summary>
        public string BrivodexClientId
        {
            get
            {
                // Returns null when no client id is configured.
                return this.GetSettingValueOrDefault("BrivodexClientId", null);
            }
        }

        /// <summary>
        /// Gets the client secret as defined in Idam.
        /// </summary>
        public string BrivodexClientSecret
        {
            get
            {
                // The secret is read as plain text from role settings; null when absent.
                return this.GetSettingValueOrDefault("BrivodexClientSecret", null);
            }
        }

        /// <summary>
        /// Gets the Authorization host/origin for token verification
        /// </summary>
        public string AuthorizationServerHost
        {
            get
            {
                // Returns null when no host is configured.
                return this.GetSettingValueOrDefault("AuthorizationServerHost", null);
            }
        }

        /// <summary>
        /// Gets the Idam service account id as defined in Idam.
        /// </summary>
        public string BrivodexServerIdamId
        {
            get
            {
                // Returns null when no service account id is configured.
                return this.GetSettingValueOrDefault("BrivodexServerIdamId", null);
            }
        }

        /// <summary>
        /// Gets the Idam service account password/secret as defined in Idam.
        /// </summary>
        public string BrivodexServerIdamSecret
        {
            get
            {
                // The secret is read as plain text from role settings; null when absent.
                return this.GetSettingValueOrDefault("BrivodexServerIdamSecret", null);
            }
        }

        /// <summary>
        /// Gets the URL where Pay Event API is hosted.
        /// </summary>
        public string PayEventUrl
        {
            get
            {
                // Returns null when the Pay Event address is not configured.
                return this.GetSettingValueOrDefault("PayEventUrl", null);
            }
        }

        /// <summary>
        /// Gets the Http Request Timeout
        /// </summary>
        public int HttpRequestTimeoutSeconds
        {
            get
            {
                // Value is in seconds; 60 is returned when the setting is not present.
                return this.GetSettingValueOrDefault("HttpRequestTimeoutSeconds", Int32Converter, HttpRequestTimeoutSecondsDefaultValue);
            }
        }

        /// <summary>
        /// Gets the Popeye STP Readiness Check URL.
        /// </summary>
        public string StpReadinessCheckUrl
        {
            get
            {
                // Returns null when the readiness URL is not configured.
                return this.GetSettingValueOrDefault("StpReadinessCheckUrl", null);
            }
        }

        /// <summary>
        /// Gets the Popeye STP Data Validtion URL.
        /// </summary>
        public string StpDataValidationUrl
        {
            get
            {
                // Returns null when the validation URL is not configured.
                return this.GetSettingValueOrDefault("StpDataValidationUrl", null);
            }
        }

        /// <summary>
        /// Gets the Purple Pay Resource Id - used for S2S calls.
        /// </summary>
        public string PurplePayResourceId
        {
            get
            {
                // Returns null when no resource id is configured.
                return this.GetSettingValueOrDefault("PurplePayResourceId", null);
            }
        }

        /// <summary>
        /// Gets the Purple Pay API.
        /// </summary>
        public string PurplePayApi
        {
            get
            {
                // Returns null when the Purple Pay address is not configured.
                return this.GetSettingValueOrDefault("PurplePayApi", null);
            }
        }

        /// <summary>
        /// Gets the LiveCurrencyRates URL
        /// </summary>
        public string LiveCurrencyRatesApiUrl
        {
            get
            {
                // Returns null when the rates address is not configured.
                return this.GetSettingValueOrDefault("LiveCurrencyRatesApiUrl", null);
            }
        }

        /// <summary>
        /// Gets the LiveCurrencyRates API Key
        /// </summary>
        public string LiveCurrencyRatesApiKey
        {
            get
            {
                // Returns null when no API key is configured.
                return this.GetSettingValueOrDefault("LiveCurrencyRatesApiKey", null);
            }
        }

        /// <summary>
        /// Gets the timeout, in milliseconds, for LiveCurrencyRates http requests
        /// </summary>
        public int LiveCurrencyRatesApiRequestTimeoutMilliSeconds
        {
            get
            {
                // Value is in milliseconds; 5000 is returned when the setting is not present.
                return this.GetSettingValueOrDefault("LiveCurrencyRatesApiRequestTimeoutMilliSeconds", Int32Converter, LiveCurrencyRatesApiRequestTimeoutMilliSecondsDefaultValue);
            }
        }

        /// <summary>
        /// Gets the bank feeds queue connection string.
        /// </summary>
        public string BankFeedsAutoMatchQueueConnectionString
        {
            get
            {
                // Returns null when no connection string is configured.
                return this.GetSettingValueOrDefault("BankFeedsAutoMatchQueueConnectionString", null);
            }
        }

        /// <summary>
        /// Gets the bank feeds queue name.
        /// </summary>
        public string BankFeedsAutoMatchQueueName
        {
            get
            {
                // Returns null when no queue name is configured.
                return this.GetSettingValueOrDefault("BankFeedsAutoMatchQueueName", null);
            }
        }

        /// <summary>
        /// Gets the Tax Table Blob Container Name
        /// </summary>
        public string TaxTableBlobContainerName
        {
            // Returns null when no container name is configured.
            get { return this.GetSettingValueOrDefault("TaxTableBlobContainerName", null); }
        }

        /// <summary>
        /// Gets the Tax Table Container URL
        /// </summary>
        public string TaxTableContainerUrl
        {
            // Returns null when the container address is not configured.
            get { return this.GetSettingValueOrDefault("TaxTableContainerUrl", null); }
        }

        /// <summary>
        /// Gets the Tax Table Service URL
        /// </summary>
        public string TaxTableServiceUrl
        {
            // Returns null when the service address is not configured.
            get { return this.GetSettingValueOrDefault("TaxTableServiceUrl", null); }
        }

        /// <summary>
        /// Gets the Popeye STP Pay Event status URL.
        /// </summary>
        public string StpPayEventStatusUrl
        {
            get
            {
                // Returns null when the status URL is not configured.
                return this.GetSettingValueOrDefault("StpPayEventStatusUrl", null);
            }
        }

        /// <summary>
        /// Gets the Invoice Finance api url.
        /// </summary>
        public string InvoiceFinanceApi
        {
            get
            {
                // Returns null when the Invoice Finance address is not configured.
                return this.GetSettingValueOrDefault("InvoiceFinanceApi", null);
            }
        }

        /// <summary>
        /// Gets the Invoice Finance identity provider resource id.
        /// </summary>
        public string InvoiceFinanceResourceId
        {
            get
            {
                // Returns null when no resource id is configured.
                return this.GetSettingValueOrDefault("InvoiceFinanceResourceId", null);
            }
        }

        /// <summary>
        /// Gets the Flare Onboarding URL.
        /// </summary>
        public string FlareOnboardingServiceUrl
        {
            get
            {
                // Returns null when the onboarding address is not configured.
                return this.GetSettingValueOrDefault("FlareOnboardingServiceUrl", null);
            }
        }

        /// <summary>
        /// Gets the Flare Onboarding identity provider resource id.
        /// </summary>
        public string FlareOnboardingServiceResourceId
        {
            get
            {
                // Returns null when no resource id is configured.
                return this.GetSettingValueOrDefault("FlareOnboardingServiceResourceId", null);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether subscription should be checked for using premium features 
        /// </summary>
        public bool EnforcePremiumFeatureSubscriptions
        {
            get
            {
                // Off by default, so premium feature subscriptions are only checked when the
                // setting is explicitly true.
                return this.GetSettingValueOrDefault("EnforcePremiumFeatureSubscriptions", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets the Platform Api host url.
        /// </summary>
        public string PlatformApiHostName
        {
            get
            {
                // Returns null when no host name is configured.
                return this.GetSettingValueOrDefault("PlatformApiHostName", null);
            }
        }

        /// <summary>
        /// Gets the Sme Gateway SMEP Public API client id
        /// </summary>
        public string SmePlatformPublicApiClientId
        {
            get
            {
                // Returns null when no client id is configured.
                return this.GetSettingValueOrDefault("SmePlatformPublicApiClientId", null);
            }
        }

        /// <summary>
        /// Gets the Sme Gateway SMEP Public API client secret
        /// </summary>
        public string SmePlatformPublicApiClientSecret
        {
            get
            {
                // The secret is read as plain text from role settings; null when absent.
                return this.GetSettingValueOrDefault("SmePlatformPublicApiClientSecret", null);
            }
        }

        /// <summary>
        /// Gets the Sme Gateway resource
        /// </summary>
        public string SmeGatewayResource
        {
            get
            {
                return this.GetSettingValueOrDefault("SmeGatewayResource", null);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether all invoices are to have a layout provided. Temp flag while we perform 
        /// stability testing.
        /// </summary>
        public bool ValidateInvoiceLayoutProvided
        {
            get
            {
                // Off by default, so invoice layout is only validated when the setting is
                // explicitly true.
                return this.GetSettingValueOrDefault("ValidateInvoiceLayoutProvided", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets the client id for the Brivodex Services to authenticate calls VALNEVIK Id based services.
        /// </summary>
        /// <remarks>
        /// Currently the same client is used to authenticate both IdAM and VALNEVIK Id based services.
        /// </remarks>
        public string BrivodexServerValnevikIdClientId
        {
            get
            {
                // Returns null when no client id is configured.
                return this.GetSettingValueOrDefault("BrivodexServerValnevikIdClientId", null);
            }
        }

        /// <summary>
        /// Gets the client secret for the Brivodex Services to authenticate calls VALNEVIK Id based services.
        /// </summary>
        /// <remarks>
        /// Currently the same client is used to authenticate both IdAM and VALNEVIK Id based services.
        /// </remarks>
        public string BrivodexServerValnevikIdClientSecret
        {
            get
            {
                // The secret is read as plain text from role settings; null when absent.
                return this.GetSettingValueOrDefault("BrivodexServerValnevikIdClientSecret", null);
            }
        }

        /// <summary>
        ///  Gets the VALNEVIK Id Purple Pay Resource Id - used for S2S calls.
        /// </summary>
        public string PurplePayValnevikIdResourceId 
        {
            get
            {
                // Returns null when no resource id is configured.
                return this.GetSettingValueOrDefault("PurplePayValnevikIdResourceId", null);
            }
        }

        /// <summary>
        /// Gets the VALNEVIK Id Domain
        /// </summary>
        public string ValnevikIdDomain
        {
            get
            {
                // Returns null when no domain is configured.
                return this.GetSettingValueOrDefault("ValnevikIdDomain", null);
            }
        }

        /// <summary>
        /// Gets the Audit Notification service bus queue connection string.
        /// </summary>
        public string AuditNotificationServiceBusQueueConnectionString
        {
            get
            {
                // Returns null when no connection string is configured.
                return this.GetSettingValueOrDefault("AuditNotificationServiceBusQueueConnectionString", null);
            }
        }

        /// <summary>
        ///  Gets the Audit Notification service bus queue name.
        /// </summary>
        public string AuditNotificationServiceBusQueueName
        {
            get
            {
                // Returns null when no queue name is configured.
                return this.GetSettingValueOrDefault("AuditNotificationServiceBusQueueName", null);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether To match by invoice number and customer name rule is enabled
        /// </summary>
        public bool IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled
        {
            get
            {
                // Every bank-matching rule switch from here on defaults to false, so each rule
                // stays inactive until it is explicitly enabled.
                return this.GetSettingValueOrDefault("IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether match by bill number and supplier name rule is enabled
        /// </summary>
        public bool IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled
        {
            get
            {
                // Off unless explicitly enabled.
                return this.GetSettingValueOrDefault("IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether match by by using spend money for refunds rule is enabled
        /// </summary>
        public bool IsMatchTransactionByRefundRuleEnabled
        {
            get
            {
                // Off unless explicitly enabled.
                return this.GetSettingValueOrDefault("IsMatchTransactionByRefundRuleEnabled", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether match transactions using available information rule is enabled
        /// </summary>
        public bool IsMatchTransactionByAvailableInformationRuleEnabled
        {
            get
            {
                // Off unless explicitly enabled.
                return this.GetSettingValueOrDefault("IsMatchTransactionByAvailableInformationRuleEnabled", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether matching for invoice or bill by the same amount rule is enabled
        /// </summary>
        public bool IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled
        {
            get
            {
                // Off unless explicitly enabled.
                return this.GetSettingValueOrDefault("IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether filtering record suggestions by users' dismissal history is enabled
        /// </summary>
        public bool IsRecordSuggestionDismissalFilterEnabled
        {
            get
            {
                // Off unless explicitly enabled.
                return this.GetSettingValueOrDefault("IsRecordSuggestionDismissalFilterEnabled", BoolConverter, false);
            }
        }

        /// <summary>
        /// Gets url of the external report URL
        /// </summary>
        public string ValnevikReportUrl
        {
            get
            {
                // Returns null when no report URL is configured.
                return this.GetSettingValueOrDefault("ValnevikReportUrl", null);
            }
        }

        /// <summary>
        /// Gets payment information identification rules
        /// </summary>
        public string PaymentInformationIdentificationRules
        {
            get
            {
                // The raw rule string is returned unparsed; null when absent.
                return this.GetSettingValueOrDefault("PaymentInformationIdentificationRules", null);
            }
        }

        /// <summary>
        /// Gets payment information ignore rules
        /// </summary>
        public string PaymentInformationIgnoreRules
        {
            get
            {
                // The raw rule string is returned unparsed; null when absent.
                return this.GetSettingValueOrDefault("PaymentInformationIgnoreRules", null);
            }
        }

        /// <summary>
        /// Gets the App Connections Url.
        /// </summary>
        public string AppConnectionsUrl
        {
            get
            {
                // Returns null when the App Connections address is not configured.
                return this.GetSettingValueOrDefault("AppConnectionsUrl", null);
            }
        }
    }
}
