/*
 * Turns a loadout-note request into the commit or validate message for the Fenlaria service. Both
 * public methods reject a null request, shorten an over-long container id on the request itself,
 * copy the batches and loadout number, build the same header through PopulateLoadoutHeader, and
 * log the message's ToString through the request's callback before returning it. Because the
 * container id is changed in place, the caller's request carries the replaced value afterwards.
 */
using System;
using System.Globalization;
using System.Linq;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices;
using Torvovia.JalroLor.Services.ZalvoVia.FenlariaLoadoutNoteService;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    internal class LoadOutMapper : ILoadOutMapper
    {
        public ZelnRfcProcessLoadoutNote MapCommit(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest)
        {
            if (electronicLoadoutNoteRequest == null)
            {
                throw new ArgumentNullException(nameof(electronicLoadoutNoteRequest));
            }

            // Runs before the header is built so the header sees the replaced id; for example
            // ContainerId "1234" becomes "100" both in the message and on the caller's object.
            EnforceThreeDigitContainerId(electronicLoadoutNoteRequest);

            // Every array entry becomes a batch, null ones included: a request built with the
            // default constructor and given no batches sends 24 batches with a null BatchNo.
            var output = new ZelnRfcProcessLoadoutNote
            {
                ILoadoutBatchesT = electronicLoadoutNoteRequest.Batches.Select(x => new ZelnRfcBatchS { BatchNo = x }).ToArray(),
                ILoadoutNo = electronicLoadoutNoteRequest.LoadoutNumber,
                ILoadoutHd = PopulateLoadoutHeader(electronicLoadoutNoteRequest)
            };

            // LogToCallBack swallows exceptions from the callback, so a failing logger cannot stop
            // the mapping.
            electronicLoadoutNoteRequest.LogToCallBack(output.ToString());
            return output;
        }

        public ZelnRfcValidateLoadoutNote MapValidate(ElectronicLoadoutNoteRequest electronicLoadoutNoteValidateRequest)
        {
            if (electronicLoadoutNoteValidateRequest == null)
            {
                throw new ArgumentNullException(nameof(electronicLoadoutNoteValidateRequest));
            }

            EnforceThreeDigitContainerId(electronicLoadoutNoteValidateRequest);

            var output = new ZelnRfcValidateLoadoutNote
            {
                ILoadoutBatchesT = electronicLoadoutNoteValidateRequest.Batches.Select(x => new ZelnRfcBatchS { BatchNo = x }).ToArray(),
                ILoadoutNo = electronicLoadoutNoteValidateRequest.LoadoutNumber,
                ILoadoutHd = PopulateLoadoutHeader(electronicLoadoutNoteValidateRequest)
            };

            electronicLoadoutNoteValidateRequest.LogToCallBack(output.ToString());
            return output;
        }

        /// <summary>
        /// Null text fields become empty strings, except ContTotalQty, which becomes "0".
        /// DeliveryRef joins DeliveryNumber and SupplierCode, with a null side counting as empty:
        /// "12345678" and "AB" give "12345678AB". The temperature uses the invariant culture, so
        /// -18.5 is always written "-18.5", never with a comma; Remarks and Wharf are always empty.
        /// </summary>
        private static ZelnHdS PopulateLoadoutHeader(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest)
        {
            return new ZelnHdS
            {
                CarrierName = electronicLoadoutNoteRequest.CarrierName ?? string.Empty,
                ContainerId = electronicLoadoutNoteRequest.ContainerId ?? string.Empty,
                ContainerNo = electronicLoadoutNoteRequest.ContainerNumber ?? string.Empty,
                ContainerSize = electronicLoadoutNoteRequest.ContainerSize ?? string.Empty,
                ContTotalQty = electronicLoadoutNoteRequest.TotalContainerQuantity ?? "0",
                ContainerType = electronicLoadoutNoteRequest.ContainerType ?? string.Empty,
                DeliveryRef = electronicLoadoutNoteRequest.DeliveryNumber + electronicLoadoutNoteRequest.SupplierCode,
                DestinationPort = electronicLoadoutNoteRequest.DestinationPort ?? string.Empty,
                LoadoutTemperature = electronicLoadoutNoteRequest.LoadoutTemperature.ToString(CultureInfo.InvariantCulture),
                LoadPort = electronicLoadoutNoteRequest.LoadPort ?? string.Empty,
                LoadTotalQty = electronicLoadoutNoteRequest.TotalLoadoutQuantity ?? string.Empty,
                PermanentSeal = electronicLoadoutNoteRequest.PermanentSeal ?? string.Empty,
                PlaceOfReceipt = electronicLoadoutNoteRequest.PlaceOfReceipt ?? string.Empty,
                ExportPort = electronicLoadoutNoteRequest.ExportPort ?? string.Empty,
                LoProtocol = electronicLoadoutNoteRequest.LoadoutProtocol ?? string.Empty,
                Remarks = string.Empty,
                ShipmentNo = electronicLoadoutNoteRequest.ShipmentNumber ?? string.Empty,
                TareWeight = electronicLoadoutNoteRequest.ContainerTareWeight,
                TemperatureRecorder1 = electronicLoadoutNoteRequest.TemperatureRecorderNumber ?? string.Empty,
                TemperatureRecorder2 = electronicLoadoutNoteRequest.TemperatureRecorderNumber2 ?? string.Empty,
                TemperatureRecorder3 = electronicLoadoutNoteRequest.TemperatureRecorderNumber3 ?? string.Empty,
                TemporarySeal = electronicLoadoutNoteRequest.TemporarySeal ?? string.Empty,
                TruckId = electronicLoadoutNoteRequest.TruckId ?? string.Empty,
                VersionNo = electronicLoadoutNoteRequest.RevisionNumber ?? string.Empty,
                Wharf = string.Empty
            };
        }

        /// <summary>
        /// Only ids longer than 3 characters are replaced, by the fixed "100"; null, empty and ids
        /// of up to 3 characters such as "42" are left as they are.
        /// </summary>
        private static void EnforceThreeDigitContainerId(RequestBase loadoutSubmitRequest)
        {
            if (!string.IsNullOrEmpty(loadoutSubmitRequest.ContainerId) && loadoutSubmitRequest.ContainerId.Length > 3)
            {
                loadoutSubmitRequest.ContainerId = "100";
            }
        }
    }
}
