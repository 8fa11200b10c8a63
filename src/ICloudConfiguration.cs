namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;
    using System.Web;
    using System.Web.Hosting;

    /// <summary>
    /// Defines the cloud configuration model.
    /// </summary>
    /// <remarks>
    /// The subsystem configuration settings that are inserted into this model should follow the following
    /// naming pattern:
    /// 
    /// <para>
    /// <strong><code>Property Name</code></strong> =
    /// <strong><code>ICloudConfigurationElement Interface</code></strong> +
    /// <strong><code>Format</code></strong>
    /// </para>
    /// 
    /// <para>
    /// <em>For example</em>:
    /// </para>
    /// 
    /// <para>
    /// <strong><code>DatabaseOpenRetryCount</code></strong> = <strong><code>ICloudConfigurationElement</code>
    /// </strong> + <strong><code>DatabaseOpenRetryCount</code></strong>
    /// </para>
    /// 
    /// <para>
    /// <em>And</em>:
    /// </para>
    /// 
    /// <para>
    /// <strong><code>OAuthTokenCacheConnectionString</code></strong> = <strong><code>ICloudConfiguration
    /// </code></strong> + <strong><code>OAuthTokenCacheConnectionString</code></strong>
    /// </para>
    /// </remarks>
    public interface ICloudConfiguration
    {
        /// <summary>
        /// Gets the <see cref="IBrivodexServicesConfiguration"/> object for the configuration model.
        /// </summary>
        IBrivodexServicesConfiguration BrivodexServicesConfiguration { get; }

        /// <summary>
        /// Gets the <see cref="ICompanyFileStsConfiguration"/> object for the configuration model.
        /// </summary>
        ICompanyFileStsConfiguration CompanyFileStsConfiguration { get; }

        /// <summary>
        /// Gets the <see cref="ICollaborationServicesConfiguration"/> object for the configuration model.
        /// </summary>
        ICollaborationServicesConfiguration CollaborationServicesConfiguration { get; }

        /// <summary>
        /// Gets the <see cref="IConsentConfiguration"/> object for the configuration model.
        /// </summary>
        IConsentConfiguration ConsentConfiguration { get; }

        /// <summary>
        /// Gets the <see cref="IEventWranglerConfiguration"/> object for the configuration model.
        /// </summary>
        IEventWranglerConfiguration EventWranglerConfiguration { get; }

        /// <summary>
        /// Gets the <see cref="IEventHubConfiguration"/> object for the configuration model.
        /// </summary>
        IEventHubConfiguration EventHubConfiguration { get; }

        /// <summary>
        /// Gets the telemetry settings object for the configuration model, alongside the other
        /// subsystem elements.
        /// </summary>
        IDataPlatformTelemetryCloudConfiguration DataPlatformTelemetryConfiguration { get; }

        /// <summary>
        /// Gets the OAuth service base address.
        /// </summary>
        string OAuthServiceBaseAddress { get; }

        /// <summary>
        /// Gets the OAuth Token Cache connection string.
        /// </summary>
        string OAuthTokenCacheConnectionString { get; }

        /// <summary>
        /// Gets the VALNEVIK Identity Provider URL.
        /// </summary>
        string ValnevikIdentityProviderUrl { get; }

        /// <summary>
        /// Gets the trusted issuer storage connection string
        /// </summary>
        string TrustedIssuerStorageConnectionString { get; }

        /// <summary>
        /// Gets the connection string for the audit database
        /// </summary>
        string AuditConnectionString { get; }

        /// <summary>
        /// Gets the number of seconds to wait before the service begins processing a
        /// delayable service operation (intended for local development).
        /// </summary>
        int ServiceDelayTimeSeconds { get; }

        /// <summary>
        /// Gets the list of service operations to debug delay.
        /// </summary>
        string DelayedServiceOperations { get; }

        /// <summary>
        /// Gets the maximum size in megabytes for the infrastructure logs buffer.
        /// </summary>
        /// <value>A positive number not exceeding 4000.</value>
        int InfrastructureLogsBufferQuotaInMb { get; }

        /// <summary>
        /// Gets the scheduled transfer period for infrastructure logs. The minimum value is one minute.
        /// </summary>
        /// <value>A value between one minute and ten minutes.</value>
        TimeSpan InfrastructureLogsScheduledTranferPeriodInMin { get; }

        /// <summary>
        /// Gets the maximum size in megabytes for the Windows event logs buffer.
        /// </summary>
        /// <value>A positive number not exceeding 20480.</value>
        int WindowsEventLogsBufferQuotaInMb { get; }

        /// <summary>
        /// Gets the scheduled transfer period for Windows event logs. The minimum value is one minute.
        /// </summary>
        /// <value>A value between one minute and ten minutes.</value>
        TimeSpan WindowsEventLogsScheduledTranferPeriodInMin { get; }

        /// <summary>
        /// Gets the DiagnosticsMonitorLogsScheduledTranferPeriodMin.
        /// </summary>
        TimeSpan DiagnosticsMonitorLogsScheduledTranferPeriodMin { get; }

        /// <summary>
        /// Gets the IIS Recycle Time of Day.
        /// </summary>
        TimeSpan IisRecycleTime { get; }

        /// <summary>
        /// Gets a flag indicating whether the role environment for the service deployment is available.
        /// </summary>
        /// <remarks>
        /// When the service runs within a web role this will be <see langword="true"/>.  When the service
        /// runs as a console host or as a Windows Service hosted in IIS (deployed on a VM) this will be
        /// <see langword="false"/>.
        /// </remarks>
        bool RoleEnvironmentIsAvailable { get; }

        /// <summary>
        /// Gets a flag indicating whether the deployed service is running in the emulator.
        /// </summary>
        /// <remarks>
        /// This value is only valid when <see cref="RoleEnvironmentIsAvailable"/> is <be langword="true"/>.
        /// </remarks>
        bool RoleEnvironmentIsEmulated { get; }

        /// <summary>
        /// Gets the cloud service deployment ID.
        /// </summary>
        /// <remarks>
        /// This value is only valid when <see cref="RoleEnvironmentIsEmulated"/> is <be langword="false"/>.
        /// </remarks>
        string RoleEnvironmentDeploymentId { get; }

        /// <summary>
        /// Gets the cloud service instance ID for the currently running web role instance.
        /// </summary>
        /// <remarks>
        /// This value is only valid when <see cref="RoleEnvironmentIsEmulated"/> is <be langword="false"/>.
        /// </remarks>
        string RoleEnvironmentInstanceId { get; }

        /// <summary>
        /// Gets the user-defined role name for the running role instance.
        /// </summary>
        /// <remarks>
        /// This value is only valid when <see cref="RoleEnvironmentIsEmulated"/> is <be langword="false"/>.
        /// </remarks>
        string RoleEnvironmentRoleName { get; }

        /// <summary>
        /// Function to get the specified configuration setting in a manner appropriate depending on whether
        /// it is retrieved from RoleEnvironment when deployed to Azure or from config file when
        /// developing/running locally.
        /// </summary>
        /// <param name="name">The name of the configuration setting.</param>
        /// <returns>The retrieved value of the setting.</returns>
        /// <exception cref="InvalidOperationException">
        /// Thrown when the specified name does not exist as a configuration setting.
        /// </exception>
        string GetSetting(string name);

        /// <summary>
        /// Function to get a flag indicating whether to report exceptions with full detail.
        /// 
        /// When is is false such information is masked in the response to the caller.
        /// 
        /// Masking is implemented by the ServiceHostExceptionFilterAttribute.
        /// </summary>
        /// <returns>The flag is used when throwing FaultException&lt;ExceptionDetail&gt; instances.</returns>
        bool IncludeExceptionDetailInFaults { get; }

        /// <summary>
        /// Gets the Idam Authority for JWT validation
        /// </summary>
        string IdamAuthority { get; }

        /// <summary>
        /// Gets the valid Idam Audience for JWTs issued for normal session access
        /// </summary>
        string IdamValidAudience { get; }

        /// <summary>
        /// Gets the valid Idam Audience for JWTs issued for Collab OAuth2 access
        /// </summary>
        string IdamCollabAudience { get; }

    }
}
