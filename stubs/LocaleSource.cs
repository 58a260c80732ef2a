// Stand-in for the code's hidden string store. It serves stand-in values only: the marker "s" + id,
// and, where the calling code needs a value of a given form to run at all, the plainest value of
// that form. None of them is the product's text.
using System.Collections.Generic;
using System.Linq;

namespace DocumentSigning
{
    internal static class LocaleSource
    {
        // Format strings and the number of arguments that their callers pass.
        private static readonly Dictionary<int, int> FormatArguments = new Dictionary<int, int>
        {
            { 76464, 3 }, { 76539, 1 }, { 77708, 6 }, { 89232, 2 }, { 89445, 2 }, { 89830, 2 },
            { 94654, 2 }, { 100119, 2 }, { 102781, 2 }, { 103383, 1 }, { 103456, 1 }, { 104683, 1 },
            { 105222, 1 }, { 105440, 1 }, { 105838, 1 },
        };

        public static string GetString(int id)
        {
            switch (id)
            {
                case 434: return "https";
                case 76461: return ".";
                case 77840: return "UTF-8";
                case 76776: return "http://localhost:8089/s76776";
                case 76912: return "https://localhost:8443/s76912";
                case 77052: return "https://localhost:8443/s77052";
                case 99667: return "count(//*[@s99667='{0}'])";
                case 76031: return ":" + GetString(76409);
                case 76048: return GetString(75959) + ":" + GetString(76168);
                case 76424: return GetString(46821) + ":" + GetString(76189);
            }
            int arguments;
            if (FormatArguments.TryGetValue(id, out arguments))
            {
                return "s" + id + string.Concat(Enumerable.Range(0, arguments).Select(i => " {" + i + "}"));
            }
            return "s" + id;
        }
    }
}
