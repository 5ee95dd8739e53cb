namespace Zenvatro.Html
{
	/// <summary>
	/// <see cref="HElements.th"/>要素に扱う範囲指定
	/// </summary>
	/// <remarks><para>但し、<see cref="HRules"/>に<see cref="HRules.None"/>が設定されている場合、または<see cref="HElements.th"/>がどちらのヘッダーにも属さない場合は無視される</para></remarks>
	public enum HScope
	{
		/// <summary>以降一行がヘッダーである事を示す</summary>
		Row = 1,
		/// <summary>以降一列がヘッダーである事を示す</summary>
		Col = 2,
		/// <summary>以降行境界までがヘッダーである事を示す</summary>
		RowGroup = 3,
		/// <summary>以降列境界までがヘッダーである事を示す</summary>
		ColGroup = 4,
	}
}
