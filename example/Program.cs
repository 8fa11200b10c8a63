/*
 * Prints to the console which source the cloud configuration came from, then one or more values
 * from each of its sections and two prefixed queue names. The configuration is read once into a
 * local, and every line after the source label reads either from that object or from the two
 * static prefix helpers on CloudConfiguration.
 */
using System;
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Example
{
    /// <summary>
    /// Reads the cloud configuration from whatever source this process has and prints a few values
    /// from each section.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            ICloudConfiguration configuration = CloudConfiguration.Configuration;

            // The role environment wins when it is available. Otherwise a non-null instance id is
            // taken to mean App Service, and with neither the label falls back to app.config.
            string source = configuration.RoleEnvironmentIsAvailable ? "cloud role " + configuration.RoleEnvironmentRoleName
                : configuration.RoleEnvironmentInstanceId != null ? "App Service instance " + configuration.RoleEnvironmentInstanceId
                : "app.config";
            Console.WriteLine("Source: " + source);
            Console.WriteLine("Identity provider: " + configuration.ValnevikIdentityProviderUrl);
            Console.WriteLine("Brivodex services login session expiry: " + configuration.BrivodexServicesConfiguration.LoginSessionExpiryInterval);
            Console.WriteLine("Company file STS identity provider: " + configuration.CompanyFileStsConfiguration.ValnevikIdentityProviderUrl);
            Console.WriteLine("Collaboration table storage lookup threshold: " + configuration.CollaborationServicesConfiguration.TableStorageSyncJobLookupThreshold);
            Console.WriteLine("Consent duration in days: " + configuration.ConsentConfiguration.ConsentDurationDays);
            Console.WriteLine("Event wrangler queue: " + configuration.EventWranglerConfiguration.QueueName);
            Console.WriteLine("Event Hub enabled: " + configuration.EventHubConfiguration.Enabled + ", batches " + configuration.EventHubConfiguration.MinBatchSize + " to " + configuration.EventHubConfiguration.MaxBatchSize);
            Console.WriteLine("Data platform telemetry enabled: " + configuration.DataPlatformTelemetryConfiguration.IsEnabled);
            // The argument carries its own leading dash. With the test app.config the tests expect
            // "26-5-orders", so the prefix is joined without adding another dash.
            Console.WriteLine("Queue name: " + CloudConfiguration.AddQueueNamePrefix("-orders"));
            Console.WriteLine("Isolation queue name: " + CloudConfiguration.AddIsolationQueueNamePrefix("orders"));
        }
    }
}
