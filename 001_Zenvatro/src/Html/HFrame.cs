using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// 表の周りの見かけの指定
	/// </summary>
	/// <remarks><para>但し、<see cref="HRules"/>に<see cref="HRules.None"/>が設定されている場合は無視される</para></remarks>
	public enum HFrame
	{
		/// <summary>フレーム線を持たない</summary>
		Void = 1,
		/// <summary>左がわのフレーム線を持つ</summary>
		Lhs = 2,
		/// <summary>右側のフレーム線を持つ</summary>
		Rhs = 3,
		/// <summary>左右のフレーム線を持つ</summary>
		VSides = 4,
		/// <summary>表の上部にフレーム線を持つ</summary>
		Above = 5,
		/// <summary>表の下部にフレーム線を持つ</summary>
		Below = 6,
		/// <summary>上下のフレーム線を持つ</summary>
		HSides = 7,
		/// <summary>格子のフレーム線を持つ</summary>
		Box = 8,
		/// <summary>格子のフレーム線を持つ</summary>
		Border = 9,
	}
}
