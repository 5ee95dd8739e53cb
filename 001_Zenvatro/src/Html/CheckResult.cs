namespace Zenvatro.Html
{
    /// <summary>
    /// There was a problem with the HTML
    /// </summary>
    public struct CheckResult
    {
        /// <summary>
        /// Default-constructed instances leave Node and Message null.
        /// </summary>
        public readonly HNode Node;
        public readonly string Message;
        
        public CheckResult(HNode node, string message)
        {
            Node = node;
            Message = message;
        }
        
        /// <summary>
        /// Returns Message unchanged, so a null Message yields null and a default struct prints
        /// nothing.
        /// </summary>
        public override string ToString()
        {
            return Message;
        }
    }
}
