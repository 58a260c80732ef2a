// Stand-in for the certificate-series web service (listaAddendas and activaAddenda), which can't be
// had here. It listens on this machine only, keeps the entries of a data file in memory
// (certificate;addenda;id;type;status, one a line) and answers the SOAP 1.1 calls from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace DocumentSigning
{
    internal static class Program
    {
        private const string ServiceNamespace = "http://localhost/cfdipac/server_WS";
        private const string FailureCode = "1";

        private static void Main(string[] args)
        {
            List<string[]> entries = File.ReadAllLines(args[0]).Where(x => x.Trim() != "").Select(x => x.Split(';')).ToList();
            HttpListener listener = new HttpListener();
            string prefix = new Uri(LocaleSource.GetString(76776)).GetLeftPart(UriPartial.Authority) + "/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("AddendaService listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlElement operation = request.DocumentElement.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].ChildNodes.OfType<XmlElement>().First();
                Func<string, string> argument = name => operation.ChildNodes.OfType<XmlElement>().First(x => x.LocalName == name).InnerText;
                string rfc = argument("rfc"), password = argument("password");
                List<string[]> owned = entries.Where(x => x[0] == rfc && x[1] == password).ToList();
                string reply;
                if (owned.Count == 0)
                {
                    reply = Reply(FailureCode, "unknown certificate or addenda", "");
                }
                else if (operation.LocalName == "listaAddendas")
                {
                    reply = Reply(LocaleSource.GetString(77255), "ok", string.Concat(owned.Select(x => string.Format("<{0}><{1}>{4}</{1}><{2}>{5}</{2}><{3}>{6}</{3}></{0}>",
                        LocaleSource.GetString(76409), LocaleSource.GetString(68768), LocaleSource.GetString(77326), LocaleSource.GetString(77362),
                        SecurityElement.Escape(x[3]), SecurityElement.Escape(x[4]), SecurityElement.Escape(x[2])))));
                }
                else
                {
                    string[] entry = owned.FirstOrDefault(x => x[2] == argument("codigo"));
                    if (entry == null || entry[4] != argument("tprograma"))
                    {
                        reply = Reply(FailureCode, entry == null ? "no such addenda id" : "addenda status is " + entry[4], "");
                    }
                    else
                    {
                        entry[4] = "activated";
                        reply = Reply(LocaleSource.GetString(77255), "activated", "");
                    }
                }
                byte[] body = Encoding.UTF8.GetBytes(string.Format("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><{0}Response xmlns=\"{1}\"><result>{2}</result></{0}Response></s:Body></s:Envelope>",
                    operation.LocalName, ServiceNamespace, SecurityElement.Escape(reply)));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static string Reply(string code, string message, string children)
        {
            return string.Format("<reply {0}=\"{1}\" {2}=\"{3}\">{4}</reply>", LocaleSource.GetString(70510), SecurityElement.Escape(code),
                LocaleSource.GetString(70043), SecurityElement.Escape(message), children);
        }
    }
}
