/*
 * Holds a document's XML views, namespace manager, rule set and decimal rounding mode, plus a
 * platform line-break constant.
 */
using System;
using System.Xml;
using System.Xml.Linq;

namespace DocumentSigning
{
    internal sealed class DocumentState
    {
		#region Variables
		private XmlDocument doc;
		XDocument document;
		private XmlNamespaceManager nsmng;

		private RuleSet ruleSet;
		private string xmlns = "";
		/// <summary>
		/// Rounds midpoints away from zero, so 2.5 becomes 3 and -2.5 becomes -3.
		/// </summary>
		private MidpointRounding decimalMidpointRounding =
			   System.MidpointRounding.AwayFromZero;
		#endregion Variables

		public DocumentState()
		{
		}

		internal static readonly string LineBreak = System.Environment.NewLine;
    }
}
