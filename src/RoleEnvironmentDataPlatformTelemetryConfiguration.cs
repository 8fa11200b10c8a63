/*
 * Reads the data platform telemetry settings from the role environment's service configuration,
 * with each name prefixed by "DataPlatformTelemetry.". Every getter re-reads its setting through
 * GetSettingValueOrDefault, which turns a missing or blank value into the default written in the
 * call.
 */
using System;
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal class RoleEnvironmentDataPlatformTelemetryConfiguration : RoleEnvironmentConfigurationBase, IDataPlatformTelemetryCloudConfiguration, ICloudConfigurationElement
    {
        internal const string IsEnabledSettingName = "DataPlatformTelemetry.IsEnabled";
        internal const string MaxBatchSizeSettingName = "DataPlatformTelemetry.MaxBatchSize";
        internal const string MinBatchSizeSettingName = "DataPlatformTelemetry.MinBatchSize";
        internal const string MaxPartialFailureRetriesSettingName = "DataPlatformTelemetry.MaxPartialFailureRetries";
        internal const string RegionSettingName = "DataPlatformTelemetry.Region";
        internal const string AwsAccessKeySettingName = "DataPlatformTelemetry.AwsAccessKey";
        internal const string AwsSecretKeySettingName = "DataPlatformTelemetry.AwsSecretKey";
        internal const string StreamMappingsSettingName = "DataPlatformTelemetry.StreamMappings";

        public RoleEnvironmentDataPlatformTelemetryConfiguration(ICloudConfiguration cloudConfiguration)
        {
            CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }

        public Boolean IsEnabled
        {
            // Off unless the setting parses as true. Boolean.Parse accepts "true" or "True" but
            // not "1"; that text throws and is wrapped as a configuration failure.
            get { return this.GetSettingValueOrDefault(IsEnabledSettingName, BoolConverter, false); }
        }

        public Int32 MaxBatchSize
        {
            // The defaults are 500 for the maximum and 1 for the minimum batch size; nothing here
            // checks that the minimum stays below the maximum.
            get { return this.GetSettingValueOrDefault(MaxBatchSizeSettingName, Int32Converter, 500); }
        }

        public Int32 MinBatchSize
        {
            get { return this.GetSettingValueOrDefault(MinBatchSizeSettingName, Int32Converter, 1); }
        }

        public Int32 MaxPartialFailureRetries
        {
            // Two retries by default when the setting is absent.
            get { return this.GetSettingValueOrDefault(MaxPartialFailureRetriesSettingName, Int32Converter, 2); }
        }

        public String Region
        {
            // The string settings use the overload with a null default, so an unset region or key
            // reads as null.
            get { return this.GetSettingValueOrDefault(RegionSettingName); }
        }
        
        public String AwsAccessKey
        {
            get { return this.GetSettingValueOrDefault(AwsAccessKeySettingName); }
        }
        
        public String AwsSecretKey
        {
            get { return this.GetSettingValueOrDefault(AwsSecretKeySettingName); }
        }

        /// <summary>
        /// Returned as the raw setting text; nothing here parses the mappings.
        /// </summary>
        public String StreamMappings { get => GetSettingValueOrDefault(StreamMappingsSettingName); }
    }
}
