/*
 * Holds a text node in escaped form and converts it between stored, display and output text. The
 * constructor escapes angle brackets and any ampersand that does not start a reference. For
 * ordinary text it also trims whitespace around each line; preformatted text keeps its spacing.
 * Text exposes the stored escaped form, while DisplayText decodes references through numeric
 * parsing and the shared CharRefs table, and its setter escapes again. ToString writes the stored
 * text, indenting each line of ordinary text, and Clone rebuilds the node through the constructor.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Zenvatro.Html
{
    /// <summary>
    /// Char/text resource
    /// </summary>
    public class HText : HNode
    {
        /// <summary>
        /// Cache behind CharRefs. It is null until the first read of that property, then one
        /// dictionary shared by every instance.
        /// </summary>
        private static Dictionary<char, string> _charRefs;
        /// <summary>
        /// Stored text in escaped form: brackets appear as "&amp;lt;" or "&amp;gt;", and each
        /// ampersand starts a reference. It is internal, so other code in the assembly can assign
        /// it directly without that escaping.
        /// </summary>
        internal string _text;

        /// <summary>
        /// Constructs a new instance of HText
        /// </summary>
        public HText(string text, bool preFormat) : base(preFormat ? HNodeType.PreformattedText : HNodeType.Text)
        {
            // Angle brackets are escaped before the ampersand pass, so the "&" of each new "&lt;"
            // or "&gt;" matches the entity pattern and is left alone instead of becoming
            // "&amp;lt;".
            text = text.Replace("<", "&lt;").Replace(">", "&gt;");

            // Collects the index of every bare ampersand, meaning one that does not start a 2 to 8
            // character reference ending in ";". For "a & b &amp; c" only index 2 remains, since
            // index 6 starts "&amp;".
            var amps = Regex.Matches(text, "&", RegexOptions.Compiled).Cast<Match>()
                .Select(m => m.Index)
                .Except(Regex.Matches(text, "&[a-zA-Z0-9#]{2,8};", RegexOptions.Compiled).Cast<Match>()
                    .Select(m => m.Index))
                .Reverse();


            // The indices are in descending order, so inserting at a later index never shifts an
            // earlier one. For "& &" (indices 2 then 0), the insert at 3 gives "& &amp;", then the
            // insert at 1 gives "&amp; &amp;".
            foreach (var index in amps)
                text = text.Insert(index + 1, "amp;");

            // Preformatted text keeps every space, tab and "\r". Otherwise each "\n"-separated
            // line loses leading and trailing "\r", tab and space, so "  a\r\n  b " becomes
            // "a\nb". Inner spaces and empty lines stay.
            if (preFormat)
                _text = text;
            else
                _text =
                    string.Join("\n", text.Split('\n').Select(s => s.Trim('\r', '\t', ' ')));

        }

        /// <summary>
        /// Text Part of HText
        /// </summary>
        public string Text
        {
            // Returns the escaped stored form, not decoded text. DisplayText gives the decoded
            // version.
            get { return _text; }

            // Stores the value exactly as given, with no escaping or trimming. ToString writes it
            // out unchanged, so a raw "<" set here reaches the output as "<".
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Text for display purpose
        /// </summary>
        /// <value>The display text.</value>
        public string DisplayText
        {
            // Builds a map from each distinct reference in the stored text to its decoded
            // character, then substitutes through that map. The stored text itself is not changed.
            get
            {
                var text = _text;

                // Distinct is needed because ToDictionary throws on a repeated key, and a
                // reference such as "&amp;" can occur many times.
                var entities =
                    Regex.Matches(_text, "&[a-zA-Z0-9#]{2,8};", RegexOptions.Compiled).Cast<Match>()
                        .Select(m => m.ToString()).Distinct()
                        .Select(Entity =>
                        {
                            // The reference itself is the fallback, so any reference that cannot
                            // be decoded is shown as written.
                            string c = Entity;
                            // A numeric reference needs at least four characters, such as "&#9;".
                            // The hex form needs at least five, so "&#x;" is read as decimal,
                            // fails to parse and stays unchanged.
                            if (Entity.StartsWith("&#") && Entity.Length >= 4)
                            {
                                // Digits start after "&#x" (index 3) or "&#" (index 2) and end
                                // before the trailing ";". For "&#x41;" the text "41" is parsed as
                                // hex 65, giving "A".
                                var idx = Entity.Length >= 5 && (Entity[2] == 'x' || Entity[2] == 'X') ? 3 : 2;
                                // Hex digits are parsed with HexNumber and decimal digits with
                                // Integer. Neither pattern admits a sign, because the entity
                                // pattern has no "-" or "+".
                                var style = idx == 3 ? NumberStyles.HexNumber : NumberStyles.Integer;
                                int i;
                                // The substring length drops the leading prefix and the trailing
                                // ";". For "&#65;" that is 5 - 1 - 2 = 2, giving "65" and so "A".
                                // Text that does not parse, such as "&#abc;" read as decimal,
                                // keeps the reference.
                                if (int.TryParse(Entity.Substring(idx, Entity.Length - 1 - idx), style, CultureInfo.InvariantCulture, out i))
                                    c = ((char)i).ToString();
                            }
                            else
                            {
                                // Reverse lookup: it scans the values for an exact, case-sensitive
                                // match, so "&AMP;" is not found. On no match, FirstOrDefault
                                // yields the default pair, whose key is '\0'.
                                var ch = CharRefs.FirstOrDefault(p => p.Value == Entity).Key;
                                // The key '\0' marks "not found", since no table entry uses that
                                // character. Unknown names such as "&foo;" therefore stay as they
                                // are.
                                if (ch > 0)
                                    c = ch.ToString();
                            }
                            // Pairs each reference with its display text so that ToDictionary can
                            // key on the reference.
                            return new { Entity, Display = c };
                        }).ToDictionary(p => p.Entity, p => p.Display);

                // All references are replaced in one pass over the stored text, so a reference
                // produced by a replacement is not decoded again. For example, "&amp;lt;" becomes
                // "&lt;".
                text = Regex.Replace(text, "&[a-zA-Z0-9#]{2,8};", m => entities[m.Value]);

                // Only the returned copy is decoded, and later reads repeat the whole decoding.
                return text;
            }
            // Escapes in the reverse direction of the getter, so setting "a<b" stores "a&lt;b" and
            // reading DisplayText gives "a<b" back.
            set
            {
                // "&" must be replaced first; doing it after the bracket pass would turn the new
                // "&lt;" into "&amp;lt;". Every ampersand is escaped, including one that already
                // starts a reference: "&amp;" is stored as "&amp;amp;" and displays as "&amp;". No
                // line trimming is done here.
                _text = value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
            }
        }


        /// <summary>
        /// Maps characters to their named references. The getter uses it in reverse to decode
        /// names, so each value should appear once; on a repeat, the first entry in enumeration
        /// order wins.
        /// </summary>
        public static Dictionary<char, string> CharRefs
        {
            get
            {
                // The table is built on the first read, and later reads return the same instance.
                if (_charRefs == null)
                {

                    // The collection initializer calls Add, so a repeated character key would
                    // throw ArgumentException on the first read of this property.
                    _charRefs = new Dictionary<char, string>
	                {
		                {'\"',"&quot;"  },	
		                {'&',"&amp;"  },	
		                {'<',"&lt;"  },	
		                {'>',"&gt;"  },	
		                {'\u00A0',"&nbsp;"  },	
		                {'\u00A1',"&iexcl;"  },	
		                {'\u00A2',"&cent;"  },	
		                {'\u00A3',"&pound;"  },	
		                {'\u00A4',"&curren;"  },	
		                {'\u00A5',"&yen;"  },	
		                {'\u00A6',"&brvbar;"  },	
		                {'\u00A7',"&sect;"  },	
		                {'\u00A8',"&uml;"  },	
		                {'\u00A9',"&copy;"  },	
		                {'\u00AA',"&ordf;"  },	
		                {'\u00AB',"&laquo;"  },	
		                {'\u00AC',"&not;"  },	
		                {'\u00AD',"&shy;"  },	
		                {'\u00AE',"&reg;"  },	
		                {'\u00AF',"&macr;"  },	
		                {'\u00B0',"&deg;"  },	
		                {'\u00B1',"&plusmn;"  },	
		                {'\u00B2',"&sup2;"  },	
		                {'\u00B3',"&sup3;"  },	
		                {'\u00B4',"&acute;"  },	
		                {'\u00B5',"&micro;"  },	
		                {'\u00B6',"&para;"  },	
		                {'\u00B7',"&middot;"  },	
		                {'\u00B8',"&cedil;"  },	
		                {'\u00B9',"&sup1;"  },	
		                {'\u00BA',"&ordm;"  },	
		                {'\u00BB',"&raquo;"  },	
		                {'\u00BC',"&frac14;"  },	
		                {'\u00BD',"&frac12;"  },	
		                {'\u00BE',"&frac34;"  },	
		                {'\u00BF',"&iquest;"  },	
		                {'\u00C0',"&Agrave;"  },	
		                {'\u00C1',"&Aacute;"  },	
		                {'\u00C2',"&Acirc;"  },	
		                {'\u00C3',"&Atilde;"  },	
		                {'\u00C4',"&Auml;"  },	
		                {'\u00C5',"&Aring;"  },	
		                {'\u00C6',"&AElig;"  },	
		                {'\u00C7',"&Ccedil;"  },	
		                {'\u00C8',"&Egrave;"  },	
		                {'\u00C9',"&Eacute;"  },	
		                {'\u00CA',"&Ecirc;"  },	
		                {'\u00CB',"&Euml;"  },	
		                {'\u00CC',"&Igrave;"  },	
		                {'\u00CD',"&Iacute;"  },	
		                {'\u00CE',"&Icirc;"  },	
		                {'\u00CF',"&Iuml;"  },	
		                {'\u00D0',"&ETH;"  },	
		                {'\u00D1',"&Ntilde;"  },	
		                {'\u00D2',"&Ograve;"  },	
		                {'\u00D3',"&Oacute;"  },	
		                {'\u00D4',"&Ocirc;"  },	
		                {'\u00D5',"&Otilde;"  },	
		                {'\u00D6',"&Ouml;"  },	
		                {'\u00D7',"&times;"  },	
		                {'\u00D8',"&Oslash;"  },	
		                {'\u00D9',"&Ugrave;"  },	
		                {'\u00DA',"&Uacute;"  },	
		                {'\u00DB',"&Ucirc;"  },	
		                {'\u00DC',"&Uuml;"  },	
		                {'\u00DD',"&Yacute;"  },	
		                {'\u00DE',"&THORN;"  },	
		                {'\u00DF',"&szlig;"  },	
		                {'\u00E0',"&agrave;"  },	
		                {'\u00E1',"&aacute;"  },	
		                {'\u00E2',"&acirc;"  },	
		                {'\u00E3',"&atilde;"  },	
		                {'\u00E4',"&auml;"  },	
		                {'\u00E5',"&aring;"  },	
		                {'\u00E6',"&aelig;"  },	
		                {'\u00E7',"&ccedil;"  },	
		                {'\u00E8',"&egrave;"  },	
		                {'\u00E9',"&eacute;"  },	
		                {'\u00EA',"&ecirc;"  },	
		                {'\u00EB',"&euml;"  },	
		                {'\u00EC',"&igrave;"  },	
		                {'\u00ED',"&iacute;"  },	
		                {'\u00EE',"&icirc;"  },	
		                {'\u00EF',"&iuml;"  },	
		                {'\u00F0',"&eth;"  },	
		                {'\u00F1',"&ntilde;"  },	
		                {'\u00F2',"&ograve;"  },	
		                {'\u00F3',"&oacute;"  },	
		                {'\u00F4',"&ocirc;"  },	
		                {'\u00F5',"&otilde;"  },	
		                {'\u00F6',"&ouml;"  },	
		                {'\u00F7',"&divide;"  },	
		                {'\u00F8',"&oslash;"  },	
		                {'\u00F9',"&ugrave;"  },	
		                {'\u00FA',"&uacute;"  },	
		                {'\u00FB',"&ucirc;"  },	
		                {'\u00FC',"&uuml;"  },	
		                {'\u00FD',"&yacute;"  },	
		                {'\u00FE',"&thorn;"  },	
		                {'\u00FF',"&yuml;"  },	
		                {'\u0192',"&fnof;"  },	
		                {'\u0391',"&Alpha;"  },	
		                {'\u0392',"&Beta;"  },	
		                {'\u0393',"&Gamma;"  },	
		                {'\u0394',"&Delta;"  },	
		                {'\u0395',"&Epsilon;"  },	
		                {'\u0396',"&Zeta;"  },	
		                {'\u0397',"&Eta;"  },	
		                {'\u0398',"&Theta;"  },	
		                {'\u0399',"&Iota;"  },	
		                {'\u039A',"&Kappa;"  },	
		                {'\u039B',"&Lambda;"  },	
		                {'\u039C',"&Mu;"  },	
		                {'\u039D',"&Nu;"  },	
		                {'\u039E',"&Xi;"  },	
		                {'\u039F',"&Omicron;"  },	
		                {'\u03A0',"&Pi;"  },	
		                {'\u03A1',"&Rho;"  },	
		                {'\u03A3',"&Sigma;"  },	
		                {'\u03A4',"&Tau;"  },	
		                {'\u03A5',"&Upsilon;"  },	
		                {'\u03A6',"&Phi;"  },	
		                {'\u03A7',"&Chi;"  },	
		                {'\u03A8',"&Psi;"  },	
		                {'\u03A9',"&Omega;"  },	
		                {'\u03B1',"&alpha;"  },	
		                {'\u03B2',"&beta;"  },	
		                {'\u03B3',"&gamma;"  },	
		                {'\u03B4',"&delta;"  },	
		                {'\u03B5',"&epsilon;"  },	
		                {'\u03B6',"&zeta;"  },	
		                {'\u03B7',"&eta;"  },	
		                {'\u03B8',"&theta;"  },	
		                {'\u03B9',"&iota;"  },	
		                {'\u03BA',"&kappa;"  },	
		                {'\u03BB',"&lambda;"  },	
		                {'\u03BC',"&mu;"  },	
		                {'\u03BD',"&nu;"  },	
		                {'\u03BE',"&xi;"  },	
		                {'\u03BF',"&omicron;"  },	
		                {'\u03C0',"&pi;"  },	
		                {'\u03C1',"&rho;"  },	
		                {'\u03C2',"&sigmaf;"  },	
		                {'\u03C3',"&sigma;"  },	
		                {'\u03C4',"&tau;"  },	
		                {'\u03C5',"&upsilon;"  },	
		                {'\u03C6',"&phi;"  },	
		                {'\u03C7',"&chi;"  },	
		                {'\u03C8',"&psi;"  },	
		                {'\u03C9',"&omega;"  },	
		                {'\u03D1',"&thetasym;"  },	
		                {'\u03D2',"&upsih;"  },	
		                {'\u03D6',"&piv;"  },	
		                {'\u2022',"&bull;"  },	
		                {'\u2026',"&hellip;"  },	
		                {'\u2032',"&prime;"  },	
		                {'\u2033',"&Prime;"  },	
		                {'\u203E',"&oline;"  },	
		                {'\u2044',"&frasl;"  },	
		                {'\u2118',"&weierp;"  },	
		                {'\u2111',"&image;"  },	
		                {'\u211C',"&real;"  },	
		                {'\u2122',"&trade;"  },	
		                {'\u2135',"&alefsym;"  },	
		                {'\u2190',"&larr;"  },	
		                {'\u2191',"&uarr;"  },	
		                {'\u2192',"&rarr;"  },	
		                {'\u2193',"&darr;"  },	
		                {'\u2194',"&harr;"  },	
		                {'\u21B5',"&crarr;"  },	
		                {'\u21D0',"&lArr;"  },	
		                {'\u21D1',"&uArr;"  },	
		                {'\u21D2',"&rArr;"  },	
		                {'\u21D3',"&dArr;"  },	
		                {'\u21D4',"&hArr;"  },	
		                {'\u2200',"&forall;"  },	
		                {'\u2202',"&part;"  },	
		                {'\u2203',"&exist;"  },	
		                {'\u2205',"&empty;"  },	
		                {'\u2207',"&nabla;"  },	
		                {'\u2208',"&isin;"  },	
		                {'\u2209',"&notin;"  },	
		                {'\u220B',"&ni;"  },	
		                {'\u220F',"&prod;"  },	
		                {'\u2211',"&sum;"  },	
		                {'\u2212',"&minus;"  },	
		                {'\u2217',"&lowast;"  },	
		                {'\u221A',"&radic;"  },	
		                {'\u221D',"&prop;"  },	
		                {'\u221E',"&infin;"  },	
		                {'\u2220',"&ang;"  },	
		                {'\u2227',"&and;"  },	
		                {'\u2228',"&or;"  },	
		                {'\u2229',"&cap;"  },	
		                {'\u222A',"&cup;"  },	
		                {'\u222B',"&int;"  },	
		                {'\u2234',"&there4;"  },	
		                {'\u223C',"&sim;"  },	
		                {'\u2245',"&cong;"  },	
		                {'\u2248',"&asymp;"  },	
		                {'\u2260',"&ne;"  },	
		                {'\u2261',"&equiv;"  },	
		                {'\u2264',"&le;"  },	
		                {'\u2265',"&ge;"  },	
		                {'\u2282',"&sub;"  },	
		                {'\u2283',"&sup;"  },	
		                {'\u2284',"&nsub;"  },	
		                {'\u2286',"&sube;"  },	
		                {'\u2287',"&supe;"  },	
		                {'\u2295',"&oplus;"  },	
		                {'\u2297',"&otimes;"  },	
		                {'\u22A5',"&perp;"  },	
		                {'\u22C5',"&sdot;"  },	
		                {'\u2308',"&lceil;"  },	
		                {'\u2309',"&rceil;"  },	
		                {'\u230A',"&lfloor;"  },	
		                {'\u230B',"&rfloor;"  },	
		                {'\u2329',"&lang;"  },	
		                {'\u232A',"&rang;"  },	
		                {'\u25CA',"&loz;"  },	
		                {'\u2660',"&spades;"  },	
		                {'\u2663',"&clubs;"  },	
		                {'\u2665',"&hearts;"  },	
		                {'\u2666',"&diams;"  },	
		                {'\u0152',"&OElig;"  },	
		                {'\u0153',"&oelig;"  },	
		                {'\u0160',"&Scaron;"  },	
		                {'\u0161',"&scaron;"  },	
		                {'\u0178',"&Yuml;"  },	
		                {'\u02C6',"&circ;"  },	
		                {'\u02DC',"&tilde;"  },	
		                {'\u2002',"&ensp;"  },	
		                {'\u2003',"&emsp;"  },	
		                {'\u2009',"&thinsp;"  },	
		                {'\u200C',"&zwnj;"  },	
		                {'\u200D',"&zwj;"  },	
		                {'\u200E',"&lrm;"  },	
		                {'\u200F',"&rlm;"  },	
		                {'\u2013',"&ndash;"  },	
		                {'\u2014',"&mdash;"  },	
		                {'\u2018',"&lsquo;"  },	
		                {'\u2019',"&rsquo;"  },	
		                {'\u201A',"&sbquo;"  },	
		                {'\u201C',"&ldquo;"  },	
		                {'\u201D',"&rdquo;"  },	
		                {'\u201E',"&bdquo;"  },	
		                {'\u2020',"&dagger;"  },	
		                {'\u2021',"&Dagger;"  },	
		                {'\u2030',"&permil;"  },	
		                {'\u2039',"&lsaquo;"  },	
		                {'\u203A',"&rsaquo;"  },	
		                {'\u20AC',"&euro;"  }
                };
                }
                return _charRefs;
            }
        }

        /// <summary>
        /// Creates a shallow copy of this node
        /// </summary>
        public override HNode Clone()
        {
            // The stored text goes back through the constructor, so the escaping and trimming run
            // again. Text produced by the constructor passes through unchanged, but text assigned
            // through a setter may gain "&amp;" or lose whitespace at line ends.
            return new HText(_text, NodeType == HNodeType.PreformattedText);
        }

        /// <summary>
        /// Normal text is prefixed with the indent and re-indented after every "\n". If
        /// options.Indent returns two spaces, "a\nb" becomes "  a\n  b". No trailing newline is
        /// added.
        /// </summary>
        public override string ToString(int indent, HSaveOptions options)
        {
            // Preformatted text is written without indentation, so its whitespace reaches the
            // output exactly as stored.
            if (NodeType == HNodeType.PreformattedText)
                return _text;

            return options.Indent(indent) + Text.Replace("\n", "\n" + options.Indent(indent));
        }
    }
}
