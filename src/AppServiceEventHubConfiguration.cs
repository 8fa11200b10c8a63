/*
 * Reads the Event Hub switch, the batch-size bounds and the connection string from host
 * configuration. The connection string can be overridden through a setter that the getter checks
 * before configuration.
 */
namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal sealed class AppServiceEventHubConfiguration : AppServiceConfigurationBase, IEventHubConfiguration
    {
        public AppServiceEventHubConfiguration(ICloudConfiguration cloudConfiguration, Microsoft.Extensions.Configuration.IConfiguration configuration)
            : base(configuration)
        {
            this.CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }

        public bool Enabled => this.GetSettingValueOrDefault("EventHubEnabled", BoolConverter, false);

        /// <summary>
        /// Defaults are 64 for the maximum and 32 for the minimum batch size.
        /// </summary>
        public int MaxBatchSize =>
            this.GetSettingValueOrDefault("EventHubMaxBatchSize", Int32Converter, 64);

        public int MinBatchSize =>
            this.GetSettingValueOrDefault("EventHubMinBatchSize", Int32Converter, 32);

        private string _connectionString;

        public string ConnectionString
        {
            // ?? means a non-null injected value, even an empty one, takes priority over
            // configuration.
            get => this._connectionString ?? this.GetSettingValueOrDefault("EventHubConnectionString", null);
            set => this._connectionString = value;
        }
    }
}
