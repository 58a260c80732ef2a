using System;
using System.Diagnostics;
using Xunit;

namespace DocumentSigning.Tests
{
    /// <summary>
    /// Runs the stand-in certificate-series service on this machine for the tests of one class.
    /// </summary>
    public sealed class AddendaServiceFixture : IDisposable
    {
        private readonly Process service;

        public AddendaServiceFixture()
        {
            service = Process.Start(new ProcessStartInfo("mono", "AddendaService.exe addendas.txt")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            service.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            Process.GetProcessById(service.Id).Kill();
        }
    }

    public class AddendaClientTests : IClassFixture<AddendaServiceFixture>
    {
        private const string Certificate = "30001000000400002434";

        [Fact]
        public void MatchingAddendaIsActivatedOnce()
        {
            string errorMSJ = null;
            Assert.True(AddendaClient.RequestAddenda(Certificate, "ADDENDA1", ServiceEndpoints.EndpointKind.TypeTest, ref errorMSJ), errorMSJ);
            Assert.Equal("", errorMSJ);
            Assert.False(AddendaClient.RequestAddenda(Certificate, "ADDENDA1", ServiceEndpoints.EndpointKind.TypeTest, ref errorMSJ));
            Assert.Equal(LocaleSource.GetString(77375), errorMSJ);
        }

        [Fact]
        public void FailuresAreReportedInErrorMessage()
        {
            string errorMSJ = null;
            Assert.False(AddendaClient.RequestAddenda("", "ADDENDA1", ServiceEndpoints.EndpointKind.TypeTest, ref errorMSJ));
            Assert.Equal(LocaleSource.GetString(76604), errorMSJ);
            Assert.True(AddendaClient.RequestAddenda("unknown", "ADDENDA1", ServiceEndpoints.EndpointKind.TypeTest, ref errorMSJ, LocaleSource.GetString(76687)));
            Assert.False(AddendaClient.RequestAddenda("unknown", "ADDENDA1", ServiceEndpoints.EndpointKind.TypeTest, ref errorMSJ));
            Assert.StartsWith(LocaleSource.GetString(77258), errorMSJ);
            Assert.False(AddendaClient.RequestAddenda(Certificate, "ADDENDA1", ServiceEndpoints.EndpointKind.TypeProduction, ref errorMSJ));
            Assert.StartsWith(LocaleSource.GetString(71594), errorMSJ);
        }
    }
}
