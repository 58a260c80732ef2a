using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace DocumentSigning
{
    /// <summary>
    /// The rules that a report is checked against, read from a text with one Name=Value rule a
    /// line. A line may begin with the date it takes effect from and a space; a line dated after
    /// the report's date does not apply. Numbers and dates are read in the invariant culture.
    /// </summary>
    internal sealed class RuleSet
    {
        public enum RuleKind { TaxDirection, Reference, Account, Algorithm }

        private sealed class Rate
        {
            public int Year;
            public string Direction;
            public decimal LowestAmount;
            public decimal ReducedRate;
            public decimal GeneralRate;
        }

        private readonly Dictionary<RuleKind, List<Regex>> patterns = new Dictionary<RuleKind, List<Regex>>();
        private readonly List<Rate> rates = new List<Rate>();

        /// <summary>
        /// Blank lines are skipped. A line that cannot be read throws FormatException naming it.
        /// </summary>
        public RuleSet(string rules, DateTime date)
        {
            foreach (string rawLine in rules.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line == "")
                {
                    continue;
                }
                try
                {
                    int equals = line.IndexOf('=');
                    int space = line.IndexOf(' ');
                    if (space > 0 && space < equals)
                    {
                        if (DateTime.ParseExact(line.Substring(0, space), "yyyy-MM-dd", CultureInfo.InvariantCulture) > date)
                        {
                            continue;
                        }
                        equals -= space + 1;
                        line = line.Substring(space + 1);
                    }
                    if (equals <= 0)
                    {
                        throw new FormatException();
                    }
                    string name = line.Substring(0, equals).Trim();
                    string value = line.Substring(equals + 1).Trim();
                    if (name == "Rate")
                    {
                        string[] fields = value.Split(';');
                        if (fields.Length != 5)
                        {
                            throw new FormatException();
                        }
                        rates.Add(new Rate
                        {
                            Year = int.Parse(fields[0], CultureInfo.InvariantCulture),
                            Direction = fields[1].Trim(),
                            LowestAmount = decimal.Parse(fields[2], CultureInfo.InvariantCulture),
                            ReducedRate = decimal.Parse(fields[3], CultureInfo.InvariantCulture),
                            GeneralRate = decimal.Parse(fields[4], CultureInfo.InvariantCulture)
                        });
                    }
                    else if (Enum.GetNames(typeof(RuleKind)).Contains(name))
                    {
                        RuleKind kind = (RuleKind)Enum.Parse(typeof(RuleKind), name);
                        if (!patterns.ContainsKey(kind))
                        {
                            patterns[kind] = new List<Regex>();
                        }
                        patterns[kind].Add(new Regex("^(?:" + value + ")$"));
                    }
                    else
                    {
                        throw new FormatException();
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
                {
                    throw new FormatException("Rule line not readable: " + rawLine.Trim(), ex);
                }
            }
        }

        /// <summary>
        /// True when any rule of that kind matches the whole value. With no rule of the kind, false.
        /// </summary>
        public bool IsValid(RuleKind kind, string value)
        {
            List<Regex> kindPatterns;
            return patterns.TryGetValue(kind, out kindPatterns) && kindPatterns.Any(x => x.IsMatch(value));
        }

        /// <summary>
        /// Of the rates for the year and direction whose lowest amount is not above amount, the one
        /// with the highest lowest amount sets both rates. With none, the rates stay as they are.
        /// </summary>
        public bool TryGetRates(decimal amount, string direction, int year, ref decimal reducedRate, ref decimal generalRate)
        {
            Rate rate = rates.Where(x => x.Year == year && x.Direction == direction && x.LowestAmount <= amount).OrderByDescending(x => x.LowestAmount).FirstOrDefault();
            if (rate == null)
            {
                return false;
            }
            reducedRate = rate.ReducedRate;
            generalRate = rate.GeneralRate;
            return true;
        }

        /// <summary>
        /// The ISO 13616 check: two letters, two check digits and up to 30 letters and digits,
        /// whose number with the first four characters moved to the end leaves 1 modulo 97.
        /// </summary>
        public bool IsValidIban(string value)
        {
            string iban = NormalizeAccount(value);
            if (!Regex.IsMatch(iban, "^[A-Z]{2}[0-9]{2}[A-Z0-9]{11,30}$"))
            {
                return false;
            }
            int remainder = 0;
            foreach (char c in iban.Substring(4) + iban.Substring(0, 4))
            {
                int digit = char.IsLetter(c) ? c - 'A' + 10 : c - '0';
                remainder = ((digit > 9 ? remainder * 100 : remainder * 10) + digit) % 97;
            }
            return remainder == 1;
        }

        public bool AccountsMatch(string account, string other)
        {
            return NormalizeAccount(account) == NormalizeAccount(other);
        }

        private static string NormalizeAccount(string account)
        {
            return account.Replace(" ", "").ToUpperInvariant();
        }
    }
}
