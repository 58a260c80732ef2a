using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;
using ZXing;

namespace DocumentSigning.Tests
{
    public class QrCodeGeneratorTests
    {
        private static string Decode(byte[] bytes)
        {
            using (Bitmap bitmap = new Bitmap(new MemoryStream(bytes)))
            {
                return new BarcodeReader().Decode(bitmap).Text;
            }
        }

        [Fact]
        public void BothMethodsEncodeTheVerificationFields()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string seal = "SEALSTART12345678";
            string text = Decode(QrCodeGenerator.CreateQrCodeBytes("AAA010101AAA", "BBB020202BBB", 123.45m, "5fb2822e-396b-4e2a-a1d2-b3e3c1b0e1f1", seal));
            string fromFields = Decode(QrCodeGenerator.CreateQrCodeFromFields("AAA010101AAA", "I", "BBB020202BBB", 123.45m, "5fb2822e-396b-4e2a-a1d2-b3e3c1b0e1f1", seal));
            foreach (string part in new[] { "5fb2822e-396b-4e2a-a1d2-b3e3c1b0e1f1", "AAA010101AAA", "BBB020202BBB", "123.45", "12345678" })
            {
                Assert.Contains(part, text);
                Assert.Contains(part, fromFields);
            }
            Assert.DoesNotContain("SEALSTART", text);
            Assert.Contains(LocaleSource.GetString(77581), text);
            Assert.Contains(LocaleSource.GetString(77851), fromFields);
        }

        [Fact]
        public void ShortSealGivesNoCode()
        {
            Assert.Null(QrCodeGenerator.CreateQrCodeBytes("AAA010101AAA", "BBB020202BBB", 1m, "uuid", "1234567"));
        }
    }
}
