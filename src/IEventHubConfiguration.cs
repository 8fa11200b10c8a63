/*
 * Exposes event hub settings returned by ICloudConfiguration.EventHubConfiguration, linking back
 * through the inherited CloudConfiguration.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
  public interface IEventHubConfiguration : ICloudConfigurationElement
  {
    bool Enabled { get; }

    int MaxBatchSize { get; }

    int MinBatchSize { get; }

    string ConnectionString { get; }
  }
}
