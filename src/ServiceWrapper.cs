/*
 * Maps a request with the injected mapper, then either returns a fixed empty-error response when
 * ProductionUse is false or opens a certificate-authenticated WCF client on the configured
 * endpoint and sends the message. The request and the mapped message go into the ElnServiceResult
 * on the success path and on both caught-error paths. A new client is created and disposed on
 * every call, and apart from the process-wide TLS setting nothing is kept between calls except the
 * mapper.
 */
using System.Net;
using System.Security.Cryptography;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;
using Torvovia.JalroLor.Services.ZalvoVia.FenlariaLoadoutNoteService;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices
{
    /// <summary>
    /// Sends loadout notes to the Fenlaria service. Each call maps the request, then sends it.
    /// Service and certificate failures come back as errors in the result. Any other exception
    /// reaches the caller.
    /// </summary>
    internal class ServiceWrapper : IServiceWrapper
    {
        readonly ILoadOutMapper _loadOutMapper;

        public ServiceWrapper(ILoadOutMapper loadOutMapper)
        {

            _loadOutMapper = loadOutMapper;
        }

        public ElnServiceResult ValidateElectronicLoadoutNote(ElectronicLoadoutNoteRequest electronicLoadoutNoteValidateRequest, RequestMetaData requestMetaData)
        {
            // A null request throws a NullReferenceException here, before the mapper's own null
            // check.
            electronicLoadoutNoteValidateRequest.LogToCallBack("Started mapping request");
            // Mapping stays outside the try, so mapper exceptions are not turned into result
            // errors; it also rewrites an over-long ContainerId on the request.
            var mappedMessage = _loadOutMapper.MapValidate(electronicLoadoutNoteValidateRequest);
            try
            {
                var response = SendValidateRequest(mappedMessage, requestMetaData);
                electronicLoadoutNoteValidateRequest.LogToCallBack("Finished sending validate request to Fenlaria");
                // Whatever errors Fenlaria returns become the result's errors; an empty array
                // yields a result with no errors.
                return new ElnServiceResult(response.EErrorsT, electronicLoadoutNoteValidateRequest, mappedMessage);
            }
            catch (CryptographicException e)
            {

                // The exception text is kept with a type prefix, "CryptographicException - "
                // followed by its message, and the stack trace is dropped.
                return new ElnServiceResult($"CryptographicException - {e.Message}", electronicLoadoutNoteValidateRequest, mappedMessage);
            }
            catch (System.ServiceModel.FaultException e)
            {
                return new ElnServiceResult($"FaultException - {e.Message}", electronicLoadoutNoteValidateRequest, mappedMessage);
            }
        }

        private ZelnRfcValidateLoadoutNoteResponse SendValidateRequest(ZelnRfcValidateLoadoutNote mappedMessage, RequestMetaData requestMetaData)
        {
            // Outside production a fixed response with no errors comes back and no network call is
            // made, so validation always reports no errors.
            if (requestMetaData.ProductionUse != true)
                return FakeValidateResponse();

            using var fenlariaService = CreateCommitOrValidationServiceClient(requestMetaData);

            return fenlariaService.ValidateLoadoutNote(mappedMessage);
        }

        public ElnServiceResult CommitElectronicLoadoutNote(ElectronicLoadoutNoteRequest electronicLoadoutNoteRequest, RequestMetaData requestMetaData)
        {
            electronicLoadoutNoteRequest.LogToCallBack("Started mapping request");
            var mappedMessage = _loadOutMapper.MapCommit(electronicLoadoutNoteRequest);
            try
            {
                var response = SendCommitRequest(mappedMessage, requestMetaData);
                electronicLoadoutNoteRequest.LogToCallBack("Finished sending commit request to Fenlaria");
                return new ElnServiceResult(response.EErrorsT, electronicLoadoutNoteRequest, mappedMessage);
            }
            catch (CryptographicException e)
            {
                return new ElnServiceResult($"CryptographicException - {e.Message}", electronicLoadoutNoteRequest, mappedMessage);
            }
            catch (System.ServiceModel.FaultException e)
            {
                return new ElnServiceResult($"FaultException - {e.Message}", electronicLoadoutNoteRequest, mappedMessage);
            }
        }

        private ZelnRfcProcessLoadoutNoteResponse SendCommitRequest(ZelnRfcProcessLoadoutNote mappedMessage, RequestMetaData requestMetaData)
        {
            if (requestMetaData.ProductionUse != true)
                return FakeCommitResponse();

            using var fenlariaService = CreateCommitOrValidationServiceClient(requestMetaData);

            return fenlariaService.ProcessLoadoutNote(mappedMessage);
        }
        
        /// <summary>
        /// Builds a fresh client for each call from the metadata: transport security with the
        /// certificate as client credential, and the metadata's send timeout.
        /// </summary>
        static RemediationServiceClient CreateCommitOrValidationServiceClient(RequestMetaData requestMetaData)
        {
            var wsHttpBinding = CreateCertificateBasedWsHttpBinding(requestMetaData.SendTimeout);

            var endpointAddress = new System.ServiceModel.EndpointAddress(requestMetaData.EndPointAddress);

            // ServicePointManager is process-wide, so this sets TLS 1.2 for every later HTTP
            // connection in the process, not only for this client.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            return new RemediationServiceClient(wsHttpBinding, endpointAddress) { ClientCredentials = { ClientCertificate = { Certificate = requestMetaData.Certificate } } };
        }
        /// <summary>
        /// Used when ProductionUse is false; the empty, non-null error array lets ElnServiceResult
        /// build an empty error list.
        /// </summary>
        static ZelnRfcValidateLoadoutNoteResponse FakeValidateResponse()
        {
            return new ZelnRfcValidateLoadoutNoteResponse { EErrorsT = new string[] { } };
        }

        static ZelnRfcProcessLoadoutNoteResponse FakeCommitResponse()
        {
            return new ZelnRfcProcessLoadoutNoteResponse { EErrorsT = new string[] { } };
        }

        /// <summary>
        /// Transport mode puts the security on HTTPS, and the certificate set on the client is
        /// presented during that handshake.
        /// </summary>
        private static System.ServiceModel.WSHttpBinding CreateCertificateBasedWsHttpBinding(System.TimeSpan sendTimeout)
        {
            return new System.ServiceModel.WSHttpBinding
            {
                Security = { Mode = System.ServiceModel.SecurityMode.Transport, Transport = { ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Certificate } },
                SendTimeout = sendTimeout
            };
        }
    }
}
