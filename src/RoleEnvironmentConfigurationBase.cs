using System;
using Microsoft.WindowsAzure.ServiceRuntime;

namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Reads values from the cloud role's service configuration instead of the config file; the
    /// converters below turn the raw setting strings into typed values.
    /// </summary>
    internal class RoleEnvironmentConfigurationBase
    {
        #region Cloud configuration element conversion specifications

        /// <summary>
        /// These use culture-sensitive Parse with no format provider, so a setting that does not
        /// parse throws, and that exception is wrapped further down.
        /// </summary>
        internal static Converter<String, TimeSpan> TimeSpanConverter = (input) => TimeSpan.Parse(input);
        internal static Converter<String, Int32> Int32Converter       = (input) => Int32.Parse(input);
        internal static Converter<String, Int64> LongConverter        = (input) => Int64.Parse(input);
        internal static Converter<String, Double> DoubleConverter     = (input) => Double.Parse(input);
        internal static Converter<String, String> StringConverter     = (input) => input;
        internal static Converter<String, Boolean> BoolConverter      = (input) => Boolean.Parse(input);

        #endregion

        /// <summary>
        /// Get a setting from ServiceConfiguration
        /// </summary>
        /// <param name="configurationSettingName">Name of the setting</param>
        /// <param name="default">A default value</param>
        protected internal string GetSettingValueOrDefault(string configurationSettingName, string @default = null)
        {
            // Returns the raw string, or the given default (null unless one is passed) when the
            // setting is blank or missing.
            return GetSettingValueOrDefault(configurationSettingName, RoleEnvironmentConfigurationBase.StringConverter, @default);
        }

        /// <summary>
        /// Get a setting from ServiceConfiguration
        /// </summary>
        /// <typeparam name="TValue">The Type value of the setting</typeparam>
        /// <param name="configurationSettingName">The name of the setting</param>
        /// <param name="converter">A Converter which will be applied on the raw string data</param>
        /// <param name="default">Default value</param>
        /// <exception cref="Exception"></exception>
        protected internal TValue GetSettingValueOrDefault<TValue>(String configurationSettingName, Converter<String, TValue> converter, TValue @default)
        {
            try
            {
                // This throws RoleEnvironmentException when the setting is not defined or no role
                // environment is present.
                var settingValue = RoleEnvironment.GetConfigurationSettingValue(configurationSettingName);

                // Null, empty and whitespace-only values all fall back to the default, so for
                // example "   " never reaches the converter.
                if (!String.IsNullOrEmpty(settingValue) && settingValue.Trim() != String.Empty)
                {
                    return converter(settingValue);
                }
            }
            catch (RoleEnvironmentException)
            {
                // A missing setting or an absent role environment gives the default, not an error.
                return @default;
            }
            catch (Exception ex)
            {
                // A conversion failure, for example "abc" for an Int32, is rethrown with the
                // setting name attached; it is not replaced by the default.
                throw new Exception(String.Format("Failed to load configuration: {0} from ServiceConfiguration", configurationSettingName), ex);
            }
            return @default;
        }
    }
}
