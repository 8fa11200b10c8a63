// Stand-in for the Azure cloud-service runtime (Microsoft.WindowsAzure.ServiceRuntime), which no
// registry serves. It holds only the members that the library calls. A role is "running" when the
// environment variable ROLE_SERVICE_CONFIGURATION names a service configuration file in the
// cloud service's own format (ServiceConfiguration.cscfg); the first Role in that file is the
// current role and its ConfigurationSettings are the role's settings.
using System;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public static class RoleEnvironment
    {
        private const string ServiceConfigurationVariableName = "ROLE_SERVICE_CONFIGURATION";

        private static readonly string deploymentId = Guid.NewGuid().ToString("N");

        public static bool IsAvailable =>
            !string.IsNullOrEmpty(Environment.GetEnvironmentVariable(ServiceConfigurationVariableName));

        /// <summary>This runtime only ever runs on a developer's or test machine.</summary>
        public static bool IsEmulated => IsAvailable;

        /// <summary>One deployment a process, as a new id for each start.</summary>
        public static string DeploymentId => deploymentId;

        public static RoleInstance CurrentRoleInstance
        {
            get
            {
                var name = (string)LoadRole().Attribute("name");
                return new RoleInstance(name + "_IN_0", new Role(name));
            }
        }

        public static string GetConfigurationSettingValue(string configurationSettingName)
        {
            var role = LoadRole();
            var setting = role.Elements(role.Name.Namespace + "ConfigurationSettings")
                .Elements(role.Name.Namespace + "Setting")
                .FirstOrDefault(s => (string)s.Attribute("name") == configurationSettingName);
            if (setting == null)
            {
                throw new RoleEnvironmentException("Unknown setting: " + configurationSettingName);
            }
            return (string)setting.Attribute("value");
        }

        private static XElement LoadRole()
        {
            if (!IsAvailable)
            {
                throw new RoleEnvironmentException("No role environment is available.");
            }
            var document = XDocument.Load(Environment.GetEnvironmentVariable(ServiceConfigurationVariableName));
            return document.Root.Elements(document.Root.Name.Namespace + "Role").First();
        }
    }

    public sealed class RoleInstance
    {
        internal RoleInstance(string id, Role role)
        {
            Id = id;
            Role = role;
        }

        public string Id { get; }

        public Role Role { get; }
    }

    public sealed class Role
    {
        internal Role(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [Serializable]
    public class RoleEnvironmentException : Exception
    {
        public RoleEnvironmentException(string message) : base(message) { }
    }
}
