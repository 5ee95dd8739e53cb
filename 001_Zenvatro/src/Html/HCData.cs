namespace Zenvatro.Html
{
    /// <summary>
    /// CData Part of xHtml
    /// </summary>
    public class HCData : HNode
    {
        /// <summary>
        /// Constructs HCdata with the given text
        /// </summary>
        public HCData(string text)
            : base(HNodeType.CData)
        {
            // Text is kept raw. Text that contains "]]>" would close the CDATA section early when
            // written.
            Text = text;
        }

        /// <summary>
        /// Text Part of HCData
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Creates a shallow copy of this node
        /// </summary>
        public override HNode Clone()
        {
            return new HCData(Text);
        }

        /// <summary>
        /// Converts this text to a string
        /// </summary>
        public override string ToString(int indent, HSaveOptions options)
        {
            // Only XHTML output wraps the text in a CDATA section; in any other format the raw
            // text is written with no escaping and no indent.
            if (options.FormatType == SaveFormat.XhtmlFormat)
                return string.Format("<![CDATA[{0}]]>", Text);
            else return Text;
        }
    }
}
