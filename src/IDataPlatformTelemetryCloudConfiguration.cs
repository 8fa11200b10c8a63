/*
 * Exposes data platform telemetry settings that ICloudConfiguration returns from
 * DataPlatformTelemetryConfiguration, and links back to that owner through the inherited
 * CloudConfiguration.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
  public interface IDataPlatformTelemetryCloudConfiguration : ICloudConfigurationElement
  {
    bool IsEnabled { get; }
    
    int MaxBatchSize { get; }

    int MinBatchSize { get; }

    int MaxPartialFailureRetries { get; }

    string Region { get; }

    string AwsAccessKey { get; }

    string AwsSecretKey { get; }

    string StreamMappings { get; }
  }
}
