using System.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// <para>
    /// Delivers the EventWrangler configuration to be used by EventWranglerProcessor
    /// application in a strongly typed format.
    /// </para>
    /// </summary>
    /// <remarks>
    /// This configuration section MUST be used in entirety by the consuming application as
    /// only one instance of this element SHOULD exist in the applications configuration file.
    /// </remarks>
    public class EventWranglerConfiguration : ConfigurationElement, IEventWranglerConfiguration, ICloudConfigurationElement
    {
        internal const string StorageAccountConnectionStringPropertyName = "EventWranglerStorageAccountConnectionString";

        internal const string QueueNamePropertyName = "EventWranglerQueueName";

        internal const string QueueCreateMaxTimeoutMillisecondsPropertyName = "QueueCreateMaxTimeoutMilliseconds";

        /// <summary>
        /// Default of 10000 ms (10 seconds) for queue creation, used when the attribute is omitted;
        /// it must stay a constant because attribute arguments must be constants.
        /// </summary>
        internal const int QueueCreateMaxTimeoutMillisecondsDefault = 10000;


        /// <summary>
        /// Required; the section fails to load without the storage account connection string.
        /// </summary>
        [ConfigurationProperty(StorageAccountConnectionStringPropertyName, IsRequired = true)]
        public string StorageAccountConnectionString
        {
            get
            {
                return (string)this[StorageAccountConnectionStringPropertyName];
            }
        }

        /// <summary>
        /// Taken exactly as configured; no queue name prefix is added here.
        /// </summary>
        [ConfigurationProperty(QueueNamePropertyName, IsRequired = true)]
        public string QueueName
        {
            get
            {
                return (string)this[QueueNamePropertyName];
            }
        }

        [ConfigurationProperty(QueueCreateMaxTimeoutMillisecondsPropertyName, IsRequired = false, DefaultValue = QueueCreateMaxTimeoutMillisecondsDefault)]
        public int QueueCreateMaxTimeoutMilliseconds
        {
            get
            {
                return (int)this[QueueCreateMaxTimeoutMillisecondsPropertyName];
            }
        }

        /// <summary>
        /// Gets or sets the cloud configuration this element belongs to.
        /// </summary>
        public ICloudConfiguration CloudConfiguration { get; set; }
    }
}
