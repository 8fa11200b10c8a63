/*
 * Builds the application's IConfiguration from layered sources, with later sources overriding
 * earlier ones. Load requires a base path and an environment name. It layers a required
 * appsettings.json, an optional per-environment file, an optional per-environment-and-region file
 * and environment variables. It then builds once to read the Key Vault settings, adds a Key Vault
 * provider to the same builder when enabled and given a URL, and builds again so secrets take
 * precedence over all earlier sources.
 */
using System;
using Microsoft.Extensions.Configuration;
using Azure.Identity;
using Azure.Core;
using Azure.Security.KeyVault.Secrets;
using Azure.Extensions.AspNetCore.Configuration.Secrets;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    public static class AppServiceConfigurationLoader
    {
        public static IConfiguration Load(string basePath)
        {
            if (string.IsNullOrWhiteSpace(basePath))
            {
                throw new ArgumentException("App Service configuration base path is required.", nameof(basePath));
            }

            var environment = Environment.GetEnvironmentVariable(AppServiceSettings.EnvironmentVariableName);
            if (string.IsNullOrWhiteSpace(environment))
            {
                throw new InvalidOperationException("ASPNETCORE_ENVIRONMENT is required to load App Service configuration.");
            }

            var builder = new ConfigurationBuilder()
                .SetBasePath(basePath)
                .AddJsonFile("appsettings.json", optional: false, reloadOnChange: false)
                .AddJsonFile($"appsettings.{environment}.json", optional: true, reloadOnChange: false);

            var hostRegion = Environment.GetEnvironmentVariable(AppServiceSettings.RegionVariableName);
            // The region file is added only when the region exactly matches an allowed entry;
            // ordinal comparison means a differently cased region is skipped.
            if (IsAllowedRegion(hostRegion))
            {
                builder.AddJsonFile($"appsettings.{environment}.{hostRegion}.json", optional: true, reloadOnChange: false);
            }


            // Added after the JSON files so environment variables override file values.
            builder.AddEnvironmentVariables();

            // This intermediate build only supplies the Key Vault switch, URL and retry values;
            // the final build adds the Key Vault layer on top.
            var preConfig = builder.Build();
            AddKeyVault(builder, preConfig);
            return builder.Build();
        }

        private static void AddKeyVault(IConfigurationBuilder builder, IConfiguration config)
        {
            if (!AppServiceSettings.IsKeyVaultEnabled(config))
            {
                return;
            }

            // A missing or whitespace URL silently skips Key Vault even when it is enabled.
            if (!AppServiceSettings.TryRead(config, AppServiceSettings.KeyVaultUrlSettingName, out var url) ||
                string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            url = url.Trim();
            AddKeyVaultClient(builder, config, url);
        }

        private static void AddKeyVaultClient(IConfigurationBuilder builder, IConfiguration config, string url)
        {
            // These three keys are required once Key Vault is used. A missing key makes int.Parse
            // throw ArgumentNullException and a non-number throws FormatException; neither is
            // caught, so Load fails.
            var delay = int.Parse(config["KeyVault:DelayInSeconds"]);
            var maxDelay = int.Parse(config["KeyVault:MaxDelayInSeconds"]);
            var maxRetries = int.Parse(config["KeyVault:MaxRetries"]);

            // With exponential mode, the waits between retries grow from Delay and are capped at
            // MaxDelay.
            var kvClientOptions = new SecretClientOptions
            {
                Retry =
                        {
                            Delay = TimeSpan.FromSeconds(delay),
                            MaxDelay = TimeSpan.FromSeconds(maxDelay),
                            MaxRetries = maxRetries,
                            Mode = RetryMode.Exponential
                        },

            };

            // new Uri throws if the trimmed URL is not an absolute URI.
            var secretClient = new SecretClient(
                new Uri(url),
                CreateAzureCredential(),
                kvClientOptions
            );

            // KeyVaultSecretManager maps "--" in secret names to ":", so a secret named "A--B"
            // overrides the key "A:B".
            builder.AddAzureKeyVault(secretClient, new KeyVaultSecretManager());
        }

        private static TokenCredential CreateAzureCredential()
        {
            var clientId = Environment.GetEnvironmentVariable(AppServiceSettings.AzureClientIdVariableName);
            if (!string.IsNullOrWhiteSpace(clientId))
            {
                // A set client id selects that user-assigned managed identity.
                return new ManagedIdentityCredential(clientId);
            }

            // Without a client id, the default credential chain tries several sources in turn.
            return new DefaultAzureCredential();
        }

        private static bool IsAllowedRegion(string region)
        {
            if (string.IsNullOrEmpty(region))
            {
                return false;
            }

            for (var i = 0; i < AppServiceSettings.AllowedRegions.Length; i++)
            {
                if (string.Equals(AppServiceSettings.AllowedRegions[i], region, StringComparison.Ordinal))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
