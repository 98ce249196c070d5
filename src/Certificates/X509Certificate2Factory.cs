/*
 * Loads a certificate and its private key from a file, copying the password into a SecureString,
 * and asks for the key to go in the machine key set, persisted and exportable.
 */
using System.IO;
using System.Security;
using System.Security.Cryptography.X509Certificates;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Certificates
{
    class X509Certificate2Factory : IX509Certificate2Factory
    {
        public X509Certificate2 Create(string filepath, string password)
        {
            var certBytes = File.ReadAllBytes(filepath);
            var securePassword = new SecureString();

            // A null password throws here, after the file has already been read.
            foreach (var character in password.ToCharArray())
            {
                securePassword.AppendChar(character);
            }

            return new X509Certificate2(certBytes, securePassword, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
        }
    }
}
