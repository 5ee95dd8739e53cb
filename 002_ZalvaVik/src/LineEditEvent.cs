namespace ZalvaVik {
	/// <summary>
	/// Handlers receive the text box that raised the line edit, typed as ZenvatroRichTextBox.
	/// </summary>
	public delegate void LineEditEventHandler(ZenvatroRichTextBox sender, LineEditEventArgs e);
}
