using System.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// <para>
    /// Configuration for Data Platform telemetry Kinesis Firehose streaming.
    /// Provides strongly typed properties to enable the feature in an environment and to configure its SDK-level behavior.
    /// </para>
    /// </summary>
    public class DataPlatformTelemetryCloudConfiguration : ConfigurationElement, IDataPlatformTelemetryCloudConfiguration, ICloudConfigurationElement
    {
        /// <summary>
        /// The name of the KeyValue pair (in the app.config/web.config)
        /// used to set a value that indicates whether the Data Platform telemetry feature is enabled.
        /// </summary>
        internal const string IsEnabledPropertyName = "IsEnabled";

        /// <summary>
        /// The max batch size to be consumed by the Data platform telemetry feature.
        /// </summary>
        internal const string MaxBatchSizePropertyName = "MaxBatchSize";

        /// <summary>
        /// The min batch size to be consumed by the Data platform telemetry feature.
        /// </summary>
        internal const string MinBatchSizePropertyName = "MinBatchSize";

        /// <summary>
        /// The max partial failure retries.
        /// </summary>
        internal const string MaxPartialFailureRetriesPropertyName = "MaxPartialFailureRetries";

        /// <summary>
        /// The name of the region
        /// </summary>
        internal const string RegionPropertyName = "Region";

        /// <summary>
        /// The name of the access key
        /// </summary>
        internal const string AwsAccessKeyPropertyName = "AwsAccessKey";

        /// <summary>
        /// The name of the secret key
        /// </summary>
        internal const string AwsSecretKeyPropertyName = "AwsSecretKey";

        /// <summary>
        /// Comma-separated Source:DestKey pairs for per-message-type Firehose overrides.
        /// </summary>
        internal const string StreamMappingsPropertyName = "StreamMappings";

        /// <summary>
        /// Gets a value indicating whether Data Platform telemetry is enabled in the current environment.
        /// </summary>
        [ConfigurationProperty(IsEnabledPropertyName, IsRequired = false, DefaultValue = false)]
        public bool IsEnabled => (bool)this[IsEnabledPropertyName];

        /// <summary>
        /// Gets the max batch size to be consumed by the feature.
        /// It's same as kinesis:MaxBatchSize
        /// </summary>
        [ConfigurationProperty(MaxBatchSizePropertyName, IsRequired = false, DefaultValue = 500)]
        public int MaxBatchSize => (int)this[MaxBatchSizePropertyName];

        /// <summary>
        /// Gets the min batch size to be consumed by the feature.
        /// </summary>
        [ConfigurationProperty(MinBatchSizePropertyName, IsRequired = false, DefaultValue = 1)]
        public int MinBatchSize => (int)this[MinBatchSizePropertyName];

        /// <summary>
        /// The max partial failure retries
        /// </summary>
        [ConfigurationProperty(MaxPartialFailureRetriesPropertyName, IsRequired = false, DefaultValue = 2)]
        public int MaxPartialFailureRetries => (int)this[MaxPartialFailureRetriesPropertyName];

        /// <summary>
        /// Gets the aws region
        /// </summary>
        [ConfigurationProperty(RegionPropertyName, IsRequired = false, DefaultValue = "")]
        public string Region => (string)this[RegionPropertyName];

        /// <summary>
        /// Gets the access key
        /// </summary>
        [ConfigurationProperty(AwsAccessKeyPropertyName, IsRequired = false, DefaultValue = "")]
        public string AwsAccessKey => (string)this[AwsAccessKeyPropertyName];

        /// <summary>
        /// Gets the secret key
        /// </summary>
        [ConfigurationProperty(AwsSecretKeyPropertyName, IsRequired = false, DefaultValue = "")]
        public string AwsSecretKey => (string)this[AwsSecretKeyPropertyName];

        /// <summary>
        /// Comma-separated Source:DestinationKey pairs for per-message-type Firehose overrides.
        /// </summary>
        [ConfigurationProperty(StreamMappingsPropertyName, IsRequired = false, DefaultValue = "")]
        public string StreamMappings => (string)this[StreamMappingsPropertyName];

        /// <summary>
        /// Gets or sets the cloud configuration this element belongs to.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; set; }
    }
}
