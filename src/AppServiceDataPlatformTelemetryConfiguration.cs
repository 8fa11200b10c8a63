/*
 * Reads the data-platform telemetry settings from host configuration through the base class's
 * GetSettingValueOrDefault. These are the enable flag, batch-size limits, the partial-failure
 * retry count, region, AWS keys and stream mappings. The setting names are exposed as internal
 * constants next to the typed properties.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Has no override setters, so every value, including the AWS secret, comes only from
    /// configuration.
    /// </summary>
    internal sealed class AppServiceDataPlatformTelemetryConfiguration : AppServiceConfigurationBase, IDataPlatformTelemetryCloudConfiguration
    {
        public AppServiceDataPlatformTelemetryConfiguration(
            ICloudConfiguration cloudConfiguration,
            Microsoft.Extensions.Configuration.IConfiguration configuration)
            : base(configuration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }

        /// <summary>
        /// Internal so that other code in the assembly can refer to the same key strings the
        /// properties read.
        /// </summary>
        internal const string IsEnabledSettingName = "DataPlatformTelemetry.IsEnabled";
        internal const string MaxBatchSizeSettingName = "DataPlatformTelemetry.MaxBatchSize"; 
        internal const string MinBatchSizeSettingName = "DataPlatformTelemetry.MinBatchSize";
        internal const string MaxPartialFailureRetriesSettingName = "DataPlatformTelemetry.MaxPartialFailureRetries";
        internal const string RegionSettingName = "DataPlatformTelemetry.Region";
        internal const string AwsAccessKeySettingName = "DataPlatformTelemetry.AwsAccessKey";
        internal const string AwsSecretKeySettingName = "DataPlatformTelemetry.AwsSecretKey";
        internal const string StreamMappingsSettingName = "DataPlatformTelemetry.StreamMappings";

        public bool IsEnabled => this.GetSettingValueOrDefault(
            IsEnabledSettingName,
            BoolConverter,
            false);

        /// <summary>
        /// Default 500; nothing here checks it against MinBatchSize.
        /// </summary>
        public int MaxBatchSize => this.GetSettingValueOrDefault(
            MaxBatchSizeSettingName,
            Int32Converter,
            500);

        /// <summary>
        /// Default 1.
        /// </summary>
        public int MinBatchSize =>
            this.GetSettingValueOrDefault(MinBatchSizeSettingName, Int32Converter, 1);

        /// <summary>
        /// Default of 2 retries.
        /// </summary>
        public int MaxPartialFailureRetries => this.GetSettingValueOrDefault(
            MaxPartialFailureRetriesSettingName,
            Int32Converter,
            2);

        public string Region => this.GetSettingValueOrDefault(RegionSettingName, null);

        public string AwsAccessKey => this.GetSettingValueOrDefault(AwsAccessKeySettingName, null);

        public string AwsSecretKey => this.GetSettingValueOrDefault(AwsSecretKeySettingName, null);

        /// <summary>
        /// Returned as the raw string; any parsing of the mappings happens elsewhere.
        /// </summary>
        public string StreamMappings => this.GetSettingValueOrDefault(StreamMappingsSettingName, null);
    }
}
