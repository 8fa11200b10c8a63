/*
 * Checks loading PFX certificates from raw bytes or base64 with a password. It also checks the
 * CertificateLoadException raised for each kind of unusable input, and reading a certificate named
 * by a configuration key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace VALNEVIK.Brivodex.Cloud.Configuration.Tests
{
    /// <summary>
    /// The PFX files were made with openssl pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe
    /// PBE-SHA1-3DES -macalg sha1, password "test-password", the protection Mono can import.
    /// </summary>
    public class CertificateLoaderTests
    {
        private const string Password = "test-password";

        private static byte[] Pfx(string name)
        {
            // The PFX files are read from a Certificates folder under the test output directory,
            // so they must sit there at run time.
            return File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Certificates", name));
        }

        [Fact]
        public void PasswordProtectedPfxLoadsWithItsPrivateKey()
        {
            Assert.True(CertificateLoader.LoadFromBytes(Pfx("with-key.pfx"), Password).HasPrivateKey);
            // The base64 path decodes to the same PFX, checked here by the certificate's subject.
            Assert.Equal("CN=brivodex-test", CertificateLoader.LoadFromBase64(Convert.ToBase64String(Pfx("with-key.pfx")), Password).Subject);
        }

        [Fact]
        public void UnusableInputThrowsCertificateLoadException()
        {
            Assert.Equal("Certificate bytes cannot be null or empty.",
                Assert.Throws<CertificateLoadException>(() => CertificateLoader.LoadFromBytes(new byte[0], Password)).Message);
            Assert.Equal("Certificate bundle cannot be null or empty.",
                Assert.Throws<CertificateLoadException>(() => CertificateLoader.LoadFromBase64("", Password)).Message);
            // A wrong password surfaces as exactly CertificateLoadException rather than the
            // underlying cryptographic exception.
            Assert.Throws<CertificateLoadException>(() => CertificateLoader.LoadFromBytes(Pfx("with-key.pfx"), "wrong-password"));
            CertificateLoadException badBase64 = Assert.Throws<CertificateLoadException>(() => CertificateLoader.LoadFromBase64("not base64!", Password));
            Assert.Equal("Failed to load certificate from base64.", badBase64.Message);
            // Bad base64 is wrapped, and the decoder's FormatException stays reachable as the
            // inner exception.
            Assert.IsType<FormatException>(badBase64.InnerException);
            // A PFX without a private key is rejected on the base64 path even with the right
            // password.
            Assert.Equal("Certificate loaded from base64 does not have a private key.",
                Assert.Throws<CertificateLoadException>(() => CertificateLoader.LoadFromBase64(Convert.ToBase64String(Pfx("without-key.pfx")), Password)).Message);
        }

        [Fact]
        public void ConfiguredCertificateIsNullWhenAbsentAndRejectedWhenUnresolved()
        {
            IConfiguration configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { { "ExchangeCertificate", " @Microsoft.KeyVault(SecretUri=https://vault.example.test/secrets/exchange)" } })
                .Build();

            // An absent key gives null rather than an error.
            Assert.Null(configuration.WithKeyVaultCertificate("SigningCertificate"));
            // The value starts with a space, so an unresolved Key Vault reference is still
            // recognised with leading whitespace and rejected.
            Assert.Throws<InvalidOperationException>(() => configuration.WithKeyVaultCertificate("ExchangeCertificate"));
        }
    }
}
