namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;

    /// <summary>
    /// Definition of a object that exposes configuration settings associated with the
    /// Horizon.Services.
    /// </summary>
    public interface ICollaborationServicesConfiguration : ICloudConfigurationElement
    {
        /// <summary>
        /// Gets the ADO.NET connection string for the collaboration database.
        /// </summary>
        string CollaborationDatabaseConnectionString { get; }

        /// <summary>
        /// Gets the ADO.NET connection string for the migration log database.
        /// </summary>
        string MigrationLogDatabaseConnectionString { get; }

        /// <summary>
        /// Gets the VALNEVIK Identity Provider URL.
        /// </summary>
        string ValnevikIdentityProviderUrl { get; }

        /// <summary>
        /// Gets a format containing the ADO.NET connection string for the company file database. It should
        /// be formatted with three parameters: database name (e.g. D0000001.SYS, users enter D0000001),
        /// logon user identifier and password encoded in base 64 (because SQL only supports ASCII)
        /// username+password (e.g. 'abcxdfx+c64='; SQL-specific character escaping will be performed).
        /// </summary>
        string CompanyFileConnectionStringFormat { get; }

        /// <summary>
        /// Gets the URL to the schema storage account.
        /// </summary>
        string SchemaStorageConnectionString { get; }

        /// <summary>
        /// Gets the blob container name for schema data.
        /// </summary>
        string SchemaBlobContainerName { get; }

        /// <summary>
        /// Gets the file name for schema data.
        /// </summary>
        string SchemaBlobNamePrefix { get; }

        /// <summary>
        /// Gets the prefix of the file name for default data.
        /// </summary>
        string DefaultDataBlobNamePrefix { get; }

        /// <summary>
        /// Gets the database open retry count.
        /// </summary>
        int DatabaseOpenRetryCount { get; }

        /// <summary>
        /// Gets the database open retry interval in milliseconds.
        /// </summary>
        int DatabaseOpenRetryIntervalMilliseconds { get; }

        /// <summary>
        /// Gets the create database retry count.
        /// </summary>
        int CreateDatabaseRetryCount { get; }

        /// <summary>
        /// Gets the create database retry interval in milliseconds.
        /// </summary>
        int CreateDatabaseRetryIntervalMilliseconds { get; }

        /// <summary>
        /// Gets the create database timeout in seconds.
        /// </summary>
        int CreateDatabaseTimeoutInSeconds { get; }

        /// <summary>
        /// Gets the confirm database exists retry count.
        /// </summary>
        int ConfirmDatabaseExistsRetryCount { get; }

        /// <summary>
        /// Gets the confirm database exists retry interval in milliseconds.
        /// </summary>
        int ConfirmDatabaseExistsRetryIntervalMilliseconds { get; }

        /// <summary>
        /// Gets the thumbprint of the certificate used for password encryption.
        /// </summary>
        string PasswordCertificateThumbPrint { get; }

        /// <summary>
        /// Gets the ADO.NET connection string for the audit database.
        /// </summary>
        string AuditConnectionString { get; }

        /// <summary>
        /// Gets the time of day at which the Cleanup Worker should run, in UTC.
        /// </summary>
        TimeSpan CleanupWorkerRunTimeOfDayUtc { get; }

        /// <summary>
        /// Gets time span for orhaned table and blob storage candidate threshold.
        /// </summary>
        TimeSpan CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThreshold { get; }

        /// <summary>
        /// Gets time span for failed create to recover candidate threshold.
        /// </summary>
        TimeSpan CleanupWorkerLocalStorageCleanupCandidateThreshold { get; }

        /// <summary>
        /// Gets time span for failed sync jobs cleanup candidate threshold.
        /// </summary>
        TimeSpan CleanupWorkerSyncJobsCleanupCandidateThreshold { get; }

        /// <summary>
        /// Gets time span for locations from operations cleanup candidate threshold.
        /// </summary>
        TimeSpan CleanupWorkerOperationDataCentreLocationCandidateThreshold { get; }

        /// <summary>
        /// Gets the max SQL Azure databases that can be created on a SQL instance.
        /// </summary>
        int MaxDatabasesPerSqlInstance { get; }

        /// <summary>
        /// Gets the minimum available databases threshold.
        /// </summary>
        int MinDatabasesAvailableThreshold { get; }

        /// <summary>
        /// Gets the Azure DAC Service.
        /// </summary>
        string AzureDacService { get; }

        /// <summary>
        /// Gets the timeout in minutes for an azure dac service operation.
        /// </summary>
        int AzureDacServiceStatusPollingTimeoutMinutes { get; }

        /// <summary>
        /// Gets the polling interval in milliseconds for an azure dac service operation.
        /// </summary>
        int AzureDacServiceStatusPollingIntervalMilliseconds { get; }

        /// <summary>
        /// Gets the interval at which sync jobs in operational state no longer appear in table storage.
        /// </summary>
        TimeSpan TableStorageSyncJobLookupThreshold { get; }

        /// <summary>
        /// Gets the time interval between sync client polls to the cloud service.
        /// </summary>
        TimeSpan SyncClientPollingInterval { get; }

        /// <summary>
        /// Gets the time span for a sync client to notice that it has been telling stories.
        /// </summary>
        TimeSpan SyncClientPollingTimeoutThreshold { get; }

        /// <summary>
        /// Gets the prefix for all queue names.
        /// </summary>
        string QueueNamePrefix { get; }

        /// <summary>
        /// Gets the onboarding client version number.
        /// </summary>
        string OnboardingClientVersion { get; }


        /// <summary>
        /// Gets the comma delimited regions where the collaboration service can provision company files
        /// </summary>
        string DataCentreLocations { get; }

        /// <summary>
        /// Gets the comma delimited regions and connection strings to storage accounts.
        /// </summary>
        string StorageAccountConnectionStrings { get; }

        /// <summary>
        /// Gets the comma delimited thumbprints of client certificates that should be allowed to fetch queue messages without SSL.
        /// </summary>
        string CloudFilePrivateServiceClientThumbprints { get; }

        /// <summary>
        /// Gets the mutually trusted thumbprint
        /// </summary>
        string ThrottledUpgradeServiceCertificateThumbprint { get; }

        /// <summary>
        /// Gets the comma delimited thumbprints of client certificates used to access services secured with
        /// SSL mutual certificate authentication.
        /// </summary>
        string MutalSslSecuredServiceClientThumbprints { get; }

        /// <summary>
        /// Gets the comma delimited thumbprints of issuer certificates used to access services secured with
        /// SSL mutual certificate authentication.
        /// </summary>
        string MutalSslSecuredServiceIssuerThumbprints { get; }

        /// <summary>
        /// Gets the edition of the SQL database.
        /// </summary>
        string SqlAzureDatabaseEdition { get; }

        /// <summary>
        /// Gets the initial maximum file size in Gb of the new SQL database.
        /// </summary>
        int SqlAzureInitialMaxDatabaseSizeInGb { get; }

        /// <summary>
        /// Gets the read-only SQL user name.
        /// </summary>
        string ReadOnlySqlUserName { get; }

        /// <summary>
        /// Gets the read-only SQL user password.
        /// </summary>
        string ReadOnlySqlUserPassword { get; }

        /// <summary>
        /// Gets the elastic database job user name.
        /// </summary>
        string ElasticDatabaseJobUserName { get; }

        /// <summary>
        /// Gets the elastic database job password.
        /// </summary>
        string ElasticDatabaseJobPassword { get; }

        /// <summary>
        /// Gets the whether the restore database operation will restore in the area that is closest to the user.
        /// </summary>
        bool RestoreInPreferredDataCentre { get; }

        /// <summary>
        /// Gets the max number of databases per pool.
        /// </summary>
        int CreatePoolMaxDatabasesPerPool { get; }

        /// <summary>
        /// Gets the version of the Create Server Instance worker to invoke
        /// </summary>
        string CreateServerInstanceVersion { get; }

        /// <summary>
        /// Gets a flag to force User DBs to be created in Elastic pool for the Uncategorized Master DB
        /// </summary>
        bool LocalCreateInPoolOverride { get; }

        /// <summary>
        /// Gets the resource group to host the server instance resources
        /// </summary>
        string CreateServerInstanceResourceGroup { get; }

        /// <summary>
        /// Gets the queue to put messages on to be picked up by the create server instance worker
        /// /// </summary>
        string CreateServerInstanceQueueName { get; }

        /// <summary>
        /// Gets the Access Grant Role mapping for full control privileges
        /// </summary>
        string AccessGrantRoleMapping { get; }

        /// <summary>
        /// Gets the raw SMEP ledger listener configuration string; callers parse it.
        /// </summary>
        string SMEPLedgerListenerConfig { get; }

        /// <summary>
        /// Gets the raw string that governs which services may enqueue for the SMEP ledger deletion
        /// worker.
        /// </summary>
        string AllowedToEnqueueForSMEPLedgerDeletionWorkerFromService { get; }

        /// <summary>
        /// Typed as a string rather than a bool, so callers must interpret the value themselves.
        /// </summary>
        string AllowPubSub { get; }

        /// <summary>
        /// Gets the pub/sub client version, held as a string.
        /// </summary>
        string PubSubClientVersion { get; }

        /// <summary>
        /// Gets the raw product to elastic pool mapping string; callers parse it.
        /// </summary>
        string ProductElasticPoolInfoMap { get; }

        /// <summary>
        /// Gets whether replenishing continues after a total backfill.
        /// </summary>
        bool ContinueReplenishAfterTotalBackfill { get; }

        /// <summary>
        /// Gets the configured max databases to be created on a Horizon Service Instance
        /// </summary>
        int CreateServerMaxDatabases { get; }

        /// <summary>
        /// Gets the OCC retry count for update.
        /// </summary>
        int OptimisticConcurrencyRetryCount { get; }

        /// <summary>
        /// Gets the OCC max retry delay in milliseconds.
        /// </summary>
        int OptimisticConcurrencyMaxRetryDelayMilliseconds { get; }

        /// <summary>
        /// Gets the retry attempt for SQL Azure strategy.
        /// </summary>
        int SqlAzureExecutionStrategyRetryCount { get; }

        /// <summary>
        /// Gets the max retry delay in seconds for SQL Azure strategy.
        /// </summary>
        int SqlAzureExecutionStrategyMaxRetryDelaySeconds { get; }

        /// <summary>
        /// Gets the migration strategy mapping.
        /// </summary>
        string MigrationStrategyInfos { get; }

        /// <summary>
        /// Gets the configuration for exponential backoff on the queues supplied to Microsoft.ServiceBus.Messaging.QueueClient.ReceiveBatch
        /// </summary>
        TimeSpan SMEPLedgerWorkerQueueTimeout { get; }

        /// <summary>
        /// Gets a configuration value determining whether logging to LogCentral is enabled.
        /// </summary>
        bool EnableLoggingToLogCentral { get; }

        /// <summary>
        /// Gets the minimum Serilog logging level. One of 'Verbose', 'Debug', 'Information', 'Warning', 'Error' or 'Fatal'
        /// </summary>
        string SerilogLogLevel { get; }

        /// <summary>
        /// Gets the url of LogCentral's backend api endpoint to send messages to.
        /// </summary>
        string LogCentralApiUrl { get; }

        /// <summary>
        /// Gets the LogCentral api key used when communicating with the LogCentral api backend.
        /// </summary>
        string LogCentralApiKey { get; }

        /// <summary>
        /// Gets the name of the queue to send logs to for LogCentral to pick up and process.
        /// </summary>
        string LogCentralQueueName { get; }

        /// <summary>
        /// Gets the environment name to add to log messages to be sent to logcentral
        /// </summary>
        string LogCentralEnvironmentName { get; }

        /// <summary>
        /// Gets the maximum file size to allow for LogCentral log files.
        /// </summary>
        int LogCentralLogFileSizeInMB { get; }

        /// <summary>
        /// Gets the maximum number of log files to delete once storage is full for LogCentral.
        /// </summary>
        int LogCentralNumberOfLogFiles { get; }

        /// <summary>
        /// Gets the configuration value determining if LogCentral logging is enabled.
        /// </summary>
        bool LogCentralLoggingEnabled { get; }

        /// <summary>
        /// Gets the minimum log level to log at to LogCentral. 'Critical', 'Error', 'Warning', 'Information', 'Debug', 'Trace' or 'None'
        /// </summary>
        string LogCentralLogLevel { get; }

        /// <summary>
        /// Gets the Additional Database Schema Type Codes.
        /// </summary>
        string AdditionalDatabaseSchemaTypeCodes { get; }

        /// <summary>
        /// Gets the Database in which will temporarily house all SMEP repaired ledger entries.
        /// </summary>
        string SMEPRepairServerConnectionString { get; }

        /// <summary>
        /// Gets the Elastic Pool used for temporarily house the repaired ledger entries.
        /// </summary>
        string SMEPRepairServerElasticPool { get; }

        /// <summary>
        /// Gets the default ARLUI Access Flags value for new company files.
        /// </summary>
        string DefaultARLUIAccessFlags { get; }

        /// <summary>
        /// Gets the maximum number of databases to keep available to service
        /// immediate migration requests.
        /// </summary>
        int MigrationAvailableDatabasesMaximum { get; }
    }
}
