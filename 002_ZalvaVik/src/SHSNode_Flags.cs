/*
 * Byte-sized bit flags Color, Inner and Outer; combined members OR them, so All equals 7.
 */
using System;
namespace ZalvaVik {
	[Flags()]
	public enum SHSNode_Flags:byte {
		None = 0,
		Color = 1,
		Inner = 2,
		Outer = 4,
		ColorInner=Color|Inner,
		ColorOuter=Color|Outer,
		InnerOuter=Inner|Outer,
		All=Color|Inner|Outer,
	};
}
