namespace Zenvatro.Html
{
    /// <summary>
    /// Comment
    /// </summary>
    public class HComment : HNode
    {
        /// <summary>
        /// Held raw and never escaped. Text containing "--" or "--&gt;" is written as is and can
        /// end the comment early.
        /// </summary>
        internal string _text;

        /// <summary>
        /// Constructs a new instance of HComment
        /// </summary>
        public HComment(string text)
            : base(HNodeType.Comment)
        {
            _text = text;
        }

        /// <summary>
        /// Text Part of HComment
        /// </summary>
        public string Text
        {
            // Gets or sets the raw comment text; the "<!--" and "-->" markers are added only when
            // writing.
            get { return _text; }
            set { _text = value; }
        }

        /// <summary>
        /// Creates a shallow copy of this node
        /// </summary>
        public override HNode Clone()
        {
            // A string is immutable, so sharing it keeps the copy independent.
            return new HComment(_text);
        }

        /// <summary>
        /// Converts this comment to a string
        /// </summary>
        /// <param name="indent">The current indent</param>
        /// <param name="options">Options about formatting</param>
        public override string ToString(int indent, HSaveOptions options)
        {
            // Unlike text nodes, only the first line is indented and a newline always follows the
            // comment, whatever the format.
            return string.Format("{0}<!--{1}-->\n", options.Indent(indent), _text);
        }

    }
}
