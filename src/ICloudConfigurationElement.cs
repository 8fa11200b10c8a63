namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    /// <summary>
    /// Defines a common interface for a cloud configuration element.
    /// </summary>
    /// <remarks>
    /// Similar to the &lt;System.Configuration.ConfigurationElement&gt; class the intent here is to provide a common
    /// interface for all elements of <see cref="ICloudConfiguration"/> in order to expose the "global"
    /// definition of <see cref="ICloudConfiguration"/> from within all "derived" parts.
    /// </remarks>
    public interface ICloudConfigurationElement
    {
        /// <summary>
        /// Gets the <see cref="ICloudConfiguration"/> for which this object acts as a cloud
        /// configuration element.
        /// </summary>
        ICloudConfiguration CloudConfiguration { get; }
    }
}
