/*
 * Asks a remote certificate-series SOAP service, in two calls, to list the addenda known for a
 * certificate and then to activate one of them, and reports the outcome as a bool plus a localized
 * message in a ref parameter. RequestAddenda validates its inputs, points the generated client at
 * one of three endpoints, and reads a result code and message from the root attributes of each XML
 * reply. It takes the addendum ID from the first reply before sending the second call. Once the
 * try block is entered, CloseConnectionWS runs in the finally block to close or abort the client
 * channel whatever happened.
 */
using System;
using System.Text;
using System.Xml;
using System.Net.Security;
using System.ServiceModel;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace DocumentSigning
{
    internal sealed class AddendaClient
    {
        /// <summary>
        /// Returns true only when the activation reply carries the expected result code, or at once
        /// when rfcReceptor equals a fixed localized value. Every other path sets errorMSJ and
        /// returns false. errorMSJ is cleared first so callers never see a stale message.
        /// </summary>
        public static bool RequestAddenda(string numCertificado, string adenda, ServiceEndpoints.EndpointKind ambiente, ref string errorMSJ, string rfcReceptor = "")
        {
            errorMSJ = "";
            if (numCertificado == null || numCertificado == "")
            {
                errorMSJ = LocaleSource.GetString(76604);
                return false;
            }
            if (adenda == null || adenda == "")
            {
                errorMSJ = LocaleSource.GetString(76604);
                return false;
            }
            // The default empty rfcReceptor is compared like any other value here, and a match
            // skips both service calls.
            if (rfcReceptor == LocaleSource.GetString(76687))
            {
                return true;
            }
            MiteRia.srvBraladorAuth.WSseriescertificadosPortTypeClient oWS = new MiteRia.srvBraladorAuth.WSseriescertificadosPortTypeClient();
            switch (ambiente)
            {
                case ServiceEndpoints.EndpointKind.TypeTest:
                    oWS.Endpoint.Address = new EndpointAddress(LocaleSource.GetString(76776));
                    break;
                case ServiceEndpoints.EndpointKind.TypeProduction:
                    oWS.Endpoint.Address = new EndpointAddress(LocaleSource.GetString(76912));
                    break;
                case ServiceEndpoints.EndpointKind.TypePruebasAppDigital:
                    oWS.Endpoint.Address = new EndpointAddress(LocaleSource.GetString(77052));
                    break;
                default:
                    // Thrown before the try block, so it reaches the caller and the client is
                    // never handed to CloseConnectionWS.
                    throw new ArgumentOutOfRangeException("ambiente");
            }

            // An endpoint whose address begins with a prefix read from LocaleSource gets a
            // BasicHttpBinding with transport-level security in place of the configured binding.
            if (oWS.Endpoint.Address.Uri.ToString().StartsWith(LocaleSource.GetString(434)))
            {
                BasicHttpBinding httpsBinding = new BasicHttpBinding();
                httpsBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                oWS.Endpoint.Binding = httpsBinding;
            }

            try
            {
                var strXMLResponse = oWS.listaAddendas(numCertificado, adenda);
                if (string.IsNullOrEmpty(strXMLResponse))
                {
                    errorMSJ = LocaleSource.GetString(77182);
                    return false;
                }
                XmlDocument doc = new XmlDocument();
                string strErrorID = "";
                string strMessage = "";
                string idAddenda = "";
                doc.LoadXml(strXMLResponse);
                // Both attributes must be present to be read. If either is missing, the ID stays
                // empty and is checked as such below.
                if (doc.DocumentElement.HasAttribute(LocaleSource.GetString(70510)) && doc.DocumentElement.HasAttribute(LocaleSource.GetString(70043)))
                {
                    strErrorID = doc.DocumentElement.Attributes[LocaleSource.GetString(70510)].Value;
                    strMessage = doc.DocumentElement.Attributes[LocaleSource.GetString(70043)].Value;
                }
                if (strErrorID != LocaleSource.GetString(77255))
                {
                    errorMSJ = LocaleSource.GetString(77258) + strMessage;
                    return false;
                }

                // Only the first node whose two child elements match the wanted values,
                // case-insensitively, supplies the ID. If a node lacks one of the named children,
                // the indexer returns null and the resulting NullReferenceException ends in the
                // general catch below.
                foreach (XmlNode node in doc.DocumentElement.SelectNodes(LocaleSource.GetString(76409)))
                {
                    if (node[LocaleSource.GetString(68768)].InnerText.Equals(LocaleSource.GetString(77297), StringComparison.InvariantCultureIgnoreCase)
                      && node[LocaleSource.GetString(77326)].InnerText.Equals(LocaleSource.GetString(77351), StringComparison.InvariantCultureIgnoreCase))
                    {
                        idAddenda = node[LocaleSource.GetString(77362)].InnerText;
                        break;
                    }
                }
                if (idAddenda == "")
                {
                    errorMSJ = LocaleSource.GetString(77375);
                    return false;
                }
                // The second reply is loaded into the same XmlDocument, so LoadXml replaces the
                // first reply entirely. The code and message are reset so that a reply missing its
                // attributes cannot inherit the earlier values.
                strXMLResponse = oWS.activaAddenda(numCertificado, adenda, idAddenda, LocaleSource.GetString(77351));
                strErrorID = "";
                strMessage = "";
                doc.LoadXml(strXMLResponse);
                if (doc.DocumentElement.HasAttribute(LocaleSource.GetString(70510)) && doc.DocumentElement.HasAttribute(LocaleSource.GetString(70043)))
                {
                    strErrorID = doc.DocumentElement.Attributes[LocaleSource.GetString(70510)].Value;
                    strMessage = doc.DocumentElement.Attributes[LocaleSource.GetString(70043)].Value;
                }
                if (strErrorID == LocaleSource.GetString(77255))
                {
                    return true;
                }
                errorMSJ = LocaleSource.GetString(77410) + strMessage;
                return false;
            }
            catch (FaultException ex)
            {
                // The catches run from most to least specific. FaultException derives from
                // CommunicationException, so it must come first or a SOAP fault would get the
                // generic communication prefix.
                errorMSJ = LocaleSource.GetString(77487) + ex.Message;
                return false;
            }
            catch (CommunicationException ex)
            {
                errorMSJ = LocaleSource.GetString(71594) + ex.Message;
                return false;
            }
            catch (TimeoutException ex)
            {
                errorMSJ = LocaleSource.GetString(71673) + ex.Message;
                return false;
            }
            catch (Exception ex)
            {
                errorMSJ = LocaleSource.GetString(77558) + ex.Message;
                return false;
            }
            finally
            {
                CloseConnectionWS(oWS);
            }
        }

        /// <summary>
        /// Close is tried only when the channel is not faulted. If the channel is faulted, or Close
        /// throws a CommunicationException or TimeoutException, success stays false and the finally
        /// block calls Abort, whose own exceptions are ignored. Any other exception from Close is
        /// rethrown after the Abort attempt. A null or already closed client is left alone.
        /// </summary>
        private static void CloseConnectionWS(ICommunicationObject wsClient)
        {
            bool success = false;
            if (wsClient == null || wsClient.State == CommunicationState.Closed)
            {
                return;
            }
            try
            {
                if (wsClient.State != CommunicationState.Faulted)
                {
                    wsClient.Close();
                    success = true;
                }
            }
            catch (CommunicationException)
            {
            }
            catch (TimeoutException)
            {
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (!success)
                {
                    try
                    {
                        wsClient.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
