/*
 * Compiles a comma-separated CSS selector text into a group of SSelector parts and tests HElement
 * nodes against it. The constructor collects tokens from SSelectorLexer.SelectorSplit into a
 * pending list and closes one SSelector at each comma. IsMatch succeeds when any part matches.
 * SSelectorBase lets any selector filter a sequence or stand in for a Func<HElement, bool>
 * predicate.
 */
using Zenvatro.Html;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Zenvatro.Css
{
    public static class SDocument
    {
        public static Encoding FindEncoding(Stream stream)
        {
            return HParser.GetEncoding_CSS(stream);
        }
    }

    public abstract class SSelectorBase
    {
        public abstract bool IsMatch(HElement element);
        public IEnumerable<HElement> Matches(IEnumerable<HElement> source) { return source.Where(e => IsMatch(e)); }

        public static implicit operator Func<HElement, Boolean>(SSelectorBase arg)
        {
            return arg != null ? arg.IsMatch : (Func<HElement, Boolean>)null;
        }
    }

    public class SSelectorGroup : SSelectorBase
    {
        LinkedList<SSelector> selectors = new LinkedList<SSelector>();

        public SSelectorGroup(string text)
        {
            var split = SSelectorLexer.SelectorSplit(text);
            var list = new List<string>();
            foreach (var str in split)
            {
                // A comma closes the pending tokens into one selector, with a space token appended
                // first; an empty pending list, as from a leading or doubled comma, adds nothing.
                if (str == ",")
                {
                    if (list.Count > 0)
                    {
                        list.Add(" ");
                        selectors.AddLast(new SSelector(list.ToArray()));
                    }
                    list.Clear();
                }
                else if (str == " ")
                {
                    if (list.Count > 0)
                    {
                        list.Add(str);
                    }
                }
                else
                {
                    list.Add(str);
                }
            }
            if (list.Count > 0)
            {
                selectors.AddLast(new SSelector(list.ToArray()));
            }
        }

        /// <summary>
        /// A group with no selectors matches no element.
        /// </summary>
        public override bool IsMatch(HElement element)
        {
            return selectors.Any(s => s.IsMatch(element));
        }
    }
}
