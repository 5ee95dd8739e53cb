/*
 * Represents one HTML element: a named container of child nodes that also owns a singly linked
 * chain of attributes held by _firstAtr and _lastAtr. Lookups walk that chain from the head
 * through _nextAtr, and the typed variants keep only attributes that As<T>() can view as T.
 * Attributes and content are linked in through HNode.AddAttribute and HNode.AddNode. ToString
 * chooses among empty, inline, one-line and block layouts using HSaveOptions and the flags carried
 * by the element's name. The explicit conversions parse the element's concatenated text into
 * numbers, booleans and dates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Zenvatro.Html
{
    public class HElement : HContainer
    {
        /// <summary>
        /// Flags, HasFlag and CheckStruct all read from _name, so assigning Name also changes them.
        /// </summary>
        internal EName _name;
        /// <summary>
        /// Head and tail of the attribute chain; both are null when there are no attributes, and
        /// HasAttributes tests only the head.
        /// </summary>
        internal HAttribute _firstAtr;
        internal HAttribute _lastAtr;

        public HElement(EName name) : base(HNodeType.Element)
        {
            _name = name;
        }

        public HElement(EName name, object content) : base(HNodeType.Element)
        {
            _name = name;
            HNode.AddNode(content, null, null, this);
        }

        /// <summary>
        /// Clone passes an attribute array and a node array together through this constructor, so
        /// HNode.AddNode must sort nested arrays and attributes into their proper places.
        /// </summary>
        public HElement(EName name, params object[] contents) : base(HNodeType.Element)
        {
            _name = name;
            HNode.AddNode(contents, null, null, this);
        }

        public EName Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool HasElements
        {
            // Looks at direct children only; an element nested deeper does not count.
            get { return Nodes().Any(n => n.NodeType == HNodeType.Element); }
        }
        public bool HasSingleChild
        {
            // True when there is exactly one child node of any type, text included.
            get { return _firstNode != null && _firstNode == _lastNode; }
        }
        public bool HasAttributes
        {
            get { return _firstAtr != null; }
        }
        public bool IsEmpty
        {
            // IsEmpty means no child elements; an element holding only text is still "empty" here.
            // This is separate from the HElementFlags.Empty flag used in ToString.
            get { return !HasElements; }
        }
        public string StartTag
        {
            // Uses each attribute's plain ToString; GetStartTag is the variant that honours
            // HSaveOptions.
            get { return $"<{Name}{string.Concat(Attributes().Select(a => " " + a.ToString()))}>"; }
        }
        public string EndTag
        {
            get { return $"</{Name}>"; }
        }

        public HElementFlags Flags
        {
            get { return _name.flags; }
        }
        public bool HasFlag(HElementFlags flag)
        {
            return _name.flags.HasFlag(flag);
        }

        public string Text
        {
            // Concatenates every descendant text node in tree order, nested elements included, so
            // <p>a<b>c</b></p> gives "ac".
            get { return string.Concat(DescendantNodes().Where(i => i.NodeType == HNodeType.Text || i.NodeType == HNodeType.PreformattedText)); }
            set
            {
                // All existing children are replaced by one text node, which is preformatted when
                // this element is pre.
                var t = new HText(value, _name == EName.Pre);
                ReplaceNodes(t);
            }
        }
        public IdName Id
        {
            get { return this.Attribute<IdName>(AName.Id).ValueOrDefault(); }
            set
            {
                // The setter updates an existing id attribute in place, or creates one and appends
                // it when none exists.
                var id = this.Attribute<IdName>(AName.Id);
                if (id == null)
                {
                    id = HAttribute.Create<IdName>(AName.Id, value);
                    Add(id);
                }
                else id.Value = value;
            }
        }

        public HAttribute Attribute(AName name)
        {
            for (HAttribute attribute = _firstAtr; attribute != null; attribute = attribute._nextAtr)
            {
                if (attribute._name == name) return attribute;
            }
            return null;
        }
        /// <summary>
        /// The first attribute with this name that As&lt;T&gt; can view is returned; a same-named
        /// attribute of another type is skipped and the search goes on.
        /// </summary>
        public HAttribute<T> Attribute<T>(AName name)
        {
            for (HAttribute attribute = _firstAtr; attribute != null; attribute = attribute._nextAtr)
            {
                if (attribute._name == name)
                {
                    var attr = attribute.As<T>();
                    if (attr != null) return attr;
                }
            }
            return null;
        }

        public IEnumerable<HAttribute> Attributes()
        {
            var attribute = _firstAtr;
            while (attribute != null)
            {
                yield return attribute;
                attribute = attribute._nextAtr;
            }
        }
        public IEnumerable<HAttribute> Attributes(AName name)
        {
            var attribute = _firstAtr;
            while (attribute != null)
            {
                if (attribute._name == name) yield return attribute;
                attribute = attribute._nextAtr;
            }
        }

        public IEnumerable<HAttribute<T>> Attributes<T>()
        {
            var attribute = _firstAtr;
            while (attribute != null)
            {
                var attr = attribute.As<T>();
                if (attr != null) yield return attr;
                attribute = attribute._nextAtr;
            }
        }
        public IEnumerable<HAttribute<T>> Attributes<T>(AName name)
        {
            var attribute = _firstAtr;
            while (attribute != null)
            {
                if (attribute._name == name)
                {
                    var attr = attribute.As<T>();
                    if (attr != null) yield return attr;
                }
                attribute = attribute._nextAtr;
            }
        }

        #region Collections
        public IEnumerable<HElement> AncestorsAndSelf()
        {
            // Self comes first, followed by whatever Ancestors() yields.
            yield return this;
            foreach (var item in Ancestors()) yield return item;
        }
        public IEnumerable<HElement> AncestorsAndSelf(EName name)
        {
            // Self is included only when its own name matches.
            if (_name == name) yield return this;
            foreach (var item in Ancestors(name)) yield return item;
        }

        public IEnumerable<HElement> DescendantsAndSelf()
        {
            yield return this;
            foreach (var item in Descendants()) yield return item;
        }
        public IEnumerable<HElement> DescendantsAndSelf(EName name)
        {
            if (_name == name) yield return this;
            foreach (var item in Descendants(name)) yield return item;
        }

        public IEnumerable<HNode> DescendantNodesAndSelf()
        {
            yield return this;
            foreach (var item in DescendantNodes()) yield return item;
        }
        #endregion

        public void RemoveAttributes()
        {
            // ToArray is needed because Remove unlinks the attribute whose _nextAtr the lazy
            // Attributes() iterator would read next.
            Array.ForEach(Attributes().ToArray(), att => att.Remove());
        }
        public void RemoveAll()
        {
            RemoveNodes();
            RemoveAttributes();
        }

        /// <summary>
        /// Removes every attribute, not only those sharing the new attribute's name.
        /// </summary>
        public void ReplaceAttribute(HAttribute content)
        {
            RemoveAttributes();
            Add(content);
        }
        public void ReplaceAttribute(params HAttribute[] contents)
        {
            RemoveAttributes();
            Add(contents);
        }

        public List<CheckResult> CheckStruct()
        {
            List<CheckResult> list = new List<CheckResult>();
            // The element's name runs the structure check and adds its findings to the fresh list.
            _name.checkStruct(this, list);
            return list;
        }

        public string GetStartTag(HSaveOptions options)
        {
            switch (options.FormatType)
            {
                case SaveFormat.ElementNameToUpper:
                    // Only the element name is upper-cased; attributes are still formatted through
                    // options.
                    return $"<{Name.name.ToUpper()}{ string.Concat(Attributes().Select(a => " " + a.ToString(options))) }>";
                case SaveFormat.XhtmlFormat:
                    // Elements flagged Empty close XHTML-style, e.g. <br />.
                    return $"<{Name}{string.Concat(Attributes().Select(a => " " + a.ToString(options)))}{(HasFlag(HElementFlags.Empty) ? " /" : "")}>";
                default:
                    return $"<{Name}{ string.Concat(Attributes().Select(a => " " + a.ToString(options))) }>";
            }
        }

        public void Add(HAttribute content)
        {
            HNode.AddAttribute(content, _lastAtr, null, this);
        }
        /// <summary>
        /// A null array and null entries are ignored; each attribute goes after the current tail,
        /// so the argument order is kept.
        /// </summary>
        public void Add(params HAttribute[] contents)
        {
            if (contents == null) return;
            foreach (var content in contents.Where(a => a != null))
            {
                Add(content);
            }
        }

        public void AddFirst(HAttribute content)
        {
            HNode.AddAttribute(content, null, _firstAtr, this);
        }
        /// <summary>
        /// Each attribute is inserted before the current head, so the order is reversed:
        /// AddFirst(a, b) leaves b before a.
        /// </summary>
        public void AddFirst(params HAttribute[] contents)
        {
            if (contents == null) return;
            foreach (var content in contents.Where(a => a != null))
            {
                AddFirst(content);
            }
        }

        public override HNode Clone()
        {
            // Attributes and child nodes are cloned into a new element built from the same name.
            return new HElement(_name, new object[] {
                Attributes().Select(a => a.Clone()).ToArray(),
                Nodes().Select(n => n.Clone()).ToArray()
            });
        }

        public override string ToString(int indent, HSaveOptions options)
        {
            var tabs = options.Indent(indent);
            var end = EndTag;

            // End tags of OptionalEnd elements may be dropped, but never in XHTML output, and only
            // when options.OmitEndTag agrees.
            if (HasFlag(HElementFlags.OptionalEnd) && options.FormatType != SaveFormat.XhtmlFormat && options.OmitEndTag(this))
                end = "";

            // Elements flagged Empty print only their start tag, with no trailing newline when
            // they are their parent's only child.
            if (HasFlag(HElementFlags.Empty))
                return $"{tabs}{GetStartTag(options)}{(Parent.NullOr(p => p.HasSingleChild) ? "" : "\n")}";

            if (options.Inline(this))
            {
                var val = options.InlineMode;
                // InlineMode is set so that children render inline too, and then restored so that
                // siblings rendered later are unaffected.
                options.InlineMode = true;
                // Children render at the same indent with their leading tabs cut off, unless they
                // are preformatted text, CData, or follow a newline. For example, with tabs "\t\t"
                // a child rendered as "\t\tfoo" contributes "foo".
                string result = tabs + GetStartTag(options) + Nodes().Aggregate("", (str, node) => str += (node.NodeType == HNodeType.PreformattedText || node.NodeType == HNodeType.CData || str.EndsWith("\n") ? node.ToString(indent, options) : node.ToString(indent, options).Substring(tabs.Length))) + end;
                options.InlineMode = val;
                return result;
            }

            if (_firstNode == null)
                return $"{tabs}{GetStartTag(options)}{end}\n";

            // Elements that are not block elements stay on one line when their children's combined
            // text has no newline.
            if (!options.Block(this))
            {
                var text = string.Concat(Nodes());
                if (!text.Contains('\n')) return $"{tabs}{GetStartTag(options)}{text}{end}\n";
            }

            var builder = new StringBuilder($"{tabs}{GetStartTag(options)}\n");
            foreach (var node in Nodes())
            {
                // After a newline, a child starts its own line one level deeper. Otherwise it
                // continues the current line at indent 0.
                if (builder[builder.Length - 1] == '\n') builder.Append(node.ToString(indent + 1, options));
                else
                {
                    var str = node.ToString(0, options);

                    var respace = str.IndexOf('\n');
                    // Output with a newline anywhere but at its end is re-rendered on a fresh,
                    // deeper line. For example, "a\nb" has respace 1, not 2, so it moves down.
                    if (respace != -1 && respace != str.Length - 1)
                    {
                        builder.Append("\n" + node.ToString(indent + 1, options));
                    }
                    else builder.Append(str);
                }
            }

            if (end != "")
            {
                // The end tag goes on its own line at this element's indent, with a newline
                // inserted first if the last child did not end with one.
                builder.AppendFormat(builder[builder.Length - 1] == '\n' ? "{0}\n" : "\n{0}\n", tabs + end);
            }
            else if (builder[builder.Length - 1] != '\n') builder.Append("\n");

            return builder.ToString();
        }

        #region Text
        public string GetElementText(EName name)
        {
            return Element(name).NullOr(e => e.Text);
        }
        public void SetElementText(EName name, string text)
        {
            // Null text deletes the named child element; otherwise the text is set on the existing
            // child, or a new child holding it is appended.
            if (text == null)
            {
                Element(name).NullOr(e => e.Remove());
                return;
            }
            var element = Element(name);
            if (element == null)
            {
                base.Add(new HElement(name, text));
                return;
            }
            element.Text = text;
        }

        public string GetAttributeText(AName name)
        {
            return Attribute(name).NullOr(a => a.Text);
        }
        public T GetAttributeValue<T>(AName name)
        {
            return this.Attribute<T>(name).NullOr(a => a.Value);
        }
        public void SetAttributeText(AName name, string text)
        {
            if (text == null)
            {
                Attribute(name).NullOr(a => a.Remove());
                return;
            }
            var attr = Attribute(name);
            if (attr == null)
            {
                // The new attribute's type comes from name.getAttrType(_name), so the same
                // attribute name can produce different types on different elements.
                Add(HAttribute.Create(name, text, name.getAttrType(_name)));
                return;
            }
            attr.Text = text;
        }
        public void SetAttributeValue<T>(AName name, T value)
        {
            // Null removes only an attribute that can be viewed as T; a same-named attribute of
            // another type is left in place, and a new one of type T is then added beside it.
            if (value == null)
            {
                this.Attribute<T>(name).NullOr(a => a.Remove());
                return;
            }
            var attr = this.Attribute<T>(name);
            if (attr == null)
            {
                Add(HAttribute.Create(name, value));
                return;
            }
            attr.Value = value;
        }
        #endregion

        #region Convert
        public static explicit operator string(HElement arg)
        {
            // A null element converts to a null string; otherwise the result is the concatenated
            // descendant text from Text.
            return arg != null ? arg.Text : null;
        }

        public static explicit operator Byte(HElement arg)
        {
            // The Parse conversions throw for a null element or text that is malformed or out of
            // range, and they use the current culture.
            return Byte.Parse((string)arg);
        }
        public static explicit operator Int16(HElement arg)
        {
            return Int16.Parse((string)arg);
        }
        public static explicit operator Int32(HElement arg)
        {
            return Int32.Parse((string)arg);
        }
        public static explicit operator Int64(HElement arg)
        {
            return Int64.Parse((string)arg);
        }
        public static explicit operator SByte(HElement arg)
        {
            return SByte.Parse((string)arg);
        }
        public static explicit operator UInt16(HElement arg)
        {
            return UInt16.Parse((string)arg);
        }
        public static explicit operator UInt32(HElement arg)
        {
            return UInt32.Parse((string)arg);
        }
        public static explicit operator UInt64(HElement arg)
        {
            return UInt64.Parse((string)arg);
        }
        public static explicit operator Single(HElement arg)
        {
            return Single.Parse((string)arg);
        }
        public static explicit operator Double(HElement arg)
        {
            return Double.Parse((string)arg);
        }
        public static explicit operator Byte?(HElement arg)
        {
            Byte result;
            // The TryParse conversions return null instead of throwing, for a null element too;
            // "300" as Byte? gives null because it is out of range.
            return Byte.TryParse((string)arg, out result) ? (Byte?)result : null;
        }
        public static explicit operator Int16?(HElement arg)
        {
            Int16 result;
            return Int16.TryParse((string)arg, out result) ? (Int16?)result : null;
        }
        public static explicit operator Int32?(HElement arg)
        {
            Int32 result;
            return Int32.TryParse((string)arg, out result) ? (Int32?)result : null;
        }
        public static explicit operator Int64?(HElement arg)
        {
            Int64 result;
            return Int64.TryParse((string)arg, out result) ? (Int64?)result : null;
        }
        public static explicit operator SByte?(HElement arg)
        {
            SByte result;
            return SByte.TryParse((string)arg, out result) ? (SByte?)result : null;
        }
        public static explicit operator UInt16?(HElement arg)
        {
            UInt16 result;
            return UInt16.TryParse((string)arg, out result) ? (UInt16?)result : null;
        }
        public static explicit operator UInt32?(HElement arg)
        {
            UInt32 result;
            return UInt32.TryParse((string)arg, out result) ? (UInt32?)result : null;
        }
        public static explicit operator UInt64?(HElement arg)
        {
            UInt64 result;
            return UInt64.TryParse((string)arg, out result) ? (UInt64?)result : null;
        }
        public static explicit operator Single?(HElement arg)
        {
            Single result;
            return Single.TryParse((string)arg, out result) ? (Single?)result : null;
        }
        public static explicit operator Double?(HElement arg)
        {
            Double result;
            return Double.TryParse((string)arg, out result) ? (Double?)result : null;
        }

        public static explicit operator Boolean(HElement arg)
        {
            // Boolean.Parse accepts only "true" or "false" in any case, with surrounding
            // whitespace allowed; "1" fails.
            return Boolean.Parse((string)arg);
        }
        public static explicit operator Boolean?(HElement arg)
        {
            Boolean result;
            return Boolean.TryParse((string)arg, out result) ? (Boolean?)result : null;
        }

        public static explicit operator DateTime(HElement arg)
        {
            return DateTime.Parse((string)arg);
        }
        public static explicit operator DateTime?(HElement arg)
        {
            DateTime result;
            return DateTime.TryParse((string)arg, out result) ? (DateTime?)result : null;
        }
        public static explicit operator TimeSpan(HElement arg)
        {
            return TimeSpan.Parse((string)arg);
        }
        public static explicit operator TimeSpan?(HElement arg)
        {
            TimeSpan result;
            return TimeSpan.TryParse((string)arg, out result) ? (TimeSpan?)result : null;
        }
        public static explicit operator DateTimeOffset(HElement arg)
        {
            return DateTimeOffset.Parse((string)arg);
        }
        public static explicit operator DateTimeOffset?(HElement arg)
        {
            DateTimeOffset result;
            return DateTimeOffset.TryParse((string)arg, out result) ? (DateTimeOffset?)result : null;
        }
        #endregion
    }
}
