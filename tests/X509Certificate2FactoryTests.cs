/*
 * Writes a PFX and checks that the factory loads it with its private key and subject, and that a
 * wrong password raises a CryptographicException or a subclass. The file is deleted even if an
 * assertion fails.
 */
using System.IO;
using System.Security.Cryptography;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Certificates;
using Xunit;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Tests
{
    public class X509Certificate2FactoryTests
    {
        [Fact]
        public void LoadsAPfxWithItsKeyAndRefusesAWrongPassword()
        {
            var pfx = Notes.CreatePfx("secret");
            try
            {
                using var certificate = new X509Certificate2Factory().Create(pfx, "secret");
                Assert.True(certificate.HasPrivateKey);
                Assert.Equal("CN=loadout-test-client", certificate.Subject);

                Assert.ThrowsAny<CryptographicException>(() => new X509Certificate2Factory().Create(pfx, "wrong"));
            }
            finally
            {
                File.Delete(pfx);
            }
        }
    }
}
