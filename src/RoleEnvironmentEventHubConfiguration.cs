using System;
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    internal class RoleEnvironmentEventHubConfiguration : RoleEnvironmentConfigurationBase, IEventHubConfiguration, ICloudConfigurationElement
    {
        public RoleEnvironmentEventHubConfiguration(ICloudConfiguration cloudConfiguration)
        {
            CloudConfiguration = cloudConfiguration;
        }

        public ICloudConfiguration CloudConfiguration { get; private set; }

        ///<summary>Enable sending to the event hub.</summary>
        public Boolean Enabled
        {
            // Sending is disabled by default; it needs an explicit "true" in the service
            // configuration.
            get { return this.GetSettingValueOrDefault("EventHubEnabled", BoolConverter, false); }
        }
        
        ///<summary>When sending to the event hub, the max number of batched messages to send.</summary>
        public Int32 MaxBatchSize
        {
            // The defaults are a maximum of 64 and a minimum of 32; the two settings are read
            // independently, so nothing here checks that the minimum does not exceed the maximum.
            get { return this.GetSettingValueOrDefault("EventHubMaxBatchSize", Int32Converter, 64); }
        }

        ///<summary>When sending to the event hub, the min number of batched messages to send.</summary>
        public Int32 MinBatchSize
        {
            get { return this.GetSettingValueOrDefault("EventHubMinBatchSize", Int32Converter, 32); }
        }

        ///<summary>The connection string for the event hub.</summary>
        public String ConnectionString
        {
            // Null when the setting is absent or blank.
            get { return this.GetSettingValueOrDefault("EventHubConnectionString"); }
        }
    }
}
