using System;

namespace DocumentSigning
{
    /// <summary>
    /// The environments of the certificate-series web service. AddendaClient maps each one to its
    /// own endpoint address.
    /// </summary>
    internal sealed class ServiceEndpoints
    {
        public enum EndpointKind { TypeTest, TypeProduction, TypePruebasAppDigital }
    }
}
