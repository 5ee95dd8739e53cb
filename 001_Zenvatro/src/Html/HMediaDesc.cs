namespace Zenvatro.Html
{
	/// <summary>
	/// メディアタイプ
	/// </summary>
	public enum HMediaDesc
	{
		/// <summary>カラー画面向けスタイルシート</summary>
		Screen = 1,
		/// <summary>プリンタやテレタイプなどの端末向けスタイルシート</summary>
		Tty = 2,
		/// <summary>カラー画面、音声付き向けスタイルシート</summary>
		TV = 3,
		/// <summary>OHPやスライドなどの投影向けスタイルシート</summary>
		Projection = 4,
		/// <summary>携帯型デバイスのスクリーン向けスタイルシート</summary>
		Handheld = 5,
		/// <summary>印刷向けスタイルシート</summary>
		Print = 6,
		/// <summary>Brailleフィードバック向けスタイルシート</summary>
		Braille = 7,
		/// <summary>音声発声（Aural）フィードバック向けスタイルシート</summary>
		Aural = 8,
		/// <summary>すべてのメディア用スタイルシート</summary>
		All = 9,
	}
}
