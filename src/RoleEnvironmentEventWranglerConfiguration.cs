/*
 * Supplies the event wrangler's storage account, queue name and queue creation timeout from the
 * role environment's service configuration, reading each setting afresh on every access.
 */
using System;
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal class RoleEnvironmentEventWranglerConfiguration : RoleEnvironmentConfigurationBase, IEventWranglerConfiguration, ICloudConfigurationElement
    {
        public RoleEnvironmentEventWranglerConfiguration(ICloudConfiguration cloudConfiguration)
        {
            CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }

        ///<summary>Event Wrangler Storage Account Connection String  </summary>
        public String StorageAccountConnectionString {
            // String settings default to null when they are absent or blank.
            get { return this.GetSettingValueOrDefault("EventWranglerStorageAccountConnectionString"); }
        }

        ///<summary>Event Wrangler Storage Queue Name  </summary>
        public String QueueName {
            get { return this.GetSettingValueOrDefault("EventWranglerQueueName"); }
        }

        ///<summary>Event Wrangler Storage Queue Creation Max Timeout Milliseconds  </summary>
        public Int32 QueueCreateMaxTimeoutMilliseconds {
            // This key has no EventWrangler prefix, unlike the two above, and its fallback comes
            // from a constant on EventWranglerConfiguration rather than a literal.
            get { return this.GetSettingValueOrDefault("QueueCreateMaxTimeoutMilliseconds", Int32Converter, EventWranglerConfiguration.QueueCreateMaxTimeoutMillisecondsDefault); }
        }
    }
}
