using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Certificates;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;
using Xunit;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Tests
{
    /// <summary>
    /// Starts the Fenlaria stand-in on a free loopback port, with a client certificate loaded from a PFX.
    /// </summary>
    public class StandInFixture : IAsyncLifetime
    {
        WebApplication _standIn;
        public RequestMetaData RequestMetaData { get; private set; }

        public async Task InitializeAsync()
        {
            // Port 0 lets the system choose a free port; after StartAsync, Urls holds the address
            // actually bound, and that address becomes the endpoint.
            _standIn = FenlariaStandIn.Build(new[] { "--urls", "https://127.0.0.1:0" });
            await _standIn.StartAsync();
            var pfx = Notes.CreatePfx("secret");
            var certificate = new X509Certificate2Factory().Create(pfx, "secret");
            File.Delete(pfx);
            RequestMetaData = new RequestMetaData(_standIn.Urls.Single(), certificate, TimeSpan.FromSeconds(30), true);
        }

        public async Task DisposeAsync() => await _standIn.DisposeAsync();
    }

    public class ServiceWrapperTests : IClassFixture<StandInFixture>
    {
        readonly StandInFixture _standIn;
        readonly ServiceWrapper _serviceWrapper = new ServiceWrapper(new LoadOutMapper());

        public ServiceWrapperTests(StandInFixture standIn) => _standIn = standIn;

        ElnServiceResult Send(bool commit, ElectronicLoadoutNoteRequest note, RequestMetaData requestMetaData) => commit
            ? _serviceWrapper.CommitElectronicLoadoutNote(note, requestMetaData)
            : _serviceWrapper.ValidateElectronicLoadoutNote(note, requestMetaData);

        [Theory]
        [InlineData(false, "validate")]
        [InlineData(true, "commit")]
        public void WithoutProductionUseTheMappedNoteIsReturnedUnsent(bool commit, string operation)
        {
            // German culture writes decimals with a comma, so the expected -1.5 and 3750.5 show
            // that the mapped values keep a point. The old culture is restored in finally for
            // later tests on this thread.
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var log = new List<string>();
                var note = Notes.Complete();
                note.ContainerId = "1234";
                note.LoggingCallback = log.Add;

                var result = Send(commit, note, new RequestMetaData(null, null, TimeSpan.Zero, false));

                Assert.Empty(result.Errors);
                // The mapper turns container id 1234 into 100 and joins the delivery number with
                // the supplier code. A missing place of receipt becomes an empty string, and a
                // missing container quantity becomes 0.
                Assert.Equal("100", result.Result.ContainerId);
                foreach (var sent in new[] { @"""ILoadoutNo"": ""LO1""", @"""BatchNo"": ""B1""", @"""ContainerId"": ""100""", @"""DeliveryRef"": ""80012345S01""",
                    @"""PlaceOfReceipt"": """"", @"""ContTotalQty"": ""0""", @"""LoadoutTemperature"": ""-1.5""", @"""TareWeight"": ""3750.5""" })
                {
                    Assert.Contains(sent, result.SerializedObjectThatWasSentToFenlaria);
                }
                Assert.Equal("Started mapping request", log.First());
                Assert.Equal($"Finished sending {operation} request to Fenlaria", log.Last());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ValidateIsAnsweredByTheService()
        {
            var result = _serviceWrapper.ValidateElectronicLoadoutNote(Notes.Complete("LOVALID"), _standIn.RequestMetaData);

            Assert.Empty(result.Errors);
            Assert.Contains(@"""ILoadoutNo"": ""LOVALID""", result.SerializedObjectThatWasSentToFenlaria);
        }

        [Fact]
        public void CommitIsAnsweredByTheServiceAndASecondCommitIsRefused()
        {
            Assert.Empty(_serviceWrapper.CommitElectronicLoadoutNote(Notes.Complete("LOCOMMIT"), _standIn.RequestMetaData).Errors);

            var again = _serviceWrapper.CommitElectronicLoadoutNote(Notes.Complete("LOCOMMIT"), _standIn.RequestMetaData);
            Assert.Equal(new[] { "Loadout note LOCOMMIT version 1 has already been processed" }, again.Errors);
            Assert.Equal(again.Errors, _serviceWrapper.ValidateElectronicLoadoutNote(Notes.Complete("LOCOMMIT"), _standIn.RequestMetaData).Errors);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ASoapFaultComesBackAsAnError(bool commit)
        {
            var result = Send(commit, Notes.Complete(""), _standIn.RequestMetaData);

            Assert.Equal(new[] { "FaultException - The loadout number is empty" }, result.Errors);
            Assert.Contains(@"""ILoadoutNo"": """"", result.SerializedObjectThatWasSentToFenlaria);
        }
    }
}
