namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    #region CloudConfigurationManager

    /// <summary>
    /// Defines the Event Wrangler cloud configuration model.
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
    public interface IEventWranglerConfiguration : ICloudConfigurationElement
    {
        /// <summary>
        /// Gets the StorageAccountConnectionString.
        /// </summary>
        string StorageAccountConnectionString { get; }

        /// <summary>
        /// Gets the name of the durable not redeliverable queue.
        /// </summary>
        string QueueName { get; }

        /// <summary>
        /// Gets the length of time to retry queue creation in milliseconds before failing to start.
        /// </summary>
        int QueueCreateMaxTimeoutMilliseconds { get; }

    }

    #endregion
}
