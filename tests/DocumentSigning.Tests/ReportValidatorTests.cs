using System;
using System.IO;
using System.Xml;
using Xunit;

namespace DocumentSigning.Tests
{
    public class ReportValidatorTests
    {
        private static string Read(string name)
        {
            return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name));
        }

        private static bool Validate(string report, string rules, ref string result)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(report);
            return new ReportValidator(document, rules).Validate(ref result);
        }

        [Fact]
        public void ValidReportPasses()
        {
            string result = null;
            Assert.True(Validate(Read("report.xml"), Read("rules.txt"), ref result), result);
            Assert.Equal("", result);
        }

        // Each case edits the report or the rules of the valid pair and names an error line it must give.
        [Theory]
        [InlineData("ddv_sifra_prekrskovalnega_zavezanca=\"100,10\"", "ddv_sifra_prekrskovalnega_zavezanca=\"90,00\"", "error.s89432s89445 90,00 100,10")]
        [InlineData("smer_dav=\"s46207\"", "smer_dav=\"XX\"", "error.pipi:Podatki_o_ddv/@r1_vrednostNapacna vrednost za ddv XX")]
        [InlineData("datum_placila=\"2019-03-15\"", "datum_placila=\"2019-04-15\"", "error.s97732Neskladje mesec 3 vsota mesecev")]
        [InlineData("leto=\"2019\"", "leto=\"2018\"", "error.Postavke_obrazca/Podatki_o_obrazcu/@letoZamik leto 2018")]
        [InlineData("st_obrazcev=\"1\"", "st_obrazcev=\"NA\"", "error.Obrazci_ddv/@st_obrazcevStevilo obrazcev NA")]
        [InlineData("tip_sporocila=\"WF1\"", "tip_sporocila=\"WF2\"", "error.Postavke_obrazca/Obrazec_ddvs105222 WF2")]
        [InlineData("Rate=2019", "Rate=2020", "error.pipi:Podatki_o_ddv/@r15a_vrednostNapacna vr. bc pri stopnji 100,10 s46207")]
        [InlineData("racun_prejemnika=\"si56191000000123438\"", "racun_prejemnika=\"SI56191000000123439\"", "error.pipi:Racun/@racun_prejemnikaNeskladje med sifro SI56191000000123439 in racunom SI56 1910 0000 0123 438")]
        public void FaultsGiveTheirErrorLines(string original, string changed, string expected)
        {
            string report = Read("report.xml");
            string rules = Read("rules.txt");
            Assert.True(report.Contains(original) || rules.Contains(original));
            string result = null;
            Assert.False(Validate(report.Replace(original, changed), rules.Replace(original, changed), ref result));
            Assert.Contains(expected, result);
        }

        [Fact]
        public void EmptyRulesAreRefusedBeforeTheDocumentIsRead()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<report />");
            Assert.Throws<Exception>(() => new ReportValidator(document, ""));
        }

        [Fact]
        public void IbanCheckDigitsAreVerified()
        {
            RuleSet rules = new RuleSet("Algorithm=SHA256", new DateTime(2019, 3, 31));
            Assert.True(rules.IsValidIban("SI56 1910 0000 0123 438"));
            Assert.False(rules.IsValidIban("SI56 1910 0000 0123 439"));
        }

        [Fact]
        public void RatesComeFromTheHighestLowestAmountInForce()
        {
            RuleSet rules = new RuleSet("Rate=2019;d;0;0.05;0.1\n\n2019-01-01 Rate=2019;d;1000;0.08;0.2\n2019-06-01 Rate=2019;d;500;0.01;0.02", new DateTime(2019, 3, 31));
            decimal reduced = 0, general = 0;
            Assert.True(rules.TryGetRates(999, "d", 2019, ref reduced, ref general));
            Assert.Equal(0.05m, reduced);
            Assert.Equal(0.1m, general);
            Assert.True(rules.TryGetRates(1000, "d", 2019, ref reduced, ref general));
            Assert.Equal(0.08m, reduced);
            Assert.Equal(0.2m, general);
            Assert.False(rules.TryGetRates(1000, "d", 2020, ref reduced, ref general));
            Assert.Throws<FormatException>(() => new RuleSet("Rate=2019;d", DateTime.Today));
        }
    }
}
