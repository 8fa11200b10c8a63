/*
 * Declares a read-only settings contract for the Brivodex cloud services. Every member is a
 * get-only property, so code holding this interface can read URLs, retry counts, timeouts, keys
 * and feature switches but cannot change them through it. It extends ICloudConfigurationElement,
 * so implementers must meet that contract too. Loading, defaulting and validating the values is
 * left to the implementing types.
 */
#region

using System;

#endregion

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    public interface IBrivodexServicesConfiguration : ICloudConfigurationElement
    {
        /// <summary>
        /// A plain int in milliseconds. The interface sets no range, so implementers and callers
        /// decide how zero or negative values are handled.
        /// </summary>
        int CompanyFileTokenCacheEntryDeleteDelayMilliseconds { get; }

        string CompanyFileIdentityProviderUrl { get; }

        string ServiceCertificateSubjectName { get; }

        int DatabaseOpenRetryCount { get; }

        int DatabaseOpenRetryIntervalMilliseconds { get; }

        string ActivationServiceUrl { get; }

        bool AncEnabled { get; }

        string LokenSigningSMEPThumprint { get; }

        /// <summary>
        /// Exposed as a TimeSpan rather than a unit count, so callers need no conversion, unlike
        /// the millisecond and second integers elsewhere here.
        /// </summary>
        TimeSpan LoginSessionExpiryInterval { get; }

        string BankFeedsUrl { get; }

        string BankFeedsUrlSourceParameter { get; }

        string LiveSuperApiUrl { get; }

        string MerchantConfigServiceApiUrl { get; }

        int MerchantConfigServiceRetryTimes { get; }

        /// <summary>
        /// Unlike the neighbouring intervals, no unit appears in the name, and nothing in the
        /// interface fixes one.
        /// </summary>
        int MerchantConfigServiceRetryInterval { get; }

        string PopeyeApiUrl { get; }

        string PopeyeApiDeveloperKey { get; }

        bool PopeyeInvoiceNotifications { get; }

        string SplitIoApiKey { get; }

        bool RunNewStack { get; }

        bool AnalyticsLoggerEnabled { get; }

        int AnalyticsLoggerMessageQueueBatchsize { get; }

        int AnalyticsLoggerBatchPeriodMilliseconds { get; }

        /// <summary>
        /// Declared long while the other millisecond settings are int, so it can hold values beyond
        /// the int range.
        /// </summary>
        long AnalyticsOAuthCheckAccessElapsedTimeThresholdMs { get; }

        string AnalyticsRedisConnectionString { get; }

        string AnalyticsRedisListId { get; }

        string AlexandriaApiUrl { get; }

        string TrinityApiDeveloperKey { get; }

        string TrinityApiUrl { get; }

        /// <summary>
        /// Nullable, so an implementation may report no timeout at all, and callers must handle
        /// null before using it.
        /// </summary>
        TimeSpan? TrinityRequestTimeout { get; }

        int ServicePointConnectionLimit { get; }

        string OnlineEmailQueueName { get; }

        string OnlineEmailQueueCredentails { get; }

        string CoreServicesApiUrl { get; }

        string CoreServicesApiCertificateThumbprint { get; }

        /// <summary>
        /// The whole setting arrives as one string. Any parsing into individual limits happens in
        /// consuming code, not here.
        /// </summary>
        string EmailLimitationConfigurationSettings { get; }

        string MerchantConfigServiceResourceId { get; }

        string AttachmentResourceId { get; }

        string BrivodexClientId { get; }

        string BrivodexClientSecret { get; }

        string AuthorizationServerHost { get; }

        string BrivodexServerIdamId { get; }

        string BrivodexServerIdamSecret { get; }

        string PayEventUrl { get; }

        /// <summary>
        /// Measured in seconds, unlike LiveCurrencyRatesApiRequestTimeoutMilliSeconds and the
        /// TimeSpan-based TrinityRequestTimeout.
        /// </summary>
        int HttpRequestTimeoutSeconds { get; }

        string StpReadinessCheckUrl { get; }

        string StpDataValidationUrl { get; }

        string PurplePayApi { get; }

        string PurplePayResourceId { get; }

        string LiveCurrencyRatesApiUrl { get; }

        string LiveCurrencyRatesApiKey { get; }

        int LiveCurrencyRatesApiRequestTimeoutMilliSeconds { get; }

        string BankFeedsAutoMatchQueueConnectionString { get; }

        string BankFeedsAutoMatchQueueName { get; }

        string TaxTableBlobContainerName { get; }

        string TaxTableContainerUrl { get; }

        string TaxTableServiceUrl { get; }

        string StpPayEventStatusUrl { get; }

        string InvoiceFinanceApi { get; }

        string InvoiceFinanceResourceId { get; }

        string FlareOnboardingServiceUrl { get; }

        string FlareOnboardingServiceResourceId { get; }

        bool EnforcePremiumFeatureSubscriptions { get; }

        string PlatformApiHostName { get; }

        string SmePlatformPublicApiClientId { get; }

        string SmePlatformPublicApiClientSecret { get; }

        string SmeGatewayResource { get; }

        bool ValidateInvoiceLayoutProvided { get; }

        string BrivodexServerValnevikIdClientId { get; }

        string BrivodexServerValnevikIdClientSecret { get; }

        string PurplePayValnevikIdResourceId { get; }

        string ValnevikIdDomain { get; }

        string AuditNotificationServiceBusQueueConnectionString { get; }

        string AuditNotificationServiceBusQueueName { get; }

        /// <summary>
        /// Each matching rule has its own independent boolean switch. The interface imposes no
        /// order or dependency among these rules.
        /// </summary>
        bool IsMatchTransactionByInvoiceNumberAndCustomerNameRuleEnabled { get; }

        bool IsMatchTransactionByBillNumberAndSupplierNameRuleEnabled { get; }

        bool IsMatchTransactionByRefundRuleEnabled { get; }

        bool IsMatchTransactionByAvailableInformationRuleEnabled { get; }

        bool IsMatchTransactionForInvoiceOrBillBySameAmountRuleEnabled { get; }

        bool IsRecordSuggestionDismissalFilterEnabled { get; }

        string ValnevikReportUrl { get; }

        /// <summary>
        /// Both payment information rule sets are single strings. Their format and splitting are
        /// left to the code that reads them.
        /// </summary>
        string PaymentInformationIdentificationRules { get; }

        string PaymentInformationIgnoreRules { get; }

        string AppConnectionsUrl { get; }
    }
}
