/*
 * Lists editor command identifiers as negative integers, with None at int.MinValue, apart from
 * every command.
 */
namespace ZalvaVik {
	public enum CommandID {
		None = -2147483648,
		基準フォルダの選択 = -1,
		上書き保存 = -2,
		HTML文書の作成 = -3,
		スタイルシートの作成 = -4,
		フォルダの作成 = -5,
		元に戻す = -6,
		やり直し = -7,
		切り取り = -8,
		コピー = -9,
		貼り付け = -10,
		検索 = -11,
		置換 = -12,
		全て選択 = -13,
		整形 = -14,
	}
}
