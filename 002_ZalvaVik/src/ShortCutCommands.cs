using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalvaVik
{
	/// <summary>
	/// Ctrl と組み合わせるキーと、そのキーで実行するコマンドの対応表です。
	/// 0 以上の値は Options.HtmlAcs の挿入メニュー項目の番号を表します。
	/// </summary>
	public class ShortCutCommands : Dictionary<Keys, CommandID>
	{
	}
}
