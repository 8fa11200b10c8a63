/*
 * Base class for tests that touch the configuration singleton, environment variables or files.
 * xUnit constructs it before each test and disposes it after.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    /// <summary>
    /// Gives each test a fresh configuration singleton, a temporary folder and environment
    /// variables that are put back as they were when the test ends.
    /// </summary>
    public abstract class TestEnvironment : IDisposable
    {
        private readonly Dictionary<string, string> _savedVariables = new Dictionary<string, string>();

        protected TestEnvironment()
        {
            // Drops any configuration cached by an earlier test in this process.
            CloudConfiguration.ResetConfiguration();
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        protected string Folder { get; }

        protected string WriteFile(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        protected void SetVariable(string name, string value)
        {
            // Only the first value is saved, so setting a variable twice still restores its value
            // from before the test. Restoring null removes the variable.
            if (!_savedVariables.ContainsKey(name))
            {
                _savedVariables[name] = Environment.GetEnvironmentVariable(name);
            }
            Environment.SetEnvironmentVariable(name, value);
        }

        public void Dispose()
        {
            foreach (var variable in _savedVariables)
            {
                Environment.SetEnvironmentVariable(variable.Key, variable.Value);
            }
            // Reset, and the directory override cleared, so nothing from this test's sources
            // carries into the next test.
            CloudConfiguration.ResetConfiguration();
            CloudConfiguration.AppServiceConfigurationDirectory = null;
            Directory.Delete(Folder, true);
        }
    }
}
