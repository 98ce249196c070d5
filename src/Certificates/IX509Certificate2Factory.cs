/*
 * Declares how a password-protected certificate file becomes an X509Certificate2.
 */
using System.Security.Cryptography.X509Certificates;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Certificates
{
    internal interface IX509Certificate2Factory
    {
        X509Certificate2 Create(string filepath, string password);
    }
}
