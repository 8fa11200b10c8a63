/*
 * Exposes the collaboration-services settings of an App Service host as typed, read-only
 * properties, each read through the base class lookup on every access. Nothing is cached here
 * except the schema storage override. Numeric, boolean and TimeSpan settings go through the base
 * class converters and get an in-class fallback. Most string settings read with StringConverter
 * are also trimmed. SchemaStorageConnectionString can be overridden by assignment, which
 * WithKeyVaultSecrets does when Key Vault is enabled. CollaborationDatabaseConnectionString throws
 * on every read, and the identity provider URL comes from the root cloud configuration rather than
 * from this element's own settings.
 */
using System;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// WithKeyVaultSecrets casts the root's CollaborationServicesConfiguration directly to this
    /// concrete type. If that property returns any other ICollaborationServicesConfiguration
    /// implementation, the cast throws InvalidCastException.
    /// </summary>
    internal sealed class AppServiceCollaborationServicesConfiguration : AppServiceConfigurationBase, ICollaborationServicesConfiguration, ICloudConfigurationElement
    {
        // ReSharper disable InconsistentNaming
        private const int DatabaseOpenRetryCountDefaultValue = 3;
        /// <summary>
        /// Together with the count constant above, these are the database-open retry fallbacks: a
        /// count of 3 and an interval of 100 ms. The consent element reads the same two keys with
        /// the same two values.
        /// </summary>
        private const int DatabaseOpenRetryIntervalMillisecondsDefaultValue = 100;

        /// <summary>
        /// Database creation fallbacks are a count of 5, an interval of 500 ms and a timeout of
        /// 300. The timeout is in seconds (five minutes), while the interval is in milliseconds.
        /// </summary>
        private const int CreateDatabaseRetryCountDefaultValue = 5;
        private const int CreateDatabaseRetryIntervalMillisecondsDefaultValue = 500;
        private const int CreateDatabaseTimeoutInSecondsDefaultValue = 300;

        /// <summary>
        /// Fallbacks for confirming that a database exists: a count of 5 and an interval of 500 ms,
        /// the same values as database creation but read from separate keys.
        /// </summary>
        private const int ConfirmDatabaseExistsRetryCountDefaultValue = 5;
        private const int ConfirmDatabaseExistsRetryIntervalMillisecondsDefaultValue = 500;

        /// <summary>
        /// Optimistic concurrency fallbacks are a count of 45 and a maximum delay of 5. That delay
        /// is in milliseconds, unlike the SQL execution strategy delay below, which is in seconds.
        /// </summary>
        private const int OptimisticConcurrencyRetryCountDefaultValue = 45;
        private const int OptimisticConcurrencyMaxRetryDelayMillisecondsDefaultValue = 5;

        /// <summary>
        /// SQL execution strategy fallbacks: a count of 5 and a maximum delay of 30 seconds.
        /// </summary>
        private const int SqlAzureExecutionStrategyRetryCountDefaultValue = 5;
        private const int SqlAzureExecutionStrategyMaxRetryDelaySecondsDefaultValue = 30;
        // ReSharper restore InconsistentNaming

        private string _schemaStorageConnectionString;

        /// <summary>
        /// Passes the IConfiguration to the base constructor and keeps the root reference for the
        /// delegating properties. No null check is made, so a null cloudConfiguration only shows up
        /// as a NullReferenceException when ValnevikIdentityProviderUrl is read.
        /// </summary>
        public AppServiceCollaborationServicesConfiguration(ICloudConfiguration cloudConfiguration, Microsoft.Extensions.Configuration.IConfiguration configuration)
            : base(configuration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        /// <summary>
        /// The private setter means only the constructor assigns this, so the root reference stays
        /// fixed for the object's lifetime.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; private set; }

        public string CollaborationDatabaseConnectionString
        {
            get
            {
                // Every read throws NotImplementedException, including reads through the
                // interface, so no caller in an App Service host can use this property.
                throw new NotImplementedException("collaborationDatabaseConnectionString is not configured on App Service; CFSTS uses Collab API.");
            }
        }

        public string MigrationLogDatabaseConnectionString
        {
            // This is the single-argument lookup: no converter and no in-class fallback, so a
            // missing key yields whatever the base class returns. The other one-argument string
            // properties in this class behave the same way, and none of them is trimmed.
            get { return this.GetSettingValueOrDefault("migrationLogDatabaseConnectionString"); }
        }

        public string ValnevikIdentityProviderUrl
        {
            // Delegate to the root CloudConfiguration.
            get { return this.CloudConfiguration.ValnevikIdentityProviderUrl; }
        }

        public string CompanyFileConnectionStringFormat
        {
            get { return this.GetSettingValueOrDefault("companyFileConnectionStringFormat"); }
        }

        public string SchemaStorageConnectionString
        {
            // A non-null assigned value wins over configuration, and assigning null brings back
            // the configured value. For example, after WithKeyVaultSecrets stores a secret here,
            // reads return that secret even if schemaStorageConnectionString is also set.
            get { return _schemaStorageConnectionString ?? this.GetSettingValueOrDefault("schemaStorageConnectionString"); }
            set { _schemaStorageConnectionString = value; }
        }

        public string SchemaBlobContainerName
        {
            get { return this.GetSettingValueOrDefault("schemaBlobContainerName"); }
        }

        public string SchemaBlobNamePrefix
        {
            get { return this.GetSettingValueOrDefault("schemaBlobNamePrefix"); }
        }

        public string DefaultDataBlobNamePrefix
        {
            get { return this.GetSettingValueOrDefault("defaultDataBlobNamePrefix"); }
        }

        public int DatabaseOpenRetryCount
        {
            get
            {
                // Int32Converter turns the setting text into an int, and the constant is passed as
                // the fallback. How unparsable text is handled is left to the base class.
                return this.GetSettingValueOrDefault(
                    "databaseOpenRetryCount", AppServiceConfigurationBase.Int32Converter, DatabaseOpenRetryCountDefaultValue);
            }
        }

        public int DatabaseOpenRetryIntervalMilliseconds
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "databaseOpenRetryIntervalMilliseconds", AppServiceConfigurationBase.Int32Converter, DatabaseOpenRetryIntervalMillisecondsDefaultValue);
            }
        }

        public int CreateDatabaseRetryCount
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "createDatabaseRetryCount", AppServiceConfigurationBase.Int32Converter, CreateDatabaseRetryCountDefaultValue);
            }
        }

        public int CreateDatabaseRetryIntervalMilliseconds
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "createDatabaseRetryIntervalMilliseconds", AppServiceConfigurationBase.Int32Converter, CreateDatabaseRetryIntervalMillisecondsDefaultValue);
            }
        }

        public int CreateDatabaseTimeoutInSeconds
        {
            get
            {
                // The unit is seconds, unlike the neighbouring millisecond intervals, so the
                // fallback of 300 means five minutes.
                return this.GetSettingValueOrDefault(
                    "createDatabaseTimeoutInSeconds", AppServiceConfigurationBase.Int32Converter, CreateDatabaseTimeoutInSecondsDefaultValue);
            }
        }

        public int ConfirmDatabaseExistsRetryCount
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "confirmDatabaseExistsRetryCount", AppServiceConfigurationBase.Int32Converter, ConfirmDatabaseExistsRetryCountDefaultValue);
            }
        }

        public int ConfirmDatabaseExistsRetryIntervalMilliseconds
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "confirmDatabaseExistsRetryIntervalMilliseconds", AppServiceConfigurationBase.Int32Converter, ConfirmDatabaseExistsRetryIntervalMillisecondsDefaultValue);
            }
        }

        public string PasswordCertificateThumbPrint
        {
            // The key is CollabPasswordCertificateThumbPrint, which differs from the property
            // name. Renaming the property does not change which setting is read.
            get { return this.GetSettingValueOrDefault("CollabPasswordCertificateThumbPrint"); }
        }

        public string AuditConnectionString
        {
            get { return this.GetSettingValueOrDefault("auditConnectionString"); }
        }

        public TimeSpan CleanupWorkerRunTimeOfDayUtc
        {
            get
            {
                // The fallback of 15 hours, read as a time of day, means 15:00 UTC. The text
                // format that TimeSpanConverter accepts is defined in the base class.
                return this.GetSettingValueOrDefault(
                    "CleanupWorkerRunTimeOfDayUtc",
                    TimeSpanConverter,
                    TimeSpan.FromHours(15));
            }
        }

        public TimeSpan CleanupWorkerOperationDataCentreLocationCandidateThreshold
        {
            get
            {
                // This threshold and the three cleanup thresholds below each fall back to one day
                // when unset, and each is read from its own key.
                return this.GetSettingValueOrDefault(
                    "CleanupWorkerOperationDataCentreLocationCandidateThreshold",
                    TimeSpanConverter,
                    TimeSpan.FromDays(1));
            }
        }

        public TimeSpan CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThreshold
        {
            get
            {
                // The key string matches the property name letter for letter, Orhaned included. A
                // setting stored under a differently spelled key is not read here.
                return this.GetSettingValueOrDefault(
                    "CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThreshold",
                    TimeSpanConverter,
                    TimeSpan.FromDays(1));
            }
        }

        public TimeSpan CleanupWorkerLocalStorageCleanupCandidateThreshold
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "CleanupWorkerLocalStorageCleanupCandidateThreshold",
                    TimeSpanConverter,
                    TimeSpan.FromDays(1));
            }
        }

        public TimeSpan CleanupWorkerSyncJobsCleanupCandidateThreshold
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "CleanupWorkerSyncJobsCleanupCandidateThreshold",
                    TimeSpanConverter,
                    TimeSpan.FromDays(1));
            }
        }

        public string QueueNamePrefix
        {
            get { return this.GetSettingValueOrDefault("QueueNamePrefix"); }
        }

        public string OnboardingClientVersion
        {
            // Passes string.Empty as the fallback and then trims the result, so surrounding spaces
            // in a stored value are dropped: '  a;b  ' comes back as 'a;b'. The following string
            // properties that use StringConverter follow the same pattern.
            get { return this.GetSettingValueOrDefault("OnboardingClientVersion", StringConverter, string.Empty).Trim(); }
        }

        public string DataCentreLocations
        {
            get { return this.GetSettingValueOrDefault("DataCentreLocations", StringConverter, string.Empty).Trim(); }
        }

        public string StorageAccountConnectionStrings
        {
            get { return this.GetSettingValueOrDefault("StorageAccountConnectionStrings", StringConverter, string.Empty).Trim(); }
        }

        public string CloudFilePrivateServiceClientThumbprints
        {
            get { return this.GetSettingValueOrDefault("CloudFilePrivateServiceClientThumbprints", StringConverter, string.Empty).Trim(); }
        }

        public string ThrottledUpgradeServiceCertificateThumbprint
        {
            get { return this.GetSettingValueOrDefault("ThrottledUpgradeServiceCertificateThumbprint", StringConverter, string.Empty).Trim(); }
        }

        public string SqlAzureDatabaseEdition
        {
            // When the setting is absent, the edition text falls back to 'web' and is then trimmed
            // like the rest.
            get { return this.GetSettingValueOrDefault("SqlAzureDatabaseEdition", StringConverter, "web").Trim(); }
        }

        public string ReadOnlySqlUserName
        {
            // The empty literal fallback here, and in the credential and thumbprint properties
            // below, behaves the same as the string.Empty used above.
            get { return this.GetSettingValueOrDefault("ReadOnlySqlUserName", StringConverter, "").Trim(); }
        }

        public string ReadOnlySqlUserPassword
        {
            get { return this.GetSettingValueOrDefault("ReadOnlySqlUserPassword", StringConverter, "").Trim(); }
        }

        public string ElasticDatabaseJobUserName
        {
            get { return this.GetSettingValueOrDefault("ElasticDatabaseJobUserName", StringConverter, "").Trim(); }
        }

        public string ElasticDatabaseJobPassword
        {
            get { return this.GetSettingValueOrDefault("ElasticDatabaseJobPassword", StringConverter, "").Trim(); }
        }

        public string MutalSslSecuredServiceClientThumbprints
        {
            get { return this.GetSettingValueOrDefault("MutalSslSecuredServiceClientThumbprints", StringConverter, "").Trim(); }
        }

        public string MutalSslSecuredServiceIssuerThumbprints
        {
            get { return this.GetSettingValueOrDefault("MutalSslSecuredServiceIssuerThumbprints", StringConverter, "").Trim(); }
        }

        public int SqlAzureInitialMaxDatabaseSizeInGb
        {
            // Falls back to 5 GB as the initial maximum database size.
            get { return this.GetSettingValueOrDefault("SqlAzureInitialMaxDatabaseSizeInGb", Int32Converter, 5); }
        }

        public int CreatePoolMaxDatabasesPerPool
        {
            // Falls back to 385. This limit, CreateServerMaxDatabases (400),
            // MaxDatabasesPerSqlInstance (150) and MinDatabasesAvailableThreshold (10) are each
            // read independently, and none is checked against another in this class.
            get { return this.GetSettingValueOrDefault("CreatePoolMaxDatabasesPerPool", Int32Converter, 385); }
        }

        public bool LocalCreateInPoolOverride
        {
            get { return this.GetSettingValueOrDefault("LocalCreateInPoolOverride", BoolConverter, false); }
        }

        public string CreateServerInstanceVersion
        {
            // Falls back to the text 'V2', trimmed like the other string settings.
            get { return this.GetSettingValueOrDefault("CreateServerInstanceVersion", StringConverter, "V2").Trim(); }
        }

        public string CreateServerInstanceResourceGroup
        {
            get { return this.GetSettingValueOrDefault("CreateServerInstanceResourceGroup", StringConverter, "").Trim(); }
        }

        public string CreateServerInstanceQueueName
        {
            // The fallback comes from a constant on CollaborationServicesConfiguration, so
            // changing that constant also changes the default here.
            get { return this.GetSettingValueOrDefault("CreateServerInstanceQueueName", StringConverter, CollaborationServicesConfiguration.DefaultCreateServerInstanceQueueName).Trim(); }
        }

        public string AccessGrantRoleMapping
        {
            get { return this.GetSettingValueOrDefault("AccessGrantRoleMapping"); }
        }

        public string SMEPLedgerListenerConfig
        {
            get { return this.GetSettingValueOrDefault("SMEPLedgerListenerConfig"); }
        }

        public string AllowedToEnqueueForSMEPLedgerDeletionWorkerFromService
        {
            get { return this.GetSettingValueOrDefault("AllowedToEnqueueForSMEPLedgerDeletionWorkerFromService"); }
        }

        public string AllowPubSub
        {
            // Returned as raw text rather than passed through BoolConverter, so any caller must
            // interpret the value itself.
            get { return this.GetSettingValueOrDefault("AllowPubSub"); }
        }

        public string PubSubClientVersion
        {
            get { return this.GetSettingValueOrDefault("PubSubClientVersion"); }
        }

        public string ProductElasticPoolInfoMap
        {
            get { return this.GetSettingValueOrDefault("ProductElasticPoolInfoMap"); }
        }

        public bool ContinueReplenishAfterTotalBackfill
        {
            get { return this.GetSettingValueOrDefault("ContinueReplenishAfterTotalBackfill", BoolConverter, false); }
        }

        public int CreateServerMaxDatabases
        {
            get { return this.GetSettingValueOrDefault("CreateServerMaxDatabases", Int32Converter, 400); }
        }

        public int MaxDatabasesPerSqlInstance
        {
            get { return this.GetSettingValueOrDefault("MaxDatabasesPerSqlInstance", Int32Converter, 150); }
        }

        public int MinDatabasesAvailableThreshold
        {
            get { return this.GetSettingValueOrDefault("MinDatabasesAvailableThreshold", Int32Converter, 10); }
        }

        public string AzureDacService
        {
            get { return this.GetSettingValueOrDefault("azureDacService"); }
        }

        public int AzureDacServiceStatusPollingTimeoutMinutes
        {
            // 24 * 60 gives a fallback of 1440 minutes. The polling interval below is in
            // milliseconds, where 3000 means three seconds.
            get { return this.GetSettingValueOrDefault("azureDacServiceStatusPollingTimeoutMinutes", Int32Converter, 24 * 60 /* 24 hours */); }
        }

        public int AzureDacServiceStatusPollingIntervalMilliseconds
        {
            get { return this.GetSettingValueOrDefault("azureDacServiceStatusPollingIntervalMilliseconds", Int32Converter, 3000); }
        }

        public TimeSpan SyncClientPollingInterval
        {
            get
            {
                // Falls back to 5000 ms, which is five seconds between polls. The timeout
                // threshold below falls back to one hour.
                return this.GetSettingValueOrDefault(
                    "SyncClientPollingInterval", TimeSpanConverter, TimeSpan.FromMilliseconds(5000));
            }
        }

        public TimeSpan SyncClientPollingTimeoutThreshold
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "SyncClientPollingTimeoutThreshold", TimeSpanConverter, TimeSpan.FromHours(1));
            }
        }

        public TimeSpan TableStorageSyncJobLookupThreshold
        {
            get
            {
                // The key starts with a lowercase letter, unlike the neighbouring keys, and falls
                // back to two seconds.
                return this.GetSettingValueOrDefault(
                    "tableStorageSyncJobLookupThreshold",
                    TimeSpanConverter,
                    TimeSpan.FromSeconds(2));
            }
        }

        public bool RestoreInPreferredDataCentre
        {
            get
            {
                // This setting falls back to true, while the other boolean settings in this class
                // fall back to false.
                return this.GetSettingValueOrDefault(
                    "RestoreInPreferredDataCentre",
                    AppServiceConfigurationBase.BoolConverter,
                    true);
            }
        }

        public int OptimisticConcurrencyRetryCount
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "OptimisticConcurrencyRetryCount", AppServiceConfigurationBase.Int32Converter, OptimisticConcurrencyRetryCountDefaultValue);
            }
        }

        public int OptimisticConcurrencyMaxRetryDelayMilliseconds
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "OptimisticConcurrencyMaxRetryDelayMilliseconds", AppServiceConfigurationBase.Int32Converter, OptimisticConcurrencyMaxRetryDelayMillisecondsDefaultValue);
            }
        }

        public int SqlAzureExecutionStrategyRetryCount
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "SqlAzureExecutionStrategyRetryCount", AppServiceConfigurationBase.Int32Converter, SqlAzureExecutionStrategyRetryCountDefaultValue);
            }
        }

        public int SqlAzureExecutionStrategyMaxRetryDelaySeconds
        {
            get
            {
                return this.GetSettingValueOrDefault(
                    "SqlAzureExecutionStrategyMaxRetryDelaySeconds", AppServiceConfigurationBase.Int32Converter, SqlAzureExecutionStrategyMaxRetryDelaySecondsDefaultValue);
            }
        }

        public string MigrationStrategyInfos
        {
            get { return this.GetSettingValueOrDefault("MigrationStrategyInfos"); }
        }

        public TimeSpan SMEPLedgerWorkerQueueTimeout
        {
            // Falls back to two hours.
            get { return this.GetSettingValueOrDefault("SMEPLedgerWorkerQueueTimeout", TimeSpanConverter, TimeSpan.FromHours(2)); }
        }

        public int MigrationAvailableDatabasesMaximum
        {
            // Falls back to 5000 when the setting is missing.
            get { return this.GetSettingValueOrDefault("MigrationAvailableDatabasesMaximum", Int32Converter, 5000); }
        }

        public bool EnableLoggingToLogCentral
        {
            // This flag reads the EnableLoggingToLogCentral key. LogCentralLoggingEnabled further
            // down reads a different key, so the two flags are set independently and both fall
            // back to false.
            get { return this.GetSettingValueOrDefault("EnableLoggingToLogCentral", BoolConverter, false); }
        }

        public string LogCentralApiUrl
        {
            get { return this.GetSettingValueOrDefault("LogCentralApiUrl"); }
        }

        public string LogCentralApiKey
        {
            get { return this.GetSettingValueOrDefault("LogCentralApiKey"); }
        }

        public string LogCentralQueueName
        {
            get { return this.GetSettingValueOrDefault("LogCentralQueueName"); }
        }

        public string SerilogLogLevel
        {
            get { return this.GetSettingValueOrDefault("SerilogLogLevel"); }
        }

        public string LogCentralLogLevel
        {
            get { return this.GetSettingValueOrDefault("LogCentralLogLevel"); }
        }

        public string LogCentralEnvironmentName
        {
            get { return this.GetSettingValueOrDefault("LogCentralEnvironmentName"); }
        }

        public int LogCentralLogFileSizeInMB
        {
            // Falls back to 1024 MB per log file, and the next property falls back to 10 files.
            get { return this.GetSettingValueOrDefault("LogCentralLogFileSizeInMB", Int32Converter, 1024); }
        }

        public int LogCentralNumberOfLogFiles
        {
            get { return this.GetSettingValueOrDefault("LogCentralNumberOfLogFiles", Int32Converter, 10); }
        }

        public bool LogCentralLoggingEnabled
        {
            get { return this.GetSettingValueOrDefault("LogCentralLoggingEnabled", BoolConverter, false); }
        }

        public string AdditionalDatabaseSchemaTypeCodes
        {
            get { return this.GetSettingValueOrDefault("AdditionalDatabaseSchemaTypeCodes"); }
        }

        public string SMEPRepairServerConnectionString
        {
            get { return this.GetSettingValueOrDefault("SMEPRepairServerConnectionString"); }
        }

        public string SMEPRepairServerElasticPool
        {
            get { return this.GetSettingValueOrDefault("SMEPRepairServerElasticPool"); }
        }

        public string DefaultARLUIAccessFlags
        {
            get { return this.GetSettingValueOrDefault("DefaultARLUIAccessFlags"); }
        }

    }
}
