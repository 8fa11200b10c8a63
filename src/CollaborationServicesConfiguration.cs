/*
 * Exposes the attributes of one configuration element as typed, read-only properties. Each getter
 * reads the value the configuration system parsed from the element and casts it to the property's
 * declared type. Each attribute name is held in an internal constant that is used twice: once in
 * the ConfigurationProperty attribute and once as the indexer key. This keeps the declaration and
 * the lookup in step. Defaults and required flags are declared on the attributes and applied by
 * the configuration system, not in the getters. The one property that is not an attribute,
 * ValnevikIdentityProviderUrl, is forwarded to the separately assigned CloudConfiguration object.
 */
using System;
using System.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
	/// <summary>
	/// Deriving from ConfigurationElement is what makes base[name] work. The configuration system
	/// reads the mapped element's XML attributes, converts each one to the declared property type
	/// and stores it under the attribute name. None of the attribute-backed properties has a
	/// setter, so their values come only from the loaded configuration.
	/// </summary>
	public class CollaborationServicesConfiguration : ConfigurationElement, ICollaborationServicesConfiguration, ICloudConfigurationElement
	{
		/// <summary>
		/// This must be const rather than static readonly because it is passed as DefaultValue to
		/// an attribute, and attribute arguments must be compile-time constants. It is the value
		/// CreateServerInstanceQueueName returns when that attribute is absent.
		/// </summary>
		internal const string DefaultCreateServerInstanceQueueName = "sql-server-instance-provisioning-queue";

		/// <summary>
		/// These strings are the literal XML attribute names. Attribute matching in configuration
		/// files is case-sensitive, so the mix of camelCase and PascalCase here must be reproduced
		/// exactly. Changing a constant's value changes the attribute name every configuration file
		/// must use.
		/// </summary>
		internal const string CollaborationDatabaseConnectionStringPropertyName = "collaborationDatabaseConnectionString";
		internal const string MigrationLogDatabaseConnectionStringPropertyName = "migrationLogDatabaseConnectionString";
		internal const string CompanyFileConnectionStringFormatPropertyName = "companyFileConnectionStringFormat";
		internal const string SchemaStorageConnectionStringPropertyName = "schemaStorageConnectionString";
		internal const string SchemaBlobContainerNamePropertyName = "schemaBlobContainerName";
		internal const string SchemaBlobNamePrefixPropertyName = "schemaBlobNamePrefix";
		internal const string DefaultDataNamePrefixPropertyName = "defaultDataBlobNamePrefix";
		internal const string DatabaseOpenRetryCountPropertyName = "databaseOpenRetryCount";
		internal const string DatabaseOpenRetryIntervalMillisecondsPropertyName = "databaseOpenRetryIntervalMilliseconds";
		internal const string CreateDatabaseRetryCountPropertyName = "createDatabaseRetryCount";
		internal const string CreateDatabaseRetryIntervalMillisecondsPropertyName = "createDatabaseRetryIntervalMilliseconds";
		internal const string CreateDatabaseTimeoutInSecondsPropertyName = "createDatabaseTimeoutInSeconds";
		internal const string ConfirmDatabaseExistsRetryCountPropertyName = "confirmDatabaseExistsRetryCount";
		internal const string ConfirmDatabaseExistsRetryIntervalMillisecondsPropertyName = "confirmDatabaseExistsRetryIntervalMilliseconds";
		internal const string CollabPasswordCertificateThumbPrintPropertyName = "CollabPasswordCertificateThumbPrint";
		internal const string AuditConnectionStringPropertyName = "auditConnectionString";

		internal const string CleanupWorkerRunTimeOfDayUtcPropertyName = "CleanupWorkerRunTimeOfDayUtc";
		/// <summary>
		/// The spelling Orhaned is part of the attribute name and must appear exactly like this in
		/// configuration files.
		/// </summary>
		internal const string CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThresholdPropertyName = "CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThreshold";
		internal const string CleanupWorkerLocalStorageCleanupCandidateThresholdPropertyName = "CleanupWorkerLocalStorageCleanupCandidateThreshold";
		internal const string CleanupWorkerSyncJobsCleanupCandidateThresholdPropertyName = "CleanupWorkerSyncJobsCleanupCandidateThreshold";
		internal const string CleanupWorkerOperationDataCentreLocationCandidateThresholdPropertyName = "CleanupWorkerOperationDataCentreLocationCandidateThreshold";

		internal const string MaxDatabasesPerSqlInstancePropertyName = "MaxDatabasesPerSqlInstance";
		internal const string MinDatabasesAvailableThresholdPropertyName = "MinDatabasesAvailableThreshold";
		internal const string AzureDacServicePropertyName = "azureDacService";
		internal const string AzureDacServiceStatusPollingTimeoutMinutesPropertyName = "azureDacServiceStatusPollingTimeoutMinutes";
		internal const string AzureDacServiceStatusPollingIntervalMillisecondsPropertyName = "azureDacServiceStatusPollingIntervalMilliseconds";
		internal const string TableStorageSyncJobLookupThresholdPropertyName = "tableStorageSyncJobLookupThreshold";
		internal const string SyncClientPollingIntervalPropertyName = "SyncClientPollingInterval";
		internal const string SyncClientPollingTimeoutThresholdPropertyName = "SyncClientPollingTimeoutThreshold";
		internal const string QueueNamePrefixPropertyName = "QueueNamePrefix";
		internal const string OnboardingClientVersionPropertyName = "OnboardingClientVersion";
		internal const string DataCentreLocationsPropertyName = "DataCentreLocations";
		internal const string StorageAccountConnectionStringsPropertyName = "StorageAccountConnectionStrings";
		internal const string CloudFilePrivateServiceClientThumbprintsPropertyName = "CloudFilePrivateServiceClientThumbprints";
		internal const string ThrottledUpgradeServiceCertificateThumbprintPropertyName = "ThrottledUpgradeServiceCertificateThumbprint";
		internal const string SqlAzureDatabaseEditionPropertyName = "SqlAzureDatabaseEdition";
		internal const string SqlAzureInitialMaxDatabaseSizeInGbPropertyName = "SqlAzureInitialMaxDatabaseSizeInGb";
		internal const string ReadOnlySqlUserNamePropertyName = "ReadOnlySqlUserName";
		internal const string ReadOnlySqlUserPasswordPropertyName = "ReadOnlySqlUserPassword";
		internal const string ElasticDatabaseJobUserNamePropertyName = "ElasticDatabaseJobUserName";
		internal const string ElasticDatabaseJobPasswordPropertyName = "ElasticDatabaseJobPassword";
		internal const string RestoreInPreferredDataCentrePropertyName = "RestoreInPreferredDataCentre";
		/// <summary>
		/// Mutal, here and in the next constant, is part of the attribute names and must be written
		/// exactly like this in configuration files.
		/// </summary>
		internal const string MutalSslSecuredServiceClientThumbprintsPropertyName = "MutalSslSecuredServiceClientThumbprints";
		internal const string MutalSslSecuredServiceIssuerThumbprintsPropertyName = "MutalSslSecuredServiceIssuerThumbprints";
		internal const string CreatePoolMaxDatabasesPerPoolPropertyName = "CreatePoolMaxDatabasesPerPool";
		internal const string CreateServerInstanceVersionPropertyName = "CreateServerInstanceVersion";
		internal const string CreateServerInstanceQueueNamePropertyName = "CreateServerInstanceQueueName";
		internal const string CreateServerInstanceResourceGroupPropertyName = "CreateServerInstanceResourceGroup";
		internal const string ProductElasticPoolInfoMapPropertyName = "ProductElasticPoolInfoMap";
		internal const string ContinueReplenishAfterTotalBackfillPropertyName = "ContinueReplenishAfterTotalBackfill";
		internal const string CreateServerMaxDatabasesPropertyName = "CreateServerMaxDatabases";
		internal const string OptimisticConcurrencyRetryCountPropertyName = "OptimisticConcurrencyRetryCount";
		internal const string OptimisticConcurrencyMaxRetryDelayMillisecondsPropertyName = "OptimisticConcurrencyMaxRetryDelayMilliseconds";
		internal const string SqlAzureExecutionStrategyRetryCountPropertyName = "SqlAzureExecutionStrategyRetryCount";
		internal const string SqlAzureExecutionStrategyMaxRetryDelaySecondsPropertyName = "SqlAzureExecutionStrategyMaxRetryDelaySeconds";
		internal const string MigrationStrategyInfosPropertyName = "MigrationStrategyInfos";
		internal const string LocalCreateInPoolOverridePropertyName = "LocalCreateInPoolOverride";
		internal const string SMEPLedgerWorkerQueueTimeoutPropertyName = "SMEPLedgerWorkerQueueTimeout";
		internal const string AccessGrantRoleMappingPropertyName = "AccessGrantRoleMapping";
		internal const string SMEPLedgerListenerConfigPropertyName = "SMEPLedgerListenerConfig";
		internal const string AllowedToEnqueueForSMEPLedgerDeletionWorkerFromServicePropertyName = "AllowedToEnqueueForSMEPLedgerDeletionWorkerFromService";
		internal const string AllowPubSubPropertyName = "AllowPubSub";
		internal const string PubSubClientVersionPropertyName = "PubSubClientVersion";
		internal const string EnableLoggingToLogCentralPropertyName = "EnableLoggingToLogCentral";
		internal const string LogCentralApiKeyPropertyName = "LogCentralApiKey";
		internal const string LogCentralApiUrlPropertyName = "LogCentralApiUrl";
		internal const string LogCentralQueueNamePropertyName = "LogCentralQueueName";
		internal const string SerilogLogLevelPropertyName = "SerilogLogLevel";
		internal const string LogCentralLogLevelPropertyName = "LogCentralLogLevel";
		internal const string LogCentralEnvironmentNamePropertyName = "LogCentralEnvironmentName";
		internal const string LogCentralLogFileSizeInMBPropertyName = "LogCentralLogFileSizeInMB";
		internal const string LogCentralNumberOfLogFilesPropertyName = "LogCentralNumberOfLogFiles";
		internal const string LogCentralLoggingEnabledPropertyName = "LogCentralLoggingEnabled";
		internal const string AdditionalDatabaseSchemaTypeCodesPropertyName = "AdditionalDatabaseSchemaTypeCodes";
		/// <summary>
		/// From here the constants end in Name rather than PropertyName. They play the same role:
		/// each is both the attribute name and the indexer key of its property.
		/// </summary>
		internal const string SMEPRepairServerConnectionStringName = "SMEPRepairServerConnectionString";

		internal const string SMEPRepairServerElasticPoolName = "SMEPRepairServerElasticPool";
		internal const string DefaultARLUIAccessFlagsName = "DefaultARLUIAccessFlags";
		internal const string MigrationAvailableDatabasesMaximumName = "MigrationAvailableDatabasesMaximum";

		/// <summary>
		/// Holds one day, that is 24 hours. Because it is static and not readonly, any assignment
		/// to it changes the value seen by every instance and subclass.
		/// </summary>
		protected static TimeSpan CleanupWorkerRunPeriodDefaultValue = TimeSpan.FromDays(1);

		/// <summary>
		/// IsRequired = true makes the configuration system reject the section with a
		/// ConfigurationErrorsException when this attribute is absent. Callers can therefore rely
		/// on it being present once loading succeeds.
		/// </summary>
		[ConfigurationProperty(CollaborationDatabaseConnectionStringPropertyName, IsRequired = true)]
		public string CollaborationDatabaseConnectionString
		{
			get
			{
				// The indexer returns object. The cast to string matches the property's declared
				// type, which is the type the configuration system converted the attribute text
				// into.
				return (string)base[CollaborationDatabaseConnectionStringPropertyName];
			}
		}

		[ConfigurationProperty(MigrationLogDatabaseConnectionStringPropertyName, IsRequired = true)]
		public string MigrationLogDatabaseConnectionString
		{
			get
			{
				return (string)base[MigrationLogDatabaseConnectionStringPropertyName];
			}
		}
		
		/// <summary>
		/// This has no ConfigurationProperty attribute, so it is not read from this element. Its
		/// value is whatever the assigned ICloudConfiguration instance returns at the moment of
		/// reading.
		/// </summary>
		public string ValnevikIdentityProviderUrl 
		{
			get
			{
				return CloudConfiguration.ValnevikIdentityProviderUrl;
			}
		}

		/// <summary>
		/// The getter returns the format text unformatted, so any placeholders in it are filled by
		/// the caller.
		/// </summary>
		[ConfigurationProperty(CompanyFileConnectionStringFormatPropertyName, IsRequired = true)]
		public string CompanyFileConnectionStringFormat
		{
			get
			{
				return (string)base[CompanyFileConnectionStringFormatPropertyName];
			}
		}

		[ConfigurationProperty(SchemaStorageConnectionStringPropertyName, IsRequired = true)]
		public string SchemaStorageConnectionString
		{
			get
			{
				return (string)base[SchemaStorageConnectionStringPropertyName];
			}
		}

		[ConfigurationProperty(SchemaBlobContainerNamePropertyName, IsRequired = true)]
		public string SchemaBlobContainerName
		{
			get
			{
				return (string)base[SchemaBlobContainerNamePropertyName];
			}
		}

		[ConfigurationProperty(SchemaBlobNamePrefixPropertyName, IsRequired = true)]
		public string SchemaBlobNamePrefix
		{
			get
			{
				return (string)base[SchemaBlobNamePrefixPropertyName];
			}
		}

		[ConfigurationProperty(DefaultDataNamePrefixPropertyName, IsRequired = true)]
		public string DefaultDataBlobNamePrefix
		{
			get
			{
				return (string)base[DefaultDataNamePrefixPropertyName];
			}
		}

		/// <summary>
		/// This is optional with a default of 3. When the attribute is absent the indexer yields
		/// the boxed int 3, so the int cast always has a value. With the 100 ms interval below,
		/// three retries amount to 3 × 100 = 300 ms of configured waiting.
		/// </summary>
		[ConfigurationProperty(DatabaseOpenRetryCountPropertyName, IsRequired = false, DefaultValue = 3)]
		public int DatabaseOpenRetryCount
		{
			get
			{
				return (int)base[DatabaseOpenRetryCountPropertyName];
			}
		}

		[ConfigurationProperty(DatabaseOpenRetryIntervalMillisecondsPropertyName, IsRequired = false, DefaultValue = 100)]
		public int DatabaseOpenRetryIntervalMilliseconds
		{
			get
			{
				return (int)base[DatabaseOpenRetryIntervalMillisecondsPropertyName];
			}
		}

		/// <summary>
		/// The defaults of 5 retries at 500 ms each give 5 × 500 = 2,500 ms of configured interval
		/// in total.
		/// </summary>
		[ConfigurationProperty(CreateDatabaseRetryCountPropertyName, IsRequired = false, DefaultValue = 5)]
		public int CreateDatabaseRetryCount
		{
			get
			{
				return (int)base[CreateDatabaseRetryCountPropertyName];
			}
		}

		[ConfigurationProperty(CreateDatabaseRetryIntervalMillisecondsPropertyName, IsRequired = false, DefaultValue = 500)]
		public int CreateDatabaseRetryIntervalMilliseconds
		{
			get
			{
				return (int)base[CreateDatabaseRetryIntervalMillisecondsPropertyName];
			}
		}

		/// <summary>
		/// The default of 300 seconds is five minutes. The unit is carried only by the name; this
		/// getter returns a plain int and does no TimeSpan conversion.
		/// </summary>
		[ConfigurationProperty(CreateDatabaseTimeoutInSecondsPropertyName, IsRequired = false, DefaultValue = 300)]
		public int CreateDatabaseTimeoutInSeconds
		{
			get
			{
				return (int)base[CreateDatabaseTimeoutInSecondsPropertyName];
			}
		}

		/// <summary>
		/// The defaults of 10 attempts at 1000 ms each give 10 seconds of configured interval in
		/// total.
		/// </summary>
		[ConfigurationProperty(ConfirmDatabaseExistsRetryCountPropertyName, IsRequired = false, DefaultValue = 10)]
		public int ConfirmDatabaseExistsRetryCount
		{
			get
			{
				return (int)base[ConfirmDatabaseExistsRetryCountPropertyName];
			}
		}

		[ConfigurationProperty(ConfirmDatabaseExistsRetryIntervalMillisecondsPropertyName, IsRequired = false, DefaultValue = 1000)]
		public int ConfirmDatabaseExistsRetryIntervalMilliseconds
		{
			get
			{
				return (int)base[ConfirmDatabaseExistsRetryIntervalMillisecondsPropertyName];
			}
		}

		/// <summary>
		/// The property is exposed under a different name than its attribute,
		/// CollabPasswordCertificateThumbPrint. Searching configuration files for the property name
		/// will therefore not find the attribute.
		/// </summary>
		[ConfigurationProperty(CollabPasswordCertificateThumbPrintPropertyName, IsRequired = true)]
		public string PasswordCertificateThumbPrint
		{
			get
			{
				return (string)base[CollabPasswordCertificateThumbPrintPropertyName];
			}
		}

		/// <summary>
		/// This is required, so loading fails with a configuration error when the attribute is
		/// absent.
		/// </summary>
		[ConfigurationProperty(AuditConnectionStringPropertyName, IsRequired = true)]
		public string AuditConnectionString
		{
			get
			{
				return (string)base[AuditConnectionStringPropertyName];
			}
		}

		[ConfigurationProperty(CleanupWorkerRunTimeOfDayUtcPropertyName, IsRequired = false)]
		public TimeSpan CleanupWorkerRunTimeOfDayUtc
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		[ConfigurationProperty(CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThresholdPropertyName, IsRequired = false)]
		public TimeSpan CleanupWorkerOrhanedTableAndBlobStorageEntriesCandidateThreshold
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		[ConfigurationProperty(CleanupWorkerLocalStorageCleanupCandidateThresholdPropertyName, IsRequired = false)]
		public TimeSpan CleanupWorkerLocalStorageCleanupCandidateThreshold
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		[ConfigurationProperty(CleanupWorkerSyncJobsCleanupCandidateThresholdPropertyName, IsRequired = false)]
		public TimeSpan CleanupWorkerSyncJobsCleanupCandidateThreshold
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		[ConfigurationProperty(CleanupWorkerOperationDataCentreLocationCandidateThresholdPropertyName, IsRequired = false)]
		public TimeSpan CleanupWorkerOperationDataCentreLocationCandidateThreshold
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// The default is 150. It is independent of CreateServerMaxDatabases (400) and
		/// CreatePoolMaxDatabasesPerPool (385); nothing in this class ties the three together, so
		/// changing one does not adjust the others.
		/// </summary>
		[ConfigurationProperty(MaxDatabasesPerSqlInstancePropertyName, IsRequired = false, DefaultValue = 150)]
		public int MaxDatabasesPerSqlInstance
		{
			get
			{
				return (int)base[MaxDatabasesPerSqlInstancePropertyName];
			}
		}

		/// <summary>
		/// The default is 10, returned as a plain int with no range check, so zero or negative
		/// values in configuration pass through unchanged.
		/// </summary>
		[ConfigurationProperty(MinDatabasesAvailableThresholdPropertyName, IsRequired = false, DefaultValue = 10)]
		public int MinDatabasesAvailableThreshold
		{
			get
			{
				return (int)base[MinDatabasesAvailableThresholdPropertyName];
			}
		}

		/// <summary>
		/// This is required and returned as raw text with no validation.
		/// </summary>
		[ConfigurationProperty(AzureDacServicePropertyName, IsRequired = true)]
		public string AzureDacService
		{
			get
			{
				return (string)base[AzureDacServicePropertyName];
			}
		}

		/// <summary>
		/// The default of 1440 minutes is 24 hours. With the default 3000 ms polling interval
		/// below, that allows up to 1440 × 60 / 3 = 28,800 status checks before the timeout,
		/// counting only the waits between checks.
		/// </summary>
		[ConfigurationProperty(AzureDacServiceStatusPollingTimeoutMinutesPropertyName, IsRequired = false, DefaultValue = 1440)]
		public int AzureDacServiceStatusPollingTimeoutMinutes
		{
			get
			{
				return (int)base[AzureDacServiceStatusPollingTimeoutMinutesPropertyName];
			}
		}

		[ConfigurationProperty(AzureDacServiceStatusPollingIntervalMillisecondsPropertyName, IsRequired = false, DefaultValue = 3000)]
		public int AzureDacServiceStatusPollingIntervalMilliseconds
		{
			get
			{
				return (int)base[AzureDacServiceStatusPollingIntervalMillisecondsPropertyName];
			}
		}
		
		/// <summary>
		/// TimeSpan attributes are converted from their text form by the configuration system. For
		/// example, "00:00:30" becomes 30 seconds. The getter only unboxes the converted value.
		/// </summary>
		[ConfigurationProperty(SyncClientPollingIntervalPropertyName, IsRequired = false)]
		public TimeSpan SyncClientPollingInterval
		{
			get
			{
				return (TimeSpan)base[SyncClientPollingIntervalPropertyName];
			}
		}

		[ConfigurationProperty(SyncClientPollingTimeoutThresholdPropertyName, IsRequired = false)]
		public TimeSpan SyncClientPollingTimeoutThreshold
		{
			get
			{
				return (TimeSpan)base[SyncClientPollingTimeoutThresholdPropertyName];
			}
		}

		/// <summary>
		/// This TimeSpan attribute is required and declares no default.
		/// </summary>
		[ConfigurationProperty(TableStorageSyncJobLookupThresholdPropertyName, IsRequired = true)]
		public TimeSpan TableStorageSyncJobLookupThreshold
		{
			get
			{
				return (TimeSpan)base[TableStorageSyncJobLookupThresholdPropertyName];
			}
		}

		/// <summary>
		/// This is required and returned as given. Any joining with other text to build queue names
		/// happens in callers, not here.
		/// </summary>
		[ConfigurationProperty(QueueNamePrefixPropertyName, IsRequired = true)]
		public string QueueNamePrefix
		{
			get
			{
				return (string)base[QueueNamePrefixPropertyName];
			}
		}

		/// <summary>
		/// The empty-string default means an absent attribute reads as "", not null. Callers can
		/// test its length without a null check.
		/// </summary>
		[ConfigurationProperty(OnboardingClientVersionPropertyName, IsRequired = false, DefaultValue = "")]
		public string OnboardingClientVersion
		{
			get
			{
				return (string)base[OnboardingClientVersionPropertyName];
			}
		}

		/// <summary>
		/// The plural name notwithstanding, this is a single string. This class does not split it
		/// into individual locations.
		/// </summary>
		[ConfigurationProperty(DataCentreLocationsPropertyName, IsRequired = true, DefaultValue = "")]
		public string DataCentreLocations
		{
			get
			{
				return (string)base[DataCentreLocationsPropertyName];
			}
		}

		/// <summary>
		/// This is returned as one raw string. Any separation into individual connection strings is
		/// left to callers.
		/// </summary>
		[ConfigurationProperty(StorageAccountConnectionStringsPropertyName, IsRequired = true, DefaultValue = "")]
		public string StorageAccountConnectionStrings
		{
			get
			{
				return (string)base[StorageAccountConnectionStringsPropertyName];
			}
		}

		/// <summary>
		/// Several thumbprints may share this one string. This class returns it unsplit, and an
		/// absent attribute reads as "".
		/// </summary>
		[ConfigurationProperty(CloudFilePrivateServiceClientThumbprintsPropertyName, IsRequired = false, DefaultValue = "")]
		public string CloudFilePrivateServiceClientThumbprints
		{
			get
			{
				return (string)base[CloudFilePrivateServiceClientThumbprintsPropertyName];
			}
		}

		[ConfigurationProperty(ThrottledUpgradeServiceCertificateThumbprintPropertyName, IsRequired = false, DefaultValue = "")]
		public string ThrottledUpgradeServiceCertificateThumbprint
		{
			get
			{
				return (string)base[ThrottledUpgradeServiceCertificateThumbprintPropertyName];
			}
		}

		/// <summary>
		/// Like the client thumbprints, this and the next property are single strings defaulting to
		/// "" and are not split here.
		/// </summary>
		[ConfigurationProperty(MutalSslSecuredServiceClientThumbprintsPropertyName, IsRequired = false, DefaultValue = "")]
		public string MutalSslSecuredServiceClientThumbprints
		{
			get
			{
				return (string)base[MutalSslSecuredServiceClientThumbprintsPropertyName];
			}
		}

		[ConfigurationProperty(MutalSslSecuredServiceIssuerThumbprintsPropertyName, IsRequired = false, DefaultValue = "")]
		public string MutalSslSecuredServiceIssuerThumbprints
		{
			get
			{
				return (string)base[MutalSslSecuredServiceIssuerThumbprintsPropertyName];
			}
		}

		/// <summary>
		/// The default edition is the text "web". No validator is declared, so any string in
		/// configuration is passed through unchanged.
		/// </summary>
		[ConfigurationProperty(SqlAzureDatabaseEditionPropertyName, IsRequired = false, DefaultValue = "web")]
		public string SqlAzureDatabaseEdition
		{
			get
			{
				return (string)base[SqlAzureDatabaseEditionPropertyName];
			}
		}

		/// <summary>
		/// This, and the password below, default to "". An empty value is how callers can tell the
		/// attribute was not supplied.
		/// </summary>
		[ConfigurationProperty(ReadOnlySqlUserNamePropertyName, IsRequired = false, DefaultValue = "")]
		public string ReadOnlySqlUserName
		{
			get
			{
				return (string)base[ReadOnlySqlUserNamePropertyName];
			}
		}

		[ConfigurationProperty(ReadOnlySqlUserPasswordPropertyName, IsRequired = false, DefaultValue = "")]
		public string ReadOnlySqlUserPassword
		{
			get
			{
				return (string)base[ReadOnlySqlUserPasswordPropertyName];
			}
		}

		/// <summary>
		/// The job credentials also default to "". An absent attribute reads as empty text rather
		/// than null.
		/// </summary>
		[ConfigurationProperty(ElasticDatabaseJobUserNamePropertyName, IsRequired = false, DefaultValue = "")]
		public string ElasticDatabaseJobUserName
		{
			get
			{
				return (string)base[ElasticDatabaseJobUserNamePropertyName];
			}
		}

		[ConfigurationProperty(ElasticDatabaseJobPasswordPropertyName, IsRequired = false, DefaultValue = "")]
		public string ElasticDatabaseJobPassword
		{
			get
			{
				return (string)base[ElasticDatabaseJobPasswordPropertyName];
			}
		}

		/// <summary>
		/// The default is 5. The gigabyte unit is carried only by the name.
		/// </summary>
		[ConfigurationProperty(SqlAzureInitialMaxDatabaseSizeInGbPropertyName, IsRequired = false, DefaultValue = 5)]
		public int SqlAzureInitialMaxDatabaseSizeInGb
		{
			get
			{
				return (int)base[SqlAzureInitialMaxDatabaseSizeInGbPropertyName];
			}
		}

		/// <summary>
		/// This is a real bool defaulting to true. The attribute text must be something bool
		/// conversion accepts, such as "true" or "false".
		/// </summary>
		[ConfigurationProperty(RestoreInPreferredDataCentrePropertyName, IsRequired = false, DefaultValue = true)]
		public bool RestoreInPreferredDataCentre
		{
			get
			{
				return (bool)base[RestoreInPreferredDataCentrePropertyName];
			}
		}

		/// <summary>
		/// The default is 385. It is a separate setting from MaxDatabasesPerSqlInstance and
		/// CreateServerMaxDatabases.
		/// </summary>
		[ConfigurationProperty(CreatePoolMaxDatabasesPerPoolPropertyName, IsRequired = true, DefaultValue = 385)]
		public int CreatePoolMaxDatabasesPerPool
		{
			get
			{
				return (int)base[CreatePoolMaxDatabasesPerPoolPropertyName];
			}
		}

		/// <summary>
		/// The default is the text "V2". It is a string, so callers compare it as text.
		/// </summary>
		[ConfigurationProperty(CreateServerInstanceVersionPropertyName, IsRequired = false, DefaultValue = "V2")]
		public string CreateServerInstanceVersion
		{
			get
			{
				return (string)base[CreateServerInstanceVersionPropertyName];
			}
		}

        /// <summary>
        /// DefaultValue refers to the constant declared at the top of the class, so the default
        /// queue name is defined in one place.
        /// </summary>
        [ConfigurationProperty(CreateServerInstanceQueueNamePropertyName, IsRequired = false, DefaultValue = DefaultCreateServerInstanceQueueName)]
        public string CreateServerInstanceQueueName
        {
            get
            {
                return (string)base[CreateServerInstanceQueueNamePropertyName];
            }
        }

        /// <summary>
        /// The mapping is held as one string defaulting to "". This class does no parsing of its
        /// structure.
        /// </summary>
        [ConfigurationProperty(AccessGrantRoleMappingPropertyName, IsRequired = false, DefaultValue = "")]
		public string AccessGrantRoleMapping
		{
			get
			{
				return (string)base[AccessGrantRoleMappingPropertyName];
			}
		}

		/// <summary>
		/// This is raw text defaulting to "". Any structure inside it is not interpreted here.
		/// </summary>
		[ConfigurationProperty(SMEPLedgerListenerConfigPropertyName, IsRequired = false, DefaultValue = "")]
		public string SMEPLedgerListenerConfig
		{
			get
			{
				return (string)base[SMEPLedgerListenerConfigPropertyName];
			}
		}

		/// <summary>
		/// This is a string, not a bool; its default is the text "false". Callers must interpret
		/// the text themselves, so a check for non-empty would count "false" as set.
		/// </summary>
		[ConfigurationProperty(AllowedToEnqueueForSMEPLedgerDeletionWorkerFromServicePropertyName, IsRequired = false, DefaultValue = "false")]
		public string AllowedToEnqueueForSMEPLedgerDeletionWorkerFromService
		{
			get
			{
				return (string)base[AllowedToEnqueueForSMEPLedgerDeletionWorkerFromServicePropertyName];
			}
		}

		/// <summary>
		/// As with the property above, this is a string whose default is the text "false", not a
		/// bool.
		/// </summary>
		[ConfigurationProperty(AllowPubSubPropertyName, IsRequired = false, DefaultValue = "false")]
		public string AllowPubSub
		{
			get
			{
				return (string)base[AllowPubSubPropertyName];
			}
		}

		/// <summary>
		/// This defaults to "", so an absent attribute reads as empty text.
		/// </summary>
		[ConfigurationProperty(PubSubClientVersionPropertyName, IsRequired = false, DefaultValue = "")]
		public string PubSubClientVersion
		{
			get
			{
				return (string)base[PubSubClientVersionPropertyName];
			}
		}
		
		/// <summary>
		/// The map is one raw string defaulting to "". Parsing it into entries is not done in this
		/// class.
		/// </summary>
		[ConfigurationProperty(ProductElasticPoolInfoMapPropertyName, IsRequired = false, DefaultValue = "")]
		public string ProductElasticPoolInfoMap
		{
			get
			{
				return (string)base[ProductElasticPoolInfoMapPropertyName];
			}
		}

		/// <summary>
		/// Unlike AllowPubSub, this is a real bool, converted from the attribute text and
		/// defaulting to false.
		/// </summary>
		[ConfigurationProperty(ContinueReplenishAfterTotalBackfillPropertyName, IsRequired = false, DefaultValue = false)]
		public bool ContinueReplenishAfterTotalBackfill
		{
			get
			{
				return (bool)base[ContinueReplenishAfterTotalBackfillPropertyName];
			}
		}

		/// <summary>
		/// This defaults to "" when the attribute is absent.
		/// </summary>
		[ConfigurationProperty(CreateServerInstanceResourceGroupPropertyName, IsRequired = false, DefaultValue = "")]
		public string CreateServerInstanceResourceGroup
		{
			get
			{
				return (string)base[CreateServerInstanceResourceGroupPropertyName];
			}
		}

		/// <summary>
		/// The default is 400, the highest of the three database-count limits in this class.
		/// </summary>
		[ConfigurationProperty(CreateServerMaxDatabasesPropertyName, IsRequired = false, DefaultValue = 400)]
		public int CreateServerMaxDatabases
		{
			get
			{
				return (int)base[CreateServerMaxDatabasesPropertyName];
			}
		}

		/// <summary>
		/// With the defaults, 45 retries with a maximum delay of 5 ms each bound the configured
		/// waiting to 45 × 5 = 225 ms.
		/// </summary>
		[ConfigurationProperty(OptimisticConcurrencyRetryCountPropertyName, IsRequired = false, DefaultValue = 45)]
		public int OptimisticConcurrencyRetryCount
		{
			get
			{
				return (int)base[OptimisticConcurrencyRetryCountPropertyName];
			}
		}

		[ConfigurationProperty(OptimisticConcurrencyMaxRetryDelayMillisecondsPropertyName, IsRequired = false, DefaultValue = 5)]
		public int OptimisticConcurrencyMaxRetryDelayMilliseconds
		{
			get
			{
				return (int)base[OptimisticConcurrencyMaxRetryDelayMillisecondsPropertyName];
			}
		}

		/// <summary>
		/// With the defaults, 5 retries with a maximum delay of 30 seconds each bound the
		/// configured waiting to 5 × 30 = 150 seconds.
		/// </summary>
		[ConfigurationProperty(SqlAzureExecutionStrategyRetryCountPropertyName, IsRequired = false, DefaultValue = 5)]
		public int SqlAzureExecutionStrategyRetryCount
		{
			get
			{
				return (int)base[SqlAzureExecutionStrategyRetryCountPropertyName];
			}
		}

		[ConfigurationProperty(SqlAzureExecutionStrategyMaxRetryDelaySecondsPropertyName, IsRequired = false, DefaultValue = 30)]
		public int SqlAzureExecutionStrategyMaxRetryDelaySeconds
		{
			get
			{
				return (int)base[SqlAzureExecutionStrategyMaxRetryDelaySecondsPropertyName];
			}
		}

		/// <summary>
		/// This is returned as raw text; this class does not parse it.
		/// </summary>
		[ConfigurationProperty(MigrationStrategyInfosPropertyName, IsRequired = true, DefaultValue = "")]
		public string MigrationStrategyInfos
		{
			get
			{
				return (string)base[MigrationStrategyInfosPropertyName];
			}
		}

		/// <summary>
		/// This is a real bool defaulting to false.
		/// </summary>
		[ConfigurationProperty(LocalCreateInPoolOverridePropertyName, IsRequired = false, DefaultValue = false)]
		public bool LocalCreateInPoolOverride
		{
			get
			{
				return (bool)base[LocalCreateInPoolOverridePropertyName];
			}
		}

		/// <summary>
		/// The default "02:00:00" is text, but the property is a TimeSpan. The configuration system
		/// converts it, so the default reads as two hours.
		/// </summary>
		[ConfigurationProperty(SMEPLedgerWorkerQueueTimeoutPropertyName, IsRequired = true, DefaultValue = "02:00:00")]
		public TimeSpan SMEPLedgerWorkerQueueTimeout
		{
			get
			{
				return (TimeSpan)base[SMEPLedgerWorkerQueueTimeoutPropertyName];
			}
		}

		/// <summary>
		/// This switch and LogCentralLoggingEnabled are separate attributes, both defaulting to
		/// false. This class does not combine or relate them.
		/// </summary>
		[ConfigurationProperty(EnableLoggingToLogCentralPropertyName, IsRequired = false, DefaultValue = false)]
		public bool EnableLoggingToLogCentral
		{
			get
			{
				return (bool)base[EnableLoggingToLogCentralPropertyName];
			}
		}

		/// <summary>
		/// The URL and the key below default to "" and are returned as plain text without
		/// validation.
		/// </summary>
		[ConfigurationProperty(LogCentralApiUrlPropertyName, IsRequired = false, DefaultValue = "")]
		public string LogCentralApiUrl
		{
			get
			{
				return (string)base[LogCentralApiUrlPropertyName];
			}
		}

		[ConfigurationProperty(LogCentralApiKeyPropertyName, IsRequired = false, DefaultValue = "")]
		public string LogCentralApiKey
		{
			get
			{
				return (string)base[LogCentralApiKeyPropertyName];
			}
		}

		/// <summary>
		/// This defaults to "", so an absent attribute reads as empty text.
		/// </summary>
		[ConfigurationProperty(LogCentralQueueNamePropertyName, IsRequired = false, DefaultValue = "")]
		public string LogCentralQueueName
		{
			get
			{
				return (string)base[LogCentralQueueNamePropertyName];
			}
		}

		/// <summary>
		/// The level is a string defaulting to "Information". No validation is declared, so an
		/// unrecognized level name reaches callers as-is.
		/// </summary>
		[ConfigurationProperty(SerilogLogLevelPropertyName, IsRequired = false, DefaultValue = "Information")]
		public string SerilogLogLevel
		{
			get
			{
				return (string)base[SerilogLogLevelPropertyName];
			}
		}
	
		/// <summary>
		/// This is a real bool defaulting to false, independent of EnableLoggingToLogCentral.
		/// </summary>
		[ConfigurationProperty(LogCentralLoggingEnabledPropertyName, IsRequired = false, DefaultValue = false)]
		public bool LogCentralLoggingEnabled
		{
			get
			{
				return (bool)base[LogCentralLoggingEnabledPropertyName];
			}
		}

		/// <summary>
		/// This is a string defaulting to "Information", with no validation declared.
		/// </summary>
		[ConfigurationProperty(LogCentralLogLevelPropertyName, IsRequired = false, DefaultValue = "Information")]
		public string LogCentralLogLevel
		{
			get
			{
				return (string)base[LogCentralLogLevelPropertyName];
			}
		}

		/// <summary>
		/// This defaults to "" when the attribute is absent.
		/// </summary>
		[ConfigurationProperty(LogCentralEnvironmentNamePropertyName, IsRequired = false, DefaultValue = "")]
		public string LogCentralEnvironmentName
		{
			get
			{
				return (string)base[LogCentralEnvironmentNamePropertyName];
			}
		}

		/// <summary>
		/// With the defaults of 1024 MB per file and 10 files, the combined configured log size is
		/// 1024 × 10 = 10,240 MB.
		/// </summary>
		[ConfigurationProperty(LogCentralLogFileSizeInMBPropertyName, IsRequired = false, DefaultValue = 1024)]
		public int LogCentralLogFileSizeInMB
		{
			get
			{
				return (int)base[LogCentralLogFileSizeInMBPropertyName];
			}
		}

		/// <summary>
		/// The default is 10, returned as a plain int with no range check.
		/// </summary>
		[ConfigurationProperty(LogCentralNumberOfLogFilesPropertyName, IsRequired = false, DefaultValue = 10)]
		public int LogCentralNumberOfLogFiles
		{
			get
			{
				return (int)base[LogCentralNumberOfLogFilesPropertyName];
			}
		}

		/// <summary>
		/// This is raw text defaulting to ""; this class does not split it into codes.
		/// </summary>
		[ConfigurationProperty(AdditionalDatabaseSchemaTypeCodesPropertyName, IsRequired = false, DefaultValue = "")]
		public string AdditionalDatabaseSchemaTypeCodes
		{
			get
			{
				return (string)base[AdditionalDatabaseSchemaTypeCodesPropertyName];
			}
		}

		/// <summary>
		/// The default connection string targets the local default SQL Server instance (Data
		/// Source=.) and its master database, using Windows integrated security. It applies only
		/// when the attribute is absent.
		/// </summary>
		[ConfigurationProperty(SMEPRepairServerConnectionStringName, IsRequired = false, DefaultValue = "Data Source=.;Initial Catalog=master;Integrated Security=True;")]
		public string SMEPRepairServerConnectionString
		{
			get
			{
				return (string)base[SMEPRepairServerConnectionStringName];
			}
		}

		/// <summary>
		/// The default is the literal text ElasticPoolName, returned unchanged when the attribute
		/// is absent.
		/// </summary>
		[ConfigurationProperty(SMEPRepairServerElasticPoolName, IsRequired = false, DefaultValue = "ElasticPoolName")]
		public string SMEPRepairServerElasticPool
		{
			get
			{
				return (string)base[SMEPRepairServerElasticPoolName];
			}
		}
		
		/// <summary>
		/// Although the default "3" looks numeric, it is a string. Any conversion to a number or
		/// flags is left to callers.
		/// </summary>
		[ConfigurationProperty(DefaultARLUIAccessFlagsName, IsRequired = false, DefaultValue = "3")]
		public string DefaultARLUIAccessFlags
		{
			get
			{
				return (string)base[DefaultARLUIAccessFlagsName];
			}
		}

		/// <summary>
		/// This is an int defaulting to 5000, converted from the attribute text by the
		/// configuration system.
		/// </summary>
		[ConfigurationProperty(MigrationAvailableDatabasesMaximumName, IsRequired = false, DefaultValue = 5000)]
		public int MigrationAvailableDatabasesMaximum
		{
			get
			{
				return (int)base[MigrationAvailableDatabasesMaximumName];
			}
		}
		/// <summary>
		/// This must be assigned before ValnevikIdentityProviderUrl is read. The getter
		/// dereferences it with no null check.
		/// </summary>
		public ICloudConfiguration CloudConfiguration { get; set; }
	}
}
