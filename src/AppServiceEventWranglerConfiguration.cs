/*
 * Reads the Event Wrangler storage connection string, queue name and queue-creation timeout from
 * host configuration through the base class helpers.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal sealed class AppServiceEventWranglerConfiguration : AppServiceConfigurationBase, IEventWranglerConfiguration
    {
        public AppServiceEventWranglerConfiguration(
            ICloudConfiguration cloudConfiguration,
            Microsoft.Extensions.Configuration.IConfiguration configuration)
            : base(configuration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }

        public string StorageAccountConnectionString =>
            this.GetSettingValueOrDefault("EventWranglerStorageAccountConnectionString", null);

        public string QueueName => this.GetSettingValueOrDefault("EventWranglerQueueName", null);

        /// <summary>
        /// The key has no EventWrangler prefix, and its default comes from
        /// EventWranglerConfiguration.QueueCreateMaxTimeoutMillisecondsDefault, not from a local
        /// constant.
        /// </summary>
        public int QueueCreateMaxTimeoutMilliseconds => this.GetSettingValueOrDefault(
            "QueueCreateMaxTimeoutMilliseconds",
            Int32Converter,
            EventWranglerConfiguration.QueueCreateMaxTimeoutMillisecondsDefault);
    }
}
