/*
 * Bundles the endpoint, client certificate, send timeout and production switch that ServiceWrapper
 * reads on each call; when ProductionUse is false, ServiceWrapper returns fixed empty-error
 * responses instead of calling the endpoint.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models
{
    public class RequestMetaData
    {
        public string EndPointAddress { get; }
        public X509Certificate2 Certificate { get; }
        public TimeSpan SendTimeout { get; }
        public bool ProductionUse { get; }

        public RequestMetaData(string endPointAddress, X509Certificate2 certificate, TimeSpan sendTimeout, bool productionUse)
        {
            EndPointAddress = endPointAddress;
            Certificate = certificate;
            SendTimeout = sendTimeout;
            ProductionUse = productionUse;
        }
    }
}
