/*
 * Lifts the single-node navigation and attribute queries of HNode, HContainer and HElement to
 * sequences, so a query over many nodes reads like one over a single node. Each query method
 * flattens the per-node results with SelectMany in source order. Results are therefore lazy, and
 * duplicates are kept when nodes share ancestors or descendants. Remove is the only method that
 * acts at once.
 */
using System.Collections.Generic;
using System.Linq;

namespace Zenvatro.Html
{
    public static class Extensions
    {
        /// <summary>
        /// Two siblings in source each yield their shared parent, so that parent appears twice in
        /// the result; apply Distinct where unique elements are needed.
        /// </summary>
        public static IEnumerable<HElement> Ancestors<T>(this IEnumerable<T> source) where T : HNode
        {
            return source.SelectMany(n => n.Ancestors());
        }
        public static IEnumerable<HElement> Ancestors<T>(this IEnumerable<T> source, EName name) where T : HNode
        {
            return source.SelectMany(n => n.Ancestors(name));
        }

        /// <summary>
        /// Restricted to HElement because the "self" part yields each source item as an element.
        /// </summary>
        public static IEnumerable<HElement> AncestorsAndSelf(this IEnumerable<HElement> source)
        {
            return source.SelectMany(n => n.AncestorsAndSelf());
        }
        public static IEnumerable<HElement> AncestorsAndSelf(this IEnumerable<HElement> source, EName name)
        {
            return source.SelectMany(n => n.AncestorsAndSelf(name));
        }

        public static IEnumerable<HAttribute> Attributes(this IEnumerable<HElement> source)
        {
            return source.SelectMany(n => n.Attributes());
        }
        public static IEnumerable<HAttribute> Attributes(this IEnumerable<HElement> source, AName name)
        {
            return source.SelectMany(n => n.Attributes(name));
        }

        /// <summary>
        /// Only attributes that As&lt;T&gt;() can view as T come through, as in
        /// HElement.Attributes&lt;T&gt;; the others are skipped.
        /// </summary>
        public static IEnumerable<HAttribute<T>> Attributes<T>(this IEnumerable<HElement> source)
        {
            return source.SelectMany(n => n.Attributes<T>());
        }
        public static IEnumerable<HAttribute<T>> Attributes<T>(this IEnumerable<HElement> source, AName name)
        {
            return source.SelectMany(n => n.Attributes<T>(name));
        }

        public static IEnumerable<HNode> DescendantNodes<T>(this IEnumerable<T> source) where T : HContainer
        {
            return source.SelectMany(n => n.DescendantNodes());
        }

        public static IEnumerable<HNode> DescendantNodesAndSelf(this IEnumerable<HElement> source)
        {
            return source.SelectMany(n => n.DescendantNodesAndSelf());
        }

        /// <summary>
        /// Bounded by HContainer, so a sequence of any container subtype, HElement included, can be
        /// queried directly.
        /// </summary>
        public static IEnumerable<HElement> Descendants<T>(this IEnumerable<T> source) where T : HContainer
        {
            return source.SelectMany(n => n.Descendants());
        }
        public static IEnumerable<HElement> Descendants<T>(this IEnumerable<T> source, EName name) where T : HContainer
        {
            return source.SelectMany(n => n.Descendants(name));
        }

        public static IEnumerable<HElement> DescendantsAndSelf(this IEnumerable<HElement> source)
        {
            return source.SelectMany(n => n.DescendantsAndSelf());
        }
        public static IEnumerable<HElement> DescendantsAndSelf(this IEnumerable<HElement> source, EName name)
        {
            return source.SelectMany(n => n.DescendantsAndSelf(name));
        }

        public static IEnumerable<HElement> Elements<T>(this IEnumerable<T> source) where T : HContainer
        {
            return source.SelectMany(n => n.Elements());
        }
        public static IEnumerable<HElement> Elements<T>(this IEnumerable<T> source, EName name) where T : HContainer
        {
            return source.SelectMany(n => n.Elements(name));
        }

        public static void Remove<T>(this IEnumerable<T> source) where T : HObject
        {
            // The source is copied to a list before anything is removed, because removing nodes
            // while a lazy query such as Descendants() is still walking the tree could change the
            // links that query follows.
            var nodes = source.ToList();
            nodes.ForEach(o => o.Remove());
        }
    }
}
