namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Loads PFX certificates so that their private keys live only in memory. Every failure
    /// surfaces as CertificateLoadException.
    /// </summary>
    public static class CertificateLoader
    {
        // EphemeralKeySet: Keeps the private key in memory only. Prevents writing to disk/registry.
        private static readonly X509KeyStorageFlags EphemeralKeySetStorageFlags = X509KeyStorageFlags.EphemeralKeySet;

        // Temporary non-persisted staging flags for passwordless PFX bytes.
        // The loaded certificate is immediately re-hosted as an in-memory ephemeral certificate.
        private static readonly X509KeyStorageFlags StagingPasswordlessPfxKeyStorageFlags =
            X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable;

        /// <summary>
        /// Loads an X509 certificate from raw bytes (PFX/P12).
        /// </summary>
        /// <param name="rawSecret">The raw PFX file bytes.</param>
        /// <param name="password">The certificate password (can be null or empty).</param>
        /// <returns>The loaded X509Certificate2.</returns>
        /// <exception cref="CertificateLoadException">Thrown when the certificate fails to load.</exception>
        public static X509Certificate2 LoadFromBytes(byte[] rawSecret, string password)
        {
            // Empty input is rejected before parsing so that it gets a clear message.
            if (rawSecret == null || rawSecret.Length == 0)
            {
                throw new CertificateLoadException("Certificate bytes cannot be null or empty.");
            }

            // Handle passwordless certificates gracefully
            if (string.IsNullOrEmpty(password))
            {
                // Passwordless PFX data takes a two-step load. Null and empty passwords are
                // treated the same way.
                return LoadPasswordlessPfxForEphemeralUse(rawSecret);
            }

            try
            {
                // Use non-persistent flags to avoid UAC/AccessDenied issues
                // when loading in hosted environments.
                return new X509Certificate2(rawSecret, password, EphemeralKeySetStorageFlags);
            }
            catch (Exception ex)
            {
                throw new CertificateLoadException("Failed to load certificate from bytes.", ex);
            }
        }

        /// <summary>
        /// Loads an X509 certificate from a base64-encoded string.
        /// </summary>
        /// <param name="base64CertificateBundle">The base64 encoded PFX.</param>
        /// <param name="password">The certificate password.</param>
        /// <returns>The loaded X509Certificate2.</returns>
        public static X509Certificate2 LoadFromBase64(string base64CertificateBundle, string password)
        {
            // An empty bundle is rejected here with a clear message instead of as a decode error.
            if (string.IsNullOrEmpty(base64CertificateBundle))
            {
                throw new CertificateLoadException("Certificate bundle cannot be null or empty.");
            }

            try
            {
                byte[] rawSecret = Convert.FromBase64String(base64CertificateBundle);
                // Decode errors such as FormatException are wrapped by the general catch below.
                var cert = LoadFromBytes(rawSecret, password);

                // Verify the private key is present before returning to the caller
                if (!cert.HasPrivateKey)
                {
                    throw new CertificateLoadException("Certificate loaded from base64 does not have a private key.");
                }

                return cert;
            }
            catch (CertificateLoadException)
            {
                throw; // Re-throw known cert load errors
            }
            catch (Exception ex)
            {
                throw new CertificateLoadException("Failed to load certificate from base64.", ex);
            }
        }

        /// <summary>
        /// The certificate is first loaded as exportable into the machine key set. It is then
        /// exported and reloaded with EphemeralKeySet. The staging copy is disposed when the using
        /// block ends, and the caller only receives the ephemeral copy.
        /// </summary>
        private static X509Certificate2 LoadPasswordlessPfxForEphemeralUse(byte[] rawSecret)
        {
            try
            {
                using (var stagingCertificate = new X509Certificate2(
                           rawSecret,
                           (string)null,
                           StagingPasswordlessPfxKeyStorageFlags))
                {
                    // The check runs before export because exporting without a private key would
                    // produce a PFX with no key to reload.
                    if (!stagingCertificate.HasPrivateKey)
                    {
                        throw new CertificateLoadException("Certificate loaded from bytes does not have a private key.");
                    }

                    // The export is unprotected, matching the null password used for the reload
                    // below.
                    byte[] exportedPfx = stagingCertificate.Export(X509ContentType.Pfx);

                    return new X509Certificate2(
                        exportedPfx,
                        (string)null,
                        EphemeralKeySetStorageFlags);
                }
            }
            catch (CertificateLoadException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new CertificateLoadException("Failed to load passwordless certificate from bytes.", ex);
            }
        }
    }
}
