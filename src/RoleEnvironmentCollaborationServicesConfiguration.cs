/*
 * Exposes the collaboration-services settings as typed read-only properties, each of which looks
 * up a named key through the base class's GetSettingValueOrDefault helper on every access, with
 * nothing cached in this class. String settings either pass only the key or pass StringConverter
 * with a default and then trim the result. Numeric, boolean and TimeSpan settings pass
 * Int32Converter, BoolConverter or TimeSpanConverter together with a default. The identity
 * provider URL is not read from a key here but taken from the parent ICloudConfiguration given to
 * the constructor, which is the only state the object holds.
 */
using System;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// The parent kept in CloudConfiguration is the link back to the root object;
    /// RoleEnvironmentConfiguration passes itself in when it creates this section.
    /// </summary>
    internal class RoleEnvironmentCollaborationServicesConfiguration
        : RoleEnvironmentConfigurationBase, ICollaborationServicesConfiguration, ICloudConfigurationElement
    {
        /// <summary>
        /// Named defaults for the retry, interval and timeout settings below. The other numeric
        /// settings give their defaults as inline literals, so a default lives in one of two
        /// places.
        /// </summary>
        const int DatabaseOpenRetryCountDefaultValue = 3;
        const int DatabaseOpenRetryIntervalMillisecondsDefaultValue = 100;
        const int CreateDatabaseRetryCountDefaultValue = 5;
        const int CreateDatabaseRetryIntervalMillisecondsDefaultValue = 500;
        /// <summary>
        /// 300 seconds is five minutes.
        /// </summary>
        const int CreateDatabaseTimeoutInSecondsDefaultValue = 300;
        const int ConfirmDatabaseExistsRetryCountDefaultValue = 5;
        const int ConfirmDatabaseExistsRetryIntervalMillisecondsDefaultValue = 500;
        /// <summary>
        /// 45 retries with no more than 5 ms per delay (next constant) would cap the combined delay
        /// at 225 ms.
        /// </summary>
        const int OptimisticConcurrencyRetryCountDefaultValue = 45;
        const int OptimisticConcurrencyMaxRetryDelayMillisecondsDefaultValue = 5;
        const int SqlAzureExecutionStrategyRetryCountDefaultValue = 5;
        /// <summary>
        /// In seconds, unlike the millisecond intervals above: 30 s.
        /// </summary>
        const int SqlAzureExecutionStrategyMaxRetryDelaySecondsDefaultValue = 30;

        /// <summary>
        /// Only stores the parent; no setting is read until one of the properties is accessed.
        /// </summary>
        public RoleEnvironmentCollaborationServicesConfiguration(ICloudConfiguration cloudConfiguration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }

        /// <summary>
        /// Plain string settings use the one-argument overload with no converter or default, and
        /// their result is returned untrimmed, unlike the StringConverter settings further down.
        /// </summary>
        public string CollaborationDatabaseConnectionString => GetSettingValueOrDefault("collaborationDatabaseConnectionString");

        public string MigrationLogDatabaseConnectionString => GetSettingValueOrDefault("migrationLogDatabaseConnectionString");

        /// <summary>
        /// Forwards to the root's identity provider URL rather than reading a key of its own.
        /// </summary>
        public string ValnevikIdentityProviderUrl => this.CloudConfiguration.ValnevikIdentityProviderUrl;

        public string CompanyFileConnectionStringFormat => GetSettingValueOrDefault("companyFileConnectionStringFormat");

        public string SchemaStorageConnectionString => GetSettingValueOrDefault("schemaStorageConnectionString");

        public string SchemaBlobContainerName => GetSettingValueOrDefault("schemaBlobContainerName");

        public string SchemaBlobNamePrefix => GetSettingValueOrDefault("schemaBlobNamePrefix");

        public string DefaultDataBlobNamePrefix => GetSettingValueOrDefault("defaultDataBlobNamePrefix");

        /// <summary>
        /// Reads on every get; the named constant is the default passed with Int32Converter, so 3
        /// here.
        /// </summary>
        public int DatabaseOpenRetryCount => GetSettingValueOrDefault("databaseOpenRetryCount", Int32Converter, DatabaseOpenRetryCountDefaultValue);

        public int DatabaseOpenRetryIntervalMilliseconds => GetSettingValueOrDefault("databaseOpenRetryIntervalMilliseconds", Int32Converter, DatabaseOpenRetryIntervalMillisecondsDefaultValue);

        public int CreateDatabaseRetryCount => GetSettingValueOrDefault("createDatabaseRetryCount", Int32Converter, CreateDatabaseRetryCountDefaultValue);

        public int CreateDatabaseRetryIntervalMilliseconds => GetSettingValueOrDefault("createDatabaseRetryIntervalMilliseconds", Int32Converter, CreateDatabaseRetryIntervalMillisecondsDefaultValue);

        public int CreateDatabaseTimeoutInSeconds => GetSettingValueOrDefault("createDatabaseTimeoutInSeconds", Int32Converter, CreateDatabaseTimeoutInSecondsDefaultValue);

        public int ConfirmDatabaseExistsRetryCount => GetSettingValueOrDefault("confirmDatabaseExistsRetryCount", Int32Converter, ConfirmDatabaseExistsRetryCountDefaultValue);

        public int ConfirmDatabaseExistsRetryIntervalMilliseconds => GetSettingValueOrDefault("confirmDatabaseExistsRetryIntervalMilliseconds", Int32Converter, ConfirmDatabaseExistsRetryIntervalMillisecondsDefaultValue);

        /// <summary>
        /// The key carries a Collab prefix and a capital P that the property name lacks; the key
        /// string, not the property name, is what gets looked up.
        /// </summary>
        public string PasswordCertificateThumbPrint => GetSettingValueOrDefault("CollabPasswordCertificateThumbPrint");

        /// <summary>
        /// Same auditConnectionString key as the root configuration and the company-file STS
        /// section, so all three read one source value.
        /// </summary>
        public string AuditConnectionString => GetSettingValueOrDefault("auditConnectionString");

        /// <summary>
        /// TimeSpan.FromHours(15) as a time of day is 15:00.
        /// </summary>
        public TimeSpan CleanupWorkerRunTimeOfDayUtc => GetSettingValueOrDefault("CleanupWorkerRunTimeOfDayUtc", TimeSpanConverter, TimeSpan.FromHours(15));
        /// <summary>
        /// This and the next three candidate thresholds all default to one day.
        /// </summary>
        public TimeSpan CleanupWorkerOperationDataCentreLocationCandidateThreshold => GetSettingValueOrDefault("CleanupWorkerOperationDataCentreLocationCandidateThreshold", TimeSpanConverter, TimeSpan.FromDays(1));
        public TimeSpan CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThreshold => GetSettingValueOrDefault("CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThreshold", TimeSpanConverter, TimeSpan.FromDays(1));
        public TimeSpan CleanupWorkerLocalStorageCleanupCandidateThreshold => GetSettingValueOrDefault("CleanupWorkerLocalStorageCleanupCandidateThreshold", TimeSpanConverter, TimeSpan.FromDays(1));
        public TimeSpan CleanupWorkerSyncJobsCleanupCandidateThreshold => GetSettingValueOrDefault("CleanupWorkerSyncJobsCleanupCandidateThreshold", TimeSpanConverter, TimeSpan.FromDays(1));

        public string QueueNamePrefix => GetSettingValueOrDefault("QueueNamePrefix");

        /// <summary>
        /// StringConverter with an empty default, then Trim, so a value padded with spaces comes
        /// back without them; the other StringConverter settings below follow the same pattern.
        /// </summary>
        public string OnboardingClientVersion => GetSettingValueOrDefault("OnboardingClientVersion", StringConverter, string.Empty).Trim();

        public string DataCentreLocations => GetSettingValueOrDefault("DataCentreLocations", StringConverter, string.Empty).Trim();

        public string StorageAccountConnectionStrings => GetSettingValueOrDefault("StorageAccountConnectionStrings", StringConverter, string.Empty).Trim();


        public string CloudFilePrivateServiceClientThumbprints => GetSettingValueOrDefault("CloudFilePrivateServiceClientThumbprints", StringConverter, string.Empty).Trim();

        public string ThrottledUpgradeServiceCertificateThumbprint => GetSettingValueOrDefault("ThrottledUpgradeServiceCertificateThumbprint", StringConverter, string.Empty).Trim();

        /// <summary>
        /// The default passed is "web".
        /// </summary>
        public string SqlAzureDatabaseEdition => GetSettingValueOrDefault("SqlAzureDatabaseEdition", StringConverter, "web").Trim();

        public string ReadOnlySqlUserName => GetSettingValueOrDefault("ReadOnlySqlUserName", StringConverter, "").Trim();

        public string ReadOnlySqlUserPassword => GetSettingValueOrDefault("ReadOnlySqlUserPassword", StringConverter, "").Trim();

        public string ElasticDatabaseJobUserName => GetSettingValueOrDefault("ElasticDatabaseJobUserName", StringConverter, "").Trim();

        public string ElasticDatabaseJobPassword => GetSettingValueOrDefault("ElasticDatabaseJobPassword", StringConverter, "").Trim();

        public string MutalSslSecuredServiceClientThumbprints => GetSettingValueOrDefault(
            "MutalSslSecuredServiceClientThumbprints",
            StringConverter,
            "").Trim();

        public string MutalSslSecuredServiceIssuerThumbprints => GetSettingValueOrDefault(
            "MutalSslSecuredServiceIssuerThumbprints",
            StringConverter,
            "").Trim();

        /// <summary>
        /// In gigabytes, default 5.
        /// </summary>
        public int SqlAzureInitialMaxDatabaseSizeInGb => GetSettingValueOrDefault("SqlAzureInitialMaxDatabaseSizeInGb", Int32Converter, 5);

        /// <summary>
        /// The capacity defaults differ: 385 per pool here, 400 for CreateServerMaxDatabases and
        /// 150 for MaxDatabasesPerSqlInstance. They are independent keys, and nothing in this class
        /// checks one against another.
        /// </summary>
        public int CreatePoolMaxDatabasesPerPool => GetSettingValueOrDefault("CreatePoolMaxDatabasesPerPool", Int32Converter, 385);
        public bool LocalCreateInPoolOverride => GetSettingValueOrDefault("LocalCreateInPoolOverride", BoolConverter, false);

        /// <summary>
        /// The default passed is "V2".
        /// </summary>
        public string CreateServerInstanceVersion => GetSettingValueOrDefault("CreateServerInstanceVersion", StringConverter, "V2").Trim();

        public string CreateServerInstanceResourceGroup => GetSettingValueOrDefault("CreateServerInstanceResourceGroup", StringConverter, "").Trim();

        /// <summary>
        /// The default is the DefaultCreateServerInstanceQueueName constant on
        /// CollaborationServicesConfiguration, so both types use one default value.
        /// </summary>
        public string CreateServerInstanceQueueName => GetSettingValueOrDefault("CreateServerInstanceQueueName", StringConverter, CollaborationServicesConfiguration.DefaultCreateServerInstanceQueueName).Trim();

        /// <summary>
        /// From here through ProductElasticPoolInfoMap the values are raw strings with no trimming
        /// or parsing; any structure in them is left to callers.
        /// </summary>
        public string AccessGrantRoleMapping => GetSettingValueOrDefault("AccessGrantRoleMapping");

        public string SMEPLedgerListenerConfig => GetSettingValueOrDefault("SMEPLedgerListenerConfig");

        public string AllowedToEnqueueForSMEPLedgerDeletionWorkerFromService => GetSettingValueOrDefault("AllowedToEnqueueForSMEPLedgerDeletionWorkerFromService");

        public string AllowPubSub => GetSettingValueOrDefault("AllowPubSub");

        public string PubSubClientVersion => GetSettingValueOrDefault("PubSubClientVersion");

        public string ProductElasticPoolInfoMap => GetSettingValueOrDefault("ProductElasticPoolInfoMap");

        public bool ContinueReplenishAfterTotalBackfill => GetSettingValueOrDefault("ContinueReplenishAfterTotalBackfill", BoolConverter, false);

        public int CreateServerMaxDatabases => GetSettingValueOrDefault("CreateServerMaxDatabases", Int32Converter, 400);

        public int MaxDatabasesPerSqlInstance => GetSettingValueOrDefault("MaxDatabasesPerSqlInstance", Int32Converter, 150);

        /// <summary>
        /// Default 10.
        /// </summary>
        public int MinDatabasesAvailableThreshold => GetSettingValueOrDefault("MinDatabasesAvailableThreshold", Int32Converter, 10);

        public string AzureDacService => GetSettingValueOrDefault("azureDacService");

        /// <summary>
        /// 60 * 24 is 1440 minutes.
        /// </summary>
        public int AzureDacServiceStatusPollingTimeoutMinutes => GetSettingValueOrDefault("azureDacServiceStatusPollingTimeoutMinutes", Int32Converter, 60 * 24); // 24 hours

        /// <summary>
        /// 3000 ms is 3 s; a 1440-minute timeout spans 28800 such intervals.
        /// </summary>
        public int AzureDacServiceStatusPollingIntervalMilliseconds => GetSettingValueOrDefault("azureDacServiceStatusPollingIntervalMilliseconds", Int32Converter, 3000);

        /// <summary>
        /// FromMilliseconds(5000) is 5 seconds; the one-hour timeout default below spans 720 such
        /// intervals.
        /// </summary>
        public TimeSpan SyncClientPollingInterval => GetSettingValueOrDefault("SyncClientPollingInterval", TimeSpanConverter, TimeSpan.FromMilliseconds(5000));

        public TimeSpan SyncClientPollingTimeoutThreshold => GetSettingValueOrDefault("SyncClientPollingTimeoutThreshold", TimeSpanConverter, TimeSpan.FromHours(1));

        /// <summary>
        /// The key starts lowercase, unlike its neighbours; default 2 seconds.
        /// </summary>
        public TimeSpan TableStorageSyncJobLookupThreshold => GetSettingValueOrDefault("tableStorageSyncJobLookupThreshold", TimeSpanConverter, TimeSpan.FromSeconds(2));

        /// <summary>
        /// Unlike the other boolean settings here, this one defaults to true.
        /// </summary>
        public bool RestoreInPreferredDataCentre => GetSettingValueOrDefault("RestoreInPreferredDataCentre", BoolConverter, true);

        public int OptimisticConcurrencyRetryCount => GetSettingValueOrDefault("OptimisticConcurrencyRetryCount", Int32Converter, OptimisticConcurrencyRetryCountDefaultValue);

        public int OptimisticConcurrencyMaxRetryDelayMilliseconds => GetSettingValueOrDefault("OptimisticConcurrencyMaxRetryDelayMilliseconds", Int32Converter, OptimisticConcurrencyMaxRetryDelayMillisecondsDefaultValue);

        public int SqlAzureExecutionStrategyRetryCount => GetSettingValueOrDefault("SqlAzureExecutionStrategyRetryCount", Int32Converter, SqlAzureExecutionStrategyRetryCountDefaultValue);

        public int SqlAzureExecutionStrategyMaxRetryDelaySeconds => GetSettingValueOrDefault("SqlAzureExecutionStrategyMaxRetryDelaySeconds", Int32Converter, SqlAzureExecutionStrategyMaxRetryDelaySecondsDefaultValue);

        public string MigrationStrategyInfos => GetSettingValueOrDefault("MigrationStrategyInfos");

        /// <summary>
        /// Default two hours.
        /// </summary>
        public TimeSpan SMEPLedgerWorkerQueueTimeout => GetSettingValueOrDefault("SMEPLedgerWorkerQueueTimeout", TimeSpanConverter, TimeSpan.FromHours(2));

        /// <summary>
        /// Default 5000.
        /// </summary>
        public int MigrationAvailableDatabasesMaximum => GetSettingValueOrDefault("MigrationAvailableDatabasesMaximum", Int32Converter, 5000);

        public bool EnableLoggingToLogCentral => GetSettingValueOrDefault("EnableLoggingToLogCentral", BoolConverter, false);

        public string LogCentralApiUrl => GetSettingValueOrDefault("LogCentralApiUrl"); 

        public string LogCentralApiKey => GetSettingValueOrDefault("LogCentralApiKey"); 

        public string LogCentralQueueName => GetSettingValueOrDefault("LogCentralQueueName");

        public string SerilogLogLevel => GetSettingValueOrDefault("SerilogLogLevel");

        public string LogCentralLogLevel => GetSettingValueOrDefault("LogCentralLogLevel");

        public string LogCentralEnvironmentName => GetSettingValueOrDefault("LogCentralEnvironmentName");

        /// <summary>
        /// 1024 MB per file and 10 files by default, so 10240 MB in total if every file reaches
        /// full size.
        /// </summary>
        public int LogCentralLogFileSizeInMB => GetSettingValueOrDefault("LogCentralLogFileSizeInMB", Int32Converter, 1024);

        public int LogCentralNumberOfLogFiles => GetSettingValueOrDefault("LogCentralNumberOfLogFiles", Int32Converter, 10);

        /// <summary>
        /// A separate key from EnableLoggingToLogCentral; both default to false, and this class
        /// does not combine them.
        /// </summary>
        public bool LogCentralLoggingEnabled => GetSettingValueOrDefault("LogCentralLoggingEnabled", BoolConverter, false);

        public string AdditionalDatabaseSchemaTypeCodes => GetSettingValueOrDefault("AdditionalDatabaseSchemaTypeCodes");

        public string SMEPRepairServerConnectionString => GetSettingValueOrDefault("SMEPRepairServerConnectionString");

        public string SMEPRepairServerElasticPool  => GetSettingValueOrDefault("SMEPRepairServerElasticPool");

        public string DefaultARLUIAccessFlags => GetSettingValueOrDefault("DefaultARLUIAccessFlags");

    }
}
