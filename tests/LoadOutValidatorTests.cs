/*
 * Tests LoadOutValidator by starting from a note that passes every rule, breaking chosen fields
 * and comparing the whole error list. Each expected array therefore also fixes the order in which
 * the validator adds its messages. Most cases run only the validate check; the first two tests
 * also run the commit check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Validators;
using Xunit;
using M = Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Validators.LoadOutValidatorMessages;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Tests
{
    public class LoadOutValidatorTests
    {
        /// <summary>
        /// Builds a fresh complete note on each call, so one case's changes never reach another,
        /// and runs only the validate check.
        /// </summary>
        static List<string> Errors(Action<ElectronicLoadoutNoteRequest> change)
        {
            var note = Notes.Complete();
            change(note);
            return new LoadOutValidator().ValidateValidateRequest(note).Errors;
        }

        [Fact]
        public void CompleteNotePassesBothChecksAndLogsProgress()
        {
            var log = new List<string>();
            var note = Notes.Complete();
            note.LoggingCallback = log.Add;
            var validator = new LoadOutValidator();

            Assert.Empty(validator.ValidateValidateRequest(note).Errors);
            Assert.Empty(validator.ValidateCommitRequest(note).Errors);
            // One callback serves both calls, so the four lines show each check writing a start
            // line and a finish line in call order.
            Assert.Equal(new[] { "Started validation of validate request", "Finished validation of validate request", "Started validation of commit request", "Finished validation of commit request" }, log);
        }

        [Fact]
        public void EveryBrokenRuleAddsItsMessage()
        {
            // Every field here breaks its rule, most of them by length: 11 characters for the
            // loadout number, 21 for seals and recorders, and three decimals for the temperature.
            // Only the 11-character batch is reported, with its value placed into the batch
            // message, while B1 passes.
            var tooLong = Errors(note =>
            {
                note.LoadoutNumber = new string('1', 11);
                note.DeliveryNumber = new string('1', 9);
                note.LoadPort = new string('P', 6);
                note.PlaceOfReceipt = new string('P', 6);
                note.ExportPort = new string('P', 6);
                note.LoadoutProtocol = "AB";
                note.ShipmentNumber = new string('S', 11);
                note.DestinationPort = new string('P', 6);
                note.ContainerId = "12345";
                note.ContainerNumber = new string('C', 21);
                note.TotalLoadoutQuantity = "100";
                note.TotalContainerQuantity = "100";
                note.TemporarySeal = new string('T', 21);
                note.PermanentSeal = new string('P', 21);
                note.TemperatureRecorderNumber = new string('R', 21);
                note.LoadoutTemperature = 123.456m;
                note.ContainerSize = "400";
                note.ContainerType = "RFRF";
                note.TruckId = new string('T', 11);
                note.Batches = new[] { "B1", "B0000000001" };
                note.RevisionNumber = "100";
                note.DeletionFlag = "XX";
            });
            Assert.Equal(new[]
            {
                M.LoadOutNumberError, M.DeliveryNumberError, M.LoadPortError, M.PlaceOfReceiptError, M.PortExportError, M.ProtocolError,
                M.ShipmentNumberError, M.DestinationPortError, M.ContainerIdError, M.ContainerNumberError, M.LoadTotalQuantityError,
                M.ContainerTotalQuantityError, M.TemporarySealError, M.PermanentSealError, M.TemperatureRecorderNumberError, M.LoTempError,
                M.ContainerSizeError, M.ContainerTypeError, M.TruckIdError, string.Format(M.BatchError, "B0000000001"), M.VersionNumberError,
                M.DeletionFlagError
            }, tooLong);

            // Required fields fail when missing or blank; the optional ones and the 24 default null batches pass.
            Assert.Equal(new[]
            {
                M.LoadOutNumberError, M.DeliveryNumberError, M.LoadPortError, M.ShipmentNumberError, M.DestinationPortError,
                M.ContainerIdError, M.LoadTotalQuantityError, M.TemperatureRecorderNumberError, M.TruckIdError
            }, new LoadOutValidator().ValidateCommitRequest(new ElectronicLoadoutNoteRequest { LoadoutNumber = " " }).Errors);
        }

        [Fact]
        public void SharedContainerAndZgsEuSwitchRules()
        {
            // With a shared container the first temperature recorder is no longer required.
            Assert.Empty(Errors(note => { note.SharedContainer = true; note.TemperatureRecorderNumber = null; }));

            // Without ZgsEu these fields bring only the missing-truck error, since recorder 3 and
            // the tare weight go unchecked. With ZgsEu the truck id is no longer required, but
            // recorder 2 becomes required because the complete note has none. Recorder 3 is then
            // too long, and 1.234 has three decimals.
            Action<ElectronicLoadoutNoteRequest> zgsEuFields = note =>
            {
                note.TruckId = null;
                note.TemperatureRecorderNumber3 = new string('R', 21);
                note.ContainerTareWeight = 1.234m;
            };
            Assert.Equal(new[] { M.TruckIdError }, Errors(zgsEuFields));
            Assert.Equal(new[] { M.TemperatureRecorderNumber2Error, M.TemperatureRecorderNumber3Error, M.TareWeightError },
                Errors(note => { zgsEuFields(note); note.ZgsEu = true; }));
            // 123456789.12 has nine digits before the point and fails, while 99999999.99 has eight
            // and passes, so the tare weight allows at most eight integer digits and two decimals.
            Assert.Equal(new[] { M.TareWeightError },
                Errors(note => { note.ZgsEu = true; note.TemperatureRecorderNumber2 = "TR2"; note.ContainerTareWeight = 123456789.12m; }));
            Assert.Empty(Errors(note => { note.ZgsEu = true; note.TemperatureRecorderNumber2 = "TR2"; note.ContainerTareWeight = 99999999.99m; }));
        }

        /// <summary>
        /// 999.99 fills five digits and passes, while 1000.01 needs six and fails. 1.500 passes
        /// although it is parsed with three decimals, so trailing zeros don't count. The minus sign
        /// of -123.45 is not counted as a digit.
        /// </summary>
        [Theory]
        [InlineData("999.99", true)]
        [InlineData("1000.01", false)]
        [InlineData("1.500", true)]
        [InlineData("-123.45", true)]
        public void LoadoutTemperatureHasFiveDigitsAndTwoDecimals(string temperature, bool passes)
        {
            // Parsing with the invariant culture reads the point as the decimal separator on any
            // machine.
            var errors = Errors(note => note.LoadoutTemperature = decimal.Parse(temperature, CultureInfo.InvariantCulture));
            Assert.Equal(passes ? new string[0] : new[] { M.LoTempError }, errors);
        }

        [Fact]
        public void BatchRules()
        {
            // Null and empty batch lists give the same message; 24 batches are accepted, and 25
            // give the size error.
            Assert.Equal(new[] { M.BatchRequiredError }, Errors(note => note.Batches = null));
            Assert.Equal(new[] { M.BatchRequiredError }, Errors(note => note.Batches = new string[0]));
            Assert.Empty(Errors(note => note.Batches = Enumerable.Repeat("B000000001", 24).ToArray()));
            Assert.Equal(new[] { M.BatchSizeError }, Errors(note => note.Batches = Enumerable.Repeat("B1", 25).ToArray()));
            Assert.Equal(new[] { string.Format(M.BatchError, "B0000000001") }, Errors(note => note.Batches = new[] { "B0000000001" }));
        }

        /// <summary>
        /// The flag check is case-sensitive: only an empty string or a single upper-case X passes.
        /// </summary>
        [Theory]
        [InlineData("X", true)]
        [InlineData("", true)]
        [InlineData("x", false)]
        [InlineData("XX", false)]
        public void DeletionFlagIsEmptyOrUpperCaseX(string flag, bool passes)
        {
            Assert.Equal(passes ? new string[0] : new[] { M.DeletionFlagError }, Errors(note => note.DeletionFlag = flag));
        }
    }
}
