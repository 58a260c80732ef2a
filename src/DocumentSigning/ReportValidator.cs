/*
 * Checks a signed VAT report held as an XmlDocument against a rule set and collects every failed
 * check as a line of text instead of stopping at the first one. The constructor sets the thread
 * culture, builds the RuleSet from the rules text and the root's zapadnost date, and keeps both a
 * DOM view and a LINQ to XML view of the same report. Validate clears the error text, then runs
 * the message-type, form-count, period, totals and tax-data checks in that order. The period check
 * stores the report year that the later rate lookups need. Totals and tax data pass each of their
 * entries and items to per-entry and per-item checks, and all checks append formatted messages to
 * the shared errors string.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Threading;
using System.Globalization;
 
namespace DocumentSigning
{
    /// <summary>
    /// All state lives in instance fields that each Validate run resets or overwrites, so calls on
    /// one instance must not overlap.
    /// </summary>
    internal sealed class ReportValidator
    {
        /// <summary>
        /// DOM view of the report; the XPath queries that use namespaceManager run against it.
        /// </summary>
        private XmlDocument document;
        /// <summary>
        /// LINQ to XML tree built once from document in the constructor, so edits made to document
        /// afterwards do not reach it.
        /// </summary>
        private XDocument xDocument;
        /// <summary>
        /// Resolves the ds, pipi, ddv and XAdES prefixes for queries on both views; it is built on
        /// document's name table.
        /// </summary>
        private XmlNamespaceManager namespaceManager;
        /// <summary>
        /// Answers validity and rate questions; its due date comes from the report root and is
        /// fixed at construction.
        /// </summary>
        private RuleSet ruleSet;
        /// <summary>
        /// Holds the last XPathEvaluate result; each use assigns it just before reading it.
        /// </summary>
        private object xpathResult;
        /// <summary>
        /// Report year, set by ValidatePeriod and read by the rate lookups in ValidateEntry and
        /// ValidateTaxData; it stays 0 until ValidatePeriod has run.
        /// </summary>
        private Int32 year;
        /// <summary>
        /// Collected error lines; an empty string means no check failed.
        /// </summary>
        private String errors = "";
        // Rounding mode (nacin zaokrozevanja), AwayFromZero unless the constructor is given another
        private MidpointRounding roundingMode = MidpointRounding.AwayFromZero;
        /// <summary>
        /// Line terminator that FormatError appends to each error line.
        /// </summary>
        internal static readonly string LineBreak = Environment.NewLine;
        /// <summary>
        /// LINQ to XML counterpart of the ds prefix, used to reach Signature/SignedInfo in
        /// ValidateTotals.
        /// </summary>
        private XNamespace dsNamespace = "http://www.w3.org/2000/09/xmldsig#";
        /// <summary>
        /// Same URI as the pipi and ddv prefixes, so the LINQ lookups in ValidateTaxData reach the
        /// same elements as the XPath queries.
        /// </summary>
        private XNamespace signatureNamespace = "http://signature.example/v1";
        /// <summary>
        /// Sets the culture before any parsing, so the zapadnost date here and every later Convert
        /// or decimal.Parse call follow sl-SI rules, where the decimal separator is a comma. The
        /// culture change stays on the calling thread after the constructor returns.
        /// </summary>
        public ReportValidator(XmlDocument source, string rules, MidpointRounding rounding = MidpointRounding.AwayFromZero)
        {
            roundingMode = rounding;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("sl-SI", false);
            errors = "";
            // A null report, a report with no content, or empty rules throws before the root is
            // read. The root must carry zapadnost, or the next line throws.
            if (source == null || source.InnerXml.Length == 0 || string.IsNullOrEmpty(rules))
            {
                throw new Exception("Prazni vhodni podatki");
            }
            ruleSet = new RuleSet(rules, Convert.ToDateTime(source.DocumentElement.Attributes["zapadnost"].Value));
            document = source;
            // XmlNodeReader streams the DOM into a new XDocument, so both views start with the
            // same content.
            xDocument = XDocument.Load(new XmlNodeReader(document));
            InitializeNamespaces();
        }
        /// <summary>
        /// pipi and ddv are both bound to the same URI, so XPath written with either prefix selects
        /// the same nodes.
        /// </summary>
        private void InitializeNamespaces()
        {
            namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");
            namespaceManager.AddNamespace("pipi", "http://signature.example/v1");
            namespaceManager.AddNamespace("ddv", "http://signature.example/v1");
            namespaceManager.AddNamespace("XAdES", "http://uri.etsi.org/01903/v1.3.2#");
        }
        private String FormatError(String path, String message)
        {
            if (message.EndsWith("."))
            {
                message = message.TrimEnd('.');
            }
            return String.Format("error.{0}{1}{2}", path, message, LineBreak);
        }
        /// <summary>
        /// ValidatePeriod must run before ValidateTotals and ValidateTaxData, because it sets year.
        /// If any check meets a missing element or attribute, it throws out of Validate and result
        /// is left unchanged. Returns true only when no check appended any text.
        /// </summary>
        public Boolean Validate(ref String result)
        {
            errors = "";
            ValidateMessageType();
            ValidateFormCount();
            ValidatePeriod();
            ValidateTotals();
            ValidateTaxData();

            result = errors;
            return errors == "";
        }
        /// <summary>
        /// Compares the totals declared on the tax-data node with sums over its Postavke children,
        /// then checks each item. Sums are kept unrounded and are rounded to two decimals with
        /// roundingMode only when compared. Example: a base sum of 10.125 is compared as 10.13
        /// under AwayFromZero but as 10.12 under ToEven.
        /// </summary>
        private void ValidateTaxData()
        {
            // SelectSingleNode returns only the first match; if there is none, the next line
            // throws.
            XmlNode node = document.DocumentElement.SelectSingleNode("pipi:Postavke_obrazca/pipi:obrazec_ddv/pipi:Podatki_o_ddv", namespaceManager);
            String direction = node.Attributes["smer_dav"].Value;
            XElement element = NodeConverter.ToXElement(node);
            // count() makes XPathEvaluate return a double, which Convert.ToInt32 turns into the
            // item count checked further down.
            xpathResult = element.XPathEvaluate("count(ancestor::ddv:Podatki_o_ddv/preceding-sibling::ddv:Podatki_o_ddv)", namespaceManager);
            var itemCount = xpathResult != null ? Convert.ToInt32(xpathResult) : 0;
            var declaredBase = Convert.ToDecimal(node.Attributes["ddv_sifra_prekrskovalnega_zavezanca"].Value);
            // Each Podatki_o_ddv child under Postavke must have a parseable r15b_vrednost; an
            // empty set sums to 0.
            var baseSum = element.Element(signatureNamespace + "Postavke").Elements(signatureNamespace + "Podatki_o_ddv").Select(x => decimal.Parse(x.Attribute("r15b_vrednost").Value)).Sum();
            var declaredTax = Convert.ToDecimal(node.Attributes["skupna_davcna_obveznost_1500"].Value);
            // Only children whose ddv_stopnja equals the looked-up string count toward the tax
            // sum.
            var taxSum = element.Descendants(signatureNamespace + "Postavke").Elements(signatureNamespace + "Podatki_o_ddv").Elements(signatureNamespace + LocaleSource.GetString(88481)).Where(x => (String)x.Attribute("ddv_stopnja") == LocaleSource.GetString(46207)).Select(x => decimal.Parse(x.Attribute("r16_vrednost").Value)).Sum();
            var declaredOutput = Convert.ToDecimal(node.Attributes["skupna_donosnost_1520"].Value);
            var declaredReduced = Convert.ToDecimal(node.Attributes["dolgovani_ddv_za_odpravo_dvojne_davcne_obveznosti_1770_177"].Value);
            decimal outputRate = 0;
            decimal reducedRate = 0;
            Boolean hasRates = false;
            var declaredLiability = Convert.ToDecimal(node.Attributes["ddv_na_uvozu_1770_177a"].Value);
            var declaredImport = Convert.ToDecimal(node.Attributes[LocaleSource.GetString(88659)].Value);
            var importSum = element.Descendants(signatureNamespace + "Postavke").Elements(signatureNamespace + "Podatki_o_ddv").Elements(signatureNamespace + LocaleSource.GetString(88708)).Select(x => decimal.Parse(x.Attribute("r16_vrednost").Value)).Sum();
            // Counts preceding siblings minus those with ddv_sifra 1600; the result decides
            // whether the line attribute checked below must be present.
            xpathResult = element.XPathEvaluate("count(ancestor::ddv:Podatki_o_ddv/preceding-sibling::ddv:Podatki_o_ddv) - count(ancestor::ddv:Podatki_o_ddv/preceding-sibling::ddv:Podatki_o_ddv[@ddv_sifra=1600])", namespaceManager);
            var reportedCount = xpathResult != null ? Convert.ToInt32(xpathResult) : 0;
            var lineSum = element.Descendants(signatureNamespace + "Postavke").Elements(signatureNamespace + "Podatki_o_ddv").Elements(signatureNamespace + LocaleSource.GetString(89021)).Select(x => decimal.Parse(x.Attribute(LocaleSource.GetString(106012)).Value)).Sum();

            // A direction that fails the rule set is reported, but the checks below still use it.
            var directionValid = ruleSet.IsValid(RuleSet.RuleKind.TaxDirection, direction);
            if (!directionValid)
            {
                errors += FormatError("pipi:Podatki_o_ddv/@r1_vrednost", String.Format("Napacna vrednost za ddv {0}", direction));
            }
            // The declared count attribute is compared as an integer with the XPath count.
            if (Convert.ToInt32(node.Attributes[LocaleSource.GetString(89204)].Value) != itemCount)
            {
                errors += FormatError(LocaleSource.GetString(89219), String.Format(LocaleSource.GetString(89232), node.Attributes[LocaleSource.GetString(89204)].Value, itemCount));
            }
            if (declaredBase != Round(baseSum, 2, roundingMode))
            {
                errors += FormatError(LocaleSource.GetString(89432), String.Format(LocaleSource.GetString(89445), declaredBase, Round(baseSum, 2, roundingMode)));
            }
            if (declaredTax != Round(taxSum, 2, roundingMode))
            {
                errors += FormatError(LocaleSource.GetString(89817), String.Format(LocaleSource.GetString(89830), declaredTax, Round(taxSum, 2, roundingMode)));
            }
            // TryGetRates fills both rates by reference. If it fails they stay 0 and hasRates
            // stays false, so the output check and the reduced check each report an error instead
            // of comparing.
            if (ruleSet.TryGetRates(baseSum, direction, year, ref reducedRate, ref outputRate))
            {
                hasRates = true;
                // Example: a baseSum of 1000 and an outputRate of 0.22 give 220.00.
                decimal expectedOutput = Round(baseSum * outputRate, 2, roundingMode);
                if (declaredOutput != expectedOutput)
                {
                    errors += 
                        FormatError("pipi:Podatki_o_ddv/@r15a_vrednost", 
                        String.Format("Napacna vrednost vrednost (r15a_vrednost = r15b_vrednost * stopnja / 100):" + Environment.NewLine + 
                        "r15b_vrednost ({0}) * {1}% = r15a_vrednost ({2}), prikazana kot {3}", 
                        new Object[]
                        {
                            declaredOutput,
                            declaredBase,
                            outputRate,
                            expectedOutput,
                            baseSum,
                            expectedOutput
                        }));
                }
            }
            else
            {
                errors += 
                    FormatError("pipi:Podatki_o_ddv/@r15a_vrednost", 
                    String.Format("Napacna vr. bc pri stopnji {0} {1} ", declaredBase, direction));
            }
            decimal expectedReduced;
            if (hasRates)
            {
                expectedReduced = Round(baseSum * reducedRate, 2, roundingMode);
                if (declaredReduced != expectedReduced)
                {
                    errors +=
                        FormatError("pipi:Podatki_o_ddv/@r16b_vrednost",
                        String.Format("Napacna vrednost vrednost (r16_vrednost = r16b_vrednost * stopnja / 100):" + Environment.NewLine + 
                        "r16b_vrednost ({0}) * {1}% = r16_vrednost ({2}), prikazana kot {3}",
                        new Object[]
                        {
                            declaredReduced,
                            declaredBase,
                            reducedRate,
                            expectedReduced,
                            baseSum,
                            expectedReduced
                        }));
                }
            }
            else
            {
                errors += FormatError("pipi:Podatki_o_ddv/@r16b_vrednost", String.Format("Napacna vrednost bc {0} {1}", declaredBase, direction));
            }
            // Compared exactly with no rounding, since all three values are declared attributes.
            if (declaredLiability != declaredTax - declaredOutput)
            {
                errors += FormatError("pipi:Postavke_obrazca/pipi:obrazec_ddv/pipi:Podatki_o_ddv/@r16_vrednost", String.Format("Skupna davcna obveznost se razlikuje od interno izracunane {0} od {1}", declaredLiability, (declaredTax - declaredOutput)));
            }
            if (declaredImport != Round(importSum, 2, roundingMode))
            {
                errors += FormatError("{\"skupna_donosnost_1520\":{\"id\":\"10306\",\"itemTypeId\":\"ddv-912\", \"language\":\"sl-SI\"}}", String.Format("Neskladje {0} ustreza {1}", declaredImport, Round(importSum, 2, roundingMode)));
            }
            // A positive count requires the line attribute, whose value must equal the rounded
            // line sum. A count of zero or less forbids the attribute.
            if (reportedCount > 0)
            {
                XmlAttribute lineAttribute = node.Attributes[LocaleSource.GetString(93824)];
                if (lineAttribute == null)
                {
                    errors += FormatError(LocaleSource.GetString(93891), String.Format("Sifra r15_{0} mora obstajati zaradi steje prikaza st. ddv oseb", reportedCount));
                }
                else if (Convert.ToDecimal(node.Attributes[LocaleSource.GetString(93824)].Value) != Round(lineSum, 2, roundingMode))
                {
                    errors += FormatError(LocaleSource.GetString(93891), String.Format(LocaleSource.GetString(94654), node.Attributes[LocaleSource.GetString(93824)].Value, Round(lineSum, 2, roundingMode)));
                }
            }
            else if (node.Attributes[LocaleSource.GetString(93824)] != null)
            {
                errors += FormatError(LocaleSource.GetString(93891), String.Format("Sifra r15_{0} ne sme obstajati zaradi prikaza st. ddv oseb, saj sporocec ne vsebuje nobene postavke", ""));
            }
            // Items are taken only from the node's first child; the node must have one, or this
            // line throws.
            foreach (XmlNode child in node.FirstChild.ChildNodes)
            {
                this.ValidateItem(child);
            }
        }
        /// <summary>
        /// Checks one item: its reference, sender and recipient accounts, payment month, amount
        /// against the signature total, converted value and algorithm. ds:Signature and pipi:Racun
        /// are found by qualified name, so the item must use exactly those prefixes; the bindings
        /// in namespaceManager do not apply here.
        /// </summary>
        private void ValidateItem(XmlNode item)
        {
            XmlNode signature = item["ds:Signature"];
            XmlNode account = item["pipi:Racun"];
            DateTime paymentDate = Convert.ToDateTime(item.Attributes["datum_placila"].Value);
            // Read again for every item from the same root node.
            Int32 monthSum = Convert.ToInt32(document.DocumentElement.SelectSingleNode("pipi:Kontrolna_vsota_mesecev", namespaceManager).Attributes["vsota_mesecev"].Value);
            Decimal amount = Convert.ToDecimal(item.Attributes["r15b_vrednost"].Value);
            Decimal total = Convert.ToDecimal(signature.Attributes["skupna_vrednost"].Value);
            var referenceValid = ruleSet.IsValid(RuleSet.RuleKind.Reference, item.Attributes["referencna_stevilka"].Value);
            if (!referenceValid)
                errors += FormatError(@"pipi:Kontrolna_vsota_mesecev/@vsota_mesecev", String.Format("Napacna referenca {0}", item.Attributes["referencna_stevilka"].Value));
            var accountValid = ruleSet.IsValid(RuleSet.RuleKind.Account, item.Attributes["racun_oddajatelja"].Value);
            if (!accountValid)
                errors += FormatError("pipi:Racun/@vrstavirtnegaracuna", String.Format("Napacen IBAN racuna {0}", item.Attributes["racun_oddajatelja"].Value));
            // When the sender account is an IBAN, the recipient attribute is required and must
            // match it through AccountsMatch. Otherwise any recipient attribute is reported.
            Boolean senderIsIban = ruleSet.IsValidIban(item.Attributes["racun_oddajatelja"].Value);
            if (senderIsIban)
            {
                XmlAttribute recipient = item.Attributes["racun_prejemnika"];
                if (recipient == null)
                    errors += FormatError("pipi:Racun/@racun_prejemnika", String.Format("Obstaja sifra IBAN racuna prejemnika {0}", item.Attributes["racun_oddajatelja"].Value));
                else if (!ruleSet.AccountsMatch(item.Attributes["racun_oddajatelja"].Value, item.Attributes["racun_prejemnika"].Value))
                {
                    errors += FormatError("pipi:Racun/@racun_prejemnika", 
                        String.Format("Neskladje med sifro {0} in racunom {1}", 
                        new Object[]
                        {
                            item.Attributes["racun_prejemnika"].Value,
                            item.Attributes["racun_oddajatelja"].Value
                        }));
                }
            }
            else if (item.Attributes["racun_prejemnika"] != null)
            {
                errors += FormatError("pipi:Racun/@racun_prejemnika", String.Format("{0}", item.Attributes["racun_prejemnika"].Value, item.Attributes["racun_oddajatelja"].Value));
            }
            // paymentDate must fall in the month given by vsota_mesecev and not after the end of
            // the current month. GetEndOfMonth returns midnight, so a payment later on that last
            // day also fails.
            if (paymentDate.Month != monthSum || paymentDate > GetEndOfMonth(DateTime.Now))
            {
                errors += FormatError(LocaleSource.GetString(97732), String.Format("Neskladje mesec {0} vsota mesecev {1}, kulantna tolerance ob predcasnem placilu", monthSum, paymentDate, DateTime.Now.Month));
            }
            // Decimal equality ignores scale, so 10.0 and 10 compare as equal.
            if (total != amount)
            {
                errors += FormatError("pipi:Postavke/@skupna_vrednost", String.Format("Odstopanje od vrednosti skupne posiljke {0} posiljk {1}", total, amount));
            }
            // The converted value is rounded to six decimals. Example: a total of 3 at rate
            // 0.3333335 gives 1.0000005, which is compared as 1.000001 under AwayFromZero and as
            // 1.000000 under ToEven.
            if (Convert.ToDecimal(signature.Attributes["r16_vrednost"].Value) != Round(total * Convert.ToDecimal(signature.Attributes["tecaj"].Value), 6, roundingMode))
            {
                errors += FormatError(LocaleSource.GetString(98351), String.Format("Odstopanje od vrednosti faktuirane {0} v slovenski valuti {1}", signature.Attributes["r16_vrednost"].Value, Round(total * Convert.ToDecimal(signature.Attributes["tecaj"].Value), 6, roundingMode)));
            }
            // The algorithm check runs only when the item has a Racun element.
            if (account != null && !ruleSet.IsValid(RuleSet.RuleKind.Algorithm, account.Attributes["vaut"].Value))
            {
                errors += FormatError(LocaleSource.GetString(98967), String.Format("DDC alg ne ustreza {0}", account.Attributes["vaut"].Value));
            }
            // The child element named by the looked-up key must exist, and its r16_vrednost must
            // be above zero.
            if (Convert.ToDecimal(item[LocaleSource.GetString(99222)].Attributes["r16_vrednost"].Value) <= 0)
            {
                errors += FormatError(LocaleSource.GetString(99309), String.Format("Mora biti nenicelna {0}", ""));
            }
        }
        /// <summary>
        /// Returns midnight at the start of the month's last day. DaysInMonth accounts for leap
        /// years, so a February date in a leap year gives day 29.
        /// </summary>
        public DateTime GetEndOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }
        /// <summary>
        /// Cross-checks the summary node against the tax form, the signature references and the
        /// form counts, then validates each child entry against the summary's ddv.
        /// </summary>
        private void ValidateTotals()
        {
            XmlNode node = document.DocumentElement.SelectSingleNode("pipi:Vsi_obrazci/pipi:Podatki_o_obrazcu", namespaceManager);
            Decimal vat = Convert.ToDecimal(node.Attributes["ddv"].Value);
            Decimal cumulativeVat = Convert.ToDecimal(node.Attributes["komulativa_ddv"].Value);
            String unitNumber = node.Attributes["stevilka_zavoda"].Value;
            Decimal totalSent = Convert.ToDecimal(node.Attributes["skupaj_poslano"].Value);
            // This is the same tax-form attribute that ValidateTaxData compares with its base sum.
            Decimal expectedVat = Convert.ToDecimal(document.DocumentElement.SelectSingleNode("pipi:Postavke_obrazca/pipi:obrazec_ddv/pipi:Podatki_o_ddv", namespaceManager).Attributes["ddv_sifra_prekrskovalnega_zavezanca"].Value);
            // The root must have a ds:Signature child containing SignedInfo, and every Reference
            // must carry a slo attribute. Their sum is compared with skupaj_poslano.
            var referenceSum = xDocument.Root.Element(dsNamespace + "Signature").Element(dsNamespace + "SignedInfo").Elements(dsNamespace + "Reference").Select(x => decimal.Parse(x.Attribute("slo").Value)).Sum();
            var firstCount = 0;
            var secondCount = 0;
            // The same XPath template is filled with each of the two direction values, giving one
            // count per value. Either count above 1 is an error.
            xpathResult = xDocument.XPathEvaluate(String.Format(LocaleSource.GetString(99667), LocaleSource.GetString(46202)), namespaceManager);
            firstCount = xpathResult != null ? Convert.ToInt32(xpathResult) : 0;
            xpathResult = xDocument.XPathEvaluate(String.Format(LocaleSource.GetString(99667), LocaleSource.GetString(46207)), namespaceManager);
            secondCount = xpathResult != null ? Convert.ToInt32(xpathResult) : 0;
            if (vat != expectedVat)
            {
                errors += FormatError("Vsi_obrazci/Podatki_o_obrazcu/@ddv", String.Format("{0} ni enako {1}", vat, expectedVat));
            }
            if (cumulativeVat != vat)
            {
                errors += FormatError("Vsi_obrazci/Podatki_o_obrazcu/@komulativa_ddv", String.Format(LocaleSource.GetString(100119), cumulativeVat, vat));
            }
            // Exact string match, so "1" or "01" do not pass.
            if (!unitNumber.Equals("001"))
            {
                errors += FormatError("Vsi_obrazci/Podatki_o_obrazcu/@stevilka_zavoda", String.Format("Stevilka podjetja ni 001, temvec {0}", unitNumber));
            }
            if (totalSent != referenceSum)
            {
                errors += FormatError("Vsi_obrazci/Podatki_o_obrazcu/@skupaj_poslano", String.Format("{0} se ne ujema s SignedInfo slovansko vsoto: {1}", totalSent, referenceSum));
            }
            if (firstCount > 1 || secondCount > 1)
            {
                errors += FormatError("Postavke_obrazca/Podatki/@ddv", String.Format("Vecja stevilo pipi:Posiljka {0}, pipi:Obrazec_ddv {1}, v enem WF-u se lahko vpise vec pipi:Vsi_obrazci", firstCount, secondCount));
            }
            // Each child is checked against the summary ddv and must carry a slo attribute.
            foreach (XmlNode child in node.ChildNodes)
            {
                ValidateEntry(child, vat);
            }
        }
        /// <summary>
        /// Checks one summary entry: its davcna_stevilka must equal total truncated to two
        /// decimals, and its slo value must equal that figure times the rate chosen by ddv_stopnja.
        /// A missing attribute, an unknown direction or a failed rate lookup ends the check early
        /// after one error.
        /// </summary>
        private void ValidateEntry(XmlNode entry, Decimal total)
        {
            Decimal? declared = null;
            Decimal cumulative = Convert.ToDecimal(entry.Attributes["slo"].Value);
            String direction = document.DocumentElement.SelectSingleNode("pipi:Postavke_obrazca/pipi:obrazec_ddv/pipi:Podatki_o_ddv", namespaceManager).Attributes["smer_dav"].Value;
            Decimal firstRate = 0;
            Decimal secondRate = 0;
            Decimal expected = 0;

            XmlAttribute taxNumber = entry.Attributes["davcna_stevilka"];
            if (taxNumber == null)
            {
                errors += FormatError("Obrazecddv/Podatki_o_ddv/@davcna_stevilka", String.Format("Obrazec vsebuje komulativno vsoto {0} neobstojece davcne stevilke", total));
            }
            else
            {
                declared = Convert.ToDecimal(entry.Attributes["davcna_stevilka"].Value);
                // This truncates rather than rounds: 12.349 becomes 12.34, and -12.349 becomes
                // -12.34.
                if (declared != Truncate(total, 2))
                {
                    errors += FormatError("Obrazecddv/Podatki_o_ddv/@davcna_stevilka", String.Format("Obrazec vsebuje komulativno vsoto {0} neskladno s sumo ddv {1}", declared, Truncate(total, 2)));
                }
            }
            // declared is still null here only when davcna_stevilka was missing, which has already
            // been reported.
            if (declared == null || entry.Attributes["ddv_stopnja"] == null)
            {
                errors += FormatError("Obrazecddv/Podatki_o_ddv/@ddv_stopnja", String.Format(LocaleSource.GetString(103456), ""));
                return;
            }
            if (direction != LocaleSource.GetString(46202) && direction != LocaleSource.GetString(46207))
            {
                errors += FormatError("Vsi_obrazci/Podatki_o_obrazcu/@stevilka_zavoda", String.Format(LocaleSource.GetString(103383), direction));
                return;
            }
            // firstRate fills the slot that ValidateTaxData calls reducedRate, and secondRate
            // fills the output-rate slot.
            if (!ruleSet.TryGetRates(declared.Value, direction, year, ref firstRate, ref secondRate))
            {
                errors += FormatError("Obrazecddv/Podatki_o_ddv/@komulativa_ddv", String.Format(LocaleSource.GetString(102781), direction, declared.Value));
                return;
            }
            String rateKind = entry.Attributes["ddv_stopnja"].Value;
            if (rateKind == LocaleSource.GetString(46202))
            {
                expected = Round(declared.Value * firstRate, 2, roundingMode);
            }
            else if (rateKind == LocaleSource.GetString(46207))
                expected = Round(declared.Value * secondRate, 2, roundingMode);
            else
                errors += FormatError("Obrazecddv/Podatki_o_ddv/@ddv_stopnja", String.Format("Obrazec vsebuje komulativno vsoto {0}, brez oznake za ddv stopnja", entry.Attributes["ddv_stopnja"].Value));
            // expected stays 0 for an unknown rate kind or a zero product, which skips this
            // comparison.
            if (expected > 0 && cumulative != expected)
            {
                errors += FormatError("Obrazecddv/Podatki_o_ddv/@komulativa_ddv", String.Format("Obrazec vsebuje komulativno vsoto {0} neskladno s sumo ddv {1} pri stopnji {2}", new Object[]
                {
                    cumulative, direction, declared.Value, entry.Attributes["ddv_stopnja"].Value == LocaleSource.GetString(46202) ? firstRate : secondRate, expected
                }));
            }
        }
        /// <summary>
        /// Validates the reporting month and year, and stores the year for the later rate lookups.
        /// </summary>
        private void ValidatePeriod()
        {
            XmlNode node = document.DocumentElement.SelectSingleNode("pipi:Kontrolna_vsota_mesecev", namespaceManager);

            int monthSum = Convert.ToInt32(node.Attributes["vsota_mesecev"].Value);
            int month = Convert.ToInt32(node.Attributes["mesec"].Value);
            year = Convert.ToInt32(node.Attributes["leto"].Value);
            // Throws if mesec is outside 1 to 12, which ends Validate.
            DateTime period = new DateTime(year, month, 1);
            DateTime currentMonth;
            DateTime now = DateTime.Now;
            currentMonth = new DateTime(now.Year, DateTime.Now.Month, 1);

            // The period may be the current month or an earlier one, and the month must also equal
            // vsota_mesecev.
            if (month != monthSum || period > currentMonth)
            {
                errors += FormatError("Postavke_obrazca/Podatki_o_obrazcu/@mesec", String.Format("Zamik mesec {0} razlicen st. zavoda {1}, stevilka zavoda mora biti {2} ", month, monthSum, DateTime.Now.Month));
            }
            // Accepts years after 2018 up to and including the current year.
            if (year <= 2018 || year > DateTime.Now.Year)
            {
                errors += FormatError("Postavke_obrazca/Podatki_o_obrazcu/@leto", String.Format("Zamik leto {0} v primerjavi s trenutnim letom {1}", year, DateTime.Now.Year));
            }
        }
        /// <summary>
        /// When st_obrazcev is "NA", any VAT form present in the report
        /// produces an error.
        /// </summary>
        private void ValidateFormCount()
        {
            // The node must exist, and the NA comparison is case-sensitive.
            XmlNode node = document.DocumentElement.SelectSingleNode("pipi:Obrazci_ddv", namespaceManager);
            if (node.Attributes["st_obrazcev"].Value.Equals("NA"))
            {
                int count = document.DocumentElement.SelectNodes("pipi:Postavke_obrazca/pipi:obrazec_ddv/pipi:Podatki_o_ddv", namespaceManager).Count;
                if (count > 0)
                {
                    errors += FormatError("Obrazci_ddv/@st_obrazcev", String.Format("Stevilo obrazcev NA ne ustreza aktualnemu stevilu {0}", ""));
                }
            }
        }
        /// <summary>
        /// Checks root attributes: one looked-up attribute must hold an expected value,
        /// tip_sporocila must be WF1 with exactly one tax form, and a further looked-up attribute
        /// must be absent.
        /// </summary>
        private void ValidateMessageType()
        {
            int count = document.DocumentElement.SelectNodes("pipi:Postavke_obrazca/pipi:obrazec_ddv/pipi:Podatki_o_ddv", namespaceManager).Count;
            if (document.DocumentElement.Attributes[LocaleSource.GetString(28545)].Value != LocaleSource.GetString(17825))
            {
                errors += FormatError(LocaleSource.GetString(104670), String.Format(LocaleSource.GetString(104683), document.DocumentElement.Attributes[LocaleSource.GetString(28545)].Value));
            }
            // Any type other than WF1 always adds an error, plus a second one if tax forms are
            // present.
            if (document.DocumentElement.Attributes["tip_sporocila"].Value == "WF1")
            {
                if (count != 1)
                {
                    errors += FormatError("Postavke_obrazca/Obrazec_ddv", String.Format("Stevilo obrazcev presega za enega dovoljenega {0}", count));
                }
            }
            else
            {
                errors += FormatError("Postavke_obrazca/Obrazec_ddv", String.Format(LocaleSource.GetString(105222), document.DocumentElement.Attributes["tip_sporocila"].Value));
                if (count > 0)
                {
                    errors += FormatError("Postavke_obrazca/Obrazec_ddv", String.Format(LocaleSource.GetString(105440), document.DocumentElement.Attributes["tip_sporocila"].Value));
                }
            }
            if (document.DocumentElement.HasAttribute(LocaleSource.GetString(105804)))
            {
                errors += FormatError(LocaleSource.GetString(105825), String.Format(LocaleSource.GetString(105838), ""));
            }
        }
        /// <summary>
        /// Scales by 10 to the power of decimals, drops the fraction toward zero and scales back.
        /// Example: 5.678 at 2 decimals becomes 567.8, then 567, then 5.67. A very large value can
        /// overflow decimal when scaled, and zero returns 0 without scaling.
        /// </summary>
        private static decimal Truncate(decimal value, int decimals)
        {
            decimal result = 0;
            if (decimals < 0)
            {
                throw new ArgumentOutOfRangeException("decimal");
            }
            if (value != 0)
            {
                decimal factor = (decimal)Math.Pow(10, decimals);
                decimal truncated = Math.Truncate(factor * value);
                result = truncated / factor;
            }
            return result;
        }
        /// <summary>
        /// Negative decimals throw here; the mode only affects values that fall exactly on a
        /// midpoint.
        /// </summary>
        private static decimal Round(decimal value, int decimals, MidpointRounding mode)
        {
            if (decimals < 0)
            {
                throw new ArgumentOutOfRangeException("decimal");
            }
            return Math.Round(value, decimals, mode);
        }
    }
}
