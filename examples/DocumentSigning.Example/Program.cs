using System;
using System.Globalization;
using System.Xml;

namespace DocumentSigning.Example
{
    /// <summary>
    /// Calls the library as a caller would, one verb a job, and prints what comes back.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string verb = args.Length > 0 ? args[0] : "";
            if (verb == "validate" && args.Length == 3)
            {
                XmlDocument document = new XmlDocument();
                document.Load(args[1]);
                string result = "";
                string rules = FileHelper.ReadTextFile(args[2], ref result);
                bool valid = new ReportValidator(document, rules).Validate(ref result);
                Console.WriteLine(valid ? "valid" : result);
            }
            else if ((verb == "stamp" || verb == "unstamp") && (args.Length == 3 || args.Length == 4))
            {
                XmlDocument document = new XmlDocument();
                document.Load(args[1]);
                bool emitterAddenda = args.Length == 4 && args[3] == "emitter";
                if (verb == "stamp")
                {
                    bool resultAddenda = false;
                    XmlSignatureHelper.AddSignatureVersion(ref document, ref resultAddenda, emitterAddenda);
                    Console.WriteLine("resultAddenda: " + resultAddenda);
                }
                else
                {
                    XmlSignatureHelper.RemoveSignatureNodes(ref document, emitterAddenda);
                }
                document.Save(args[2]);
            }
            else if (verb == "qr" && (args.Length == 7 || args.Length == 8))
            {
                decimal total = decimal.Parse(args[3], CultureInfo.InvariantCulture);
                byte[] image = args.Length == 8
                    ? QrCodeGenerator.CreateQrCodeFromFields(args[1], args[7], args[2], total, args[4], args[5])
                    : QrCodeGenerator.CreateQrCodeBytes(args[1], args[2], total, args[4], args[5]);
                if (image != null && FileHelper.WriteFileBytes(args[6], image))
                    Console.WriteLine(image.Length + " bytes written to " + args[6]);
                else
                    Console.WriteLine("no code was made");
            }
            else if (verb == "addenda" && (args.Length == 4 || args.Length == 5))
            {
                string errorMSJ = "";
                ServiceEndpoints.EndpointKind ambiente = (ServiceEndpoints.EndpointKind)Enum.Parse(typeof(ServiceEndpoints.EndpointKind), "Type" + args[3]);
                bool result = AddendaClient.RequestAddenda(args[1], args[2], ambiente, ref errorMSJ, args.Length == 5 ? args[4] : "");
                Console.WriteLine(result + " " + errorMSJ);
            }
            else
            {
                Console.WriteLine("usage: validate <report.xml> <rules.txt> | stamp|unstamp <in.xml> <out.xml> [emitter] | qr <rfcEmisor> <rfcReceptor> <total> <uuid> <sello> <out.png> [tipoComprobante] | addenda <numCertificado> <adenda> <Test|Production|PruebasAppDigital> [rfcReceptor]");
                return 1;
            }
            return 0;
        }
    }
}
