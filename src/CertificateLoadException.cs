namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Raised when a certificate cannot be loaded.
    /// </summary>
    [Serializable]
    public class CertificateLoadException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CertificateLoadException"/> class.
        /// </summary>
        /// <param name="message">The exception message.</param>
        public CertificateLoadException(string message)
            : base(message) { }

        /// <summary>
        /// Used to wrap lower-level exceptions so that callers only need to catch this one type.
        /// </summary>
        public CertificateLoadException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// Serialization constructor that goes with the Serializable attribute.
        /// </summary>
        protected CertificateLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
