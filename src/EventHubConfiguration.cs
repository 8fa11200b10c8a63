using System.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Strongly typed Event Hub settings. Every attribute is required, so a config that omits one
    /// fails when the section is read, even when EventHubEnabled is false.
    /// </summary>
    public class EventHubConfiguration
        : ConfigurationElement, IEventHubConfiguration, ICloudConfigurationElement
    {
        /// <summary>
        /// The name of the KeyValue pair (in the app.config/web.config)
        /// used to set a value that indicates whether the event hub feature is enabled.
        /// </summary>
        internal const string EnabledPropertyName = "EventHubEnabled";


        /// <summary>
        /// The max batch size to be consumed by the event hub.
        /// </summary>
        internal const string MaxBatchSizePropertyName = "EventHubMaxBatchSize";

        /// <summary>
        /// The min batch size to be consumed by the event hub.
        /// </summary>
        internal const string MinBatchSizePropertyName = "EventHubMinBatchSize";

        /// <summary>
        /// The connection string used to connect to the Event Hub Namespace containing the Event Hub.
        /// </summary>
        internal const string ConnectionStringPropertyName = "EventHubConnectionString";

        /// <summary>
        /// Gets a value indicating whether the event hub feature is enabled in the current environment.
        /// </summary>
        [ConfigurationProperty(EnabledPropertyName, IsRequired = true)]
        public bool Enabled
        {
            // Parsed by the configuration system as a boolean; a value it cannot convert makes the
            // section fail to load.
            get
            {
                return (bool)this[EnabledPropertyName];
            }
        }

        /// <summary>
        /// Gets the max batch size to be consumed by the feature.
        /// </summary>
        [ConfigurationProperty(MaxBatchSizePropertyName, IsRequired = true)]
        public int MaxBatchSize
        {
            get
            {
                return (int)this[MaxBatchSizePropertyName];
            }
        }

        /// <summary>
        /// Gets the min batch size to be consumed by the feature.
        /// </summary>
        [ConfigurationProperty(MinBatchSizePropertyName, IsRequired = true)]
        public int MinBatchSize
        {
            // Nothing here checks that MinBatchSize is not greater than MaxBatchSize; the consumer
            // gets the values exactly as configured.
            get
            {
                return (int)this[MinBatchSizePropertyName];
            }
        }

        /// <summary>
        /// Gets the configured Event Hub connection string.
        /// </summary>
        [ConfigurationProperty(ConnectionStringPropertyName, IsRequired = true)]
        public string ConnectionString
        {
            // The attribute name matches KeyVaultSecretNames.EventHubConnectionString, so a secret
            // stored under that logical name lines up with this setting.
            get
            {
                return (string)this[ConnectionStringPropertyName];
            }
        }

        /// <summary>
        /// Gets or sets the cloud configuration this element belongs to.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; set; }
    }
}
