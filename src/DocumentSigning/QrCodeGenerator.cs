/*
 * Renders invoice identification data as a 230 by 230 pixel QR code with ZXing and returns the
 * image as a byte array, or null if anything fails. Both public methods build the same six-value
 * text from one format string and differ only in the localized base URL placed first. They share
 * GetImageStreamBytes for the bitmap-to-bytes step.
 */
using System;
using System.Text;
using System.Drawing;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace DocumentSigning
{
    internal sealed class QrCodeGenerator
    {
        /// <summary>
        /// Only the last eight characters of sello enter the code: for a 344-character seal,
        /// Substring(336, 8) takes characters 336 to 343. A seal that is null or shorter than eight
        /// characters throws inside the try, and the method returns null.
        /// </summary>
        public static byte[] CreateQrCodeBytes(string rfcEmisor, string rfcReceptor, decimal total, string guid_CFDi, string sello)
        {
            try
            {
                string urlComprobante = LocaleSource.GetString(77581);
                string qrTextData = string.Format(LocaleSource.GetString(77708), urlComprobante, guid_CFDi, rfcEmisor, rfcReceptor, total, sello.Substring(sello.Length - 8, 8));
                var barcodeWriter = new BarcodeWriter();
                // DisableECI leaves the ECI marker out of the symbol, and the character set name
                // comes from LocaleSource.
                var encodingOptions = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = LocaleSource.GetString(77840),
                };
                encodingOptions.Width = 230;
                encodingOptions.Height = 230; 
                barcodeWriter.Options = encodingOptions;
                barcodeWriter.Format = BarcodeFormat.QR_CODE;

                // The bitmap is disposed after conversion, and the returned byte array does not
                // depend on it.
                using (Bitmap bm = barcodeWriter.Write(qrTextData))
                {
                    byte[] arrayQR_ImagenBytes = GetImageStreamBytes(bm);
                    return arrayQR_ImagenBytes;
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Follows the same steps as CreateQrCodeBytes, with the base URL read from a different
        /// LocaleSource entry.
        /// </summary>
        public static byte[] CreateQrCodeFromFields(string rfcEmisor, string tipoComprobante, string rfcReceptor, decimal total, string guid_CFDi, string sello)
        {
            try
            {
                string urlComprobante = LocaleSource.GetString(77851);
                string qrTextData = string.Format(LocaleSource.GetString(77708), urlComprobante, guid_CFDi, rfcEmisor, rfcReceptor, total, sello.Substring(sello.Length - 8, 8));
                var barcodeWriter = new BarcodeWriter();
                var encodingOptions = new QrCodeEncodingOptions
                {
                    DisableECI = true,
                    CharacterSet = LocaleSource.GetString(77840),
                };
                encodingOptions.Width = 230;
                encodingOptions.Height = 230;
                barcodeWriter.Options = encodingOptions;
                barcodeWriter.Format = BarcodeFormat.QR_CODE;

                using (Bitmap bm = barcodeWriter.Write(qrTextData))
                {
                    byte[] arrayQR_ImagenBytes = GetImageStreamBytes(bm);
                    return arrayQR_ImagenBytes;
                }
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// ImageConverter's type conversion to byte[] serializes the bitmap into a new array.
        /// </summary>
        private static byte[] GetImageStreamBytes(Bitmap image)
        {
            ImageConverter imageConverter = new ImageConverter();
            return (byte[])imageConverter.ConvertTo(image, typeof(byte[]));
        }
    }
}
