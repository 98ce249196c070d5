/*
 * Supplies test data: a note that passes validation and a throwaway client certificate in a PFX
 * file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Tests
{
    static class Notes
    {
        /// <summary>
        /// A note that passes every rule of LoadOutValidator.
        /// </summary>
        public static ElectronicLoadoutNoteRequest Complete(string loadoutNumber = "LO1") => new ElectronicLoadoutNoteRequest
        {
            LoadoutNumber = loadoutNumber,
            DeliveryNumber = "80012345",
            SupplierCode = "S01",
            LoadPort = "NZAKL",
            ShipmentNumber = "SH1",
            DestinationPort = "CNSHA",
            ContainerId = "12",
            TotalLoadoutQuantity = "20",
            TemperatureRecorderNumber = "TR1",
            TruckId = "TRK1",
            Batches = new[] { "B1" },
            RevisionNumber = "1",
            ContainerTareWeight = 3750.5m,
            LoadoutTemperature = -1.5m
        };

        /// <summary>
        /// Writes a self-signed certificate with its private key to a temporary PFX file.
        /// </summary>
        public static string CreatePfx(string password)
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=loadout-test-client", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            // Validity runs from a day back to a day ahead, so small clock differences don't make
            // the certificate not yet valid or expired.
            using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            // GetTempFileName creates an empty file that stays until the caller deletes it.
            var path = Path.GetTempFileName();
            File.WriteAllBytes(path, certificate.Export(X509ContentType.Pfx, password));
            return path;
        }
    }
}
