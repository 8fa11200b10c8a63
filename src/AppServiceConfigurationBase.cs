using System;
using Microsoft.Extensions.Configuration;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Shared lookup and conversion for settings read from an IConfiguration.
    /// </summary>
    internal abstract class AppServiceConfigurationBase
    {
        /// <summary>
        /// Converters parse with the current culture; a malformed value throws and the caller wraps
        /// the exception.
        /// </summary>
        internal static Converter<string, TimeSpan> TimeSpanConverter = input => TimeSpan.Parse(input);

        internal static Converter<string, int> Int32Converter = input => Int32.Parse(input);

        internal static Converter<string, long> LongConverter = input => Int64.Parse(input);

        internal static Converter<string, double> DoubleConverter = input => Double.Parse(input);

        internal static Converter<string, string> StringConverter = input => input;

        internal static Converter<string, bool> BoolConverter = input => Boolean.Parse(input);

        private readonly IConfiguration _configuration;

        protected AppServiceConfigurationBase(IConfiguration configuration)
        {
            // Fails at construction so that later lookups never run against a null configuration.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            _configuration = configuration;
        }
        /// <summary>
        /// String lookup with no conversion; the default is returned when the setting is missing or
        /// whitespace only.
        /// </summary>
        protected internal string GetSettingValueOrDefault(string configurationSettingName, string @default = null)
        {
            return GetSettingValueOrDefault(configurationSettingName, StringConverter, @default);
        }

        /// <summary>
        ///     Gets the value of the specified configuration setting if its present otherwise returns the default value.
        /// </summary>
        /// <typeparam name="TValue">Type of the value of the setting.</typeparam>
        /// <param name="configurationSettingName">Name of the configuration setting.</param>
        /// <param name="default">The default value if the setting is not present in the configuration.</param>
        /// <param name="converter">Converts the string value to the specified value type.</param>
        /// <exception cref="System.Exception">If the configuration does not contain the specified setting name.</exception>
        protected internal TValue GetSettingValueOrDefault<TValue>(string configurationSettingName, Converter<string, TValue> converter, TValue @default)
        {
            try
            {
                // A missing setting returns the default without calling the converter.
                if (!AppServiceSettings.TryRead(_configuration, configurationSettingName, out string stringValue))
                { 
                    return @default;
                }

                // A present but empty or whitespace-only value also skips the converter and falls
                // through to the default below; the Trim check alone would cover both cases, since
                // IsNullOrEmpty only short-circuits it.
                if (!string.IsNullOrEmpty(stringValue) && stringValue.Trim() != string.Empty)
                {
                    return converter(stringValue);
                }
            }
            catch (Exception ex)
            {
                // Converter failures surface with the setting name, so a bad value fails loudly
                // instead of silently using the default.
                throw new Exception(string.Format("Failed to load configuration: {0} from ServiceConfiguration", configurationSettingName), ex);
            }

            return @default;
        }
    }
}
