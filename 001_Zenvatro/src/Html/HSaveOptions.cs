/*
 * Carries the formatting settings that ToString(int, HSaveOptions) reads: the indentation style,
 * the name case, and three element predicates that decide end-tag omission, inline layout and
 * block layout. Both constructors set the same predicate defaults. The property setters replace
 * null with a predicate that always returns false.
 */
using System;

namespace Zenvatro.Html
{
	/// <summary>
	/// <see cref="HNode.ToString(int,HSaveOptions)"/>メソッドの書式を定義を行う
	/// </summary>
	public class HSaveOptions
	{
		private IndentType _indentType;
		/// <summary>
		/// Neither constructor sets this field, so it starts at the enum's default value.
		/// </summary>
		private SaveFormat _formatType;
		private Predicate<HElement> _omitEndTag;
		private Predicate<HElement> _inline;
		private Predicate<HElement> _block;

		/// <summary>
		/// <see cref="HSaveOptions"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public HSaveOptions()
		{
			_indentType = Zenvatro.IndentType.Space2;
			// By default no end tag is omitted.
			_omitEndTag = False;
			_inline = Inline_Default;
			_block = Block_Default;
		}

		/// <summary>
		/// <see cref="HSaveOptions"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public HSaveOptions(IndentType indentType)
		{
			_indentType = indentType;
			_omitEndTag = False;
			_inline = Inline_Default;
			_block = Block_Default;
		}

		/// <summary>
		/// インデントの設定を取得または設定します。
		/// </summary>
		public IndentType IndentType
		{
			get { return _indentType; }
			set { _indentType = value; }
		}

		/// <summary>
		/// フォーマットの設定を取得または設定します。
		/// </summary>
		public SaveFormat FormatType
		{
			get { return _formatType; }
			set { _formatType = value; }
		}

		/// <summary>
		/// インライン処理するかを取得または設定します。
		/// </summary>
		internal bool InlineMode { get; set; }

		/// <summary>
		/// 終了要素を省略できるかどうかを決定する処理を取得または設定します。
		/// </summary>
		public Predicate<HElement> OmitEndTag
		{
			get { return _omitEndTag; }
			// Null is replaced with False, so readers can call the predicate without a null check.
			set { _omitEndTag = value ?? False; }
		}

		/// <summary>
		/// 要素を強制的にインライン要素とするかどうかを決定する処理を取得または設定します。
		/// </summary>
		public Predicate<HElement> Inline
		{
			get { return _inline; }
			set { _inline = value ?? False; }
		}
		
		/// <summary>
		/// 要素を強制的にブロック要素とするかどうかを決定する処理を取得または設定します。
		/// </summary>
		public Predicate<HElement> Block
		{
			get { return _block; }
			set { _block = value ?? False; }
		}

		/// <summary>
		/// インデントを取得します。
		/// </summary>
		/// <returns></returns>
		public string Indent(int indent)
		{
			if (_indentType != Zenvatro.IndentType.TabChar)
			{
				// The enum's numeric value is the number of spaces per level: a value of 4 at
				// level 3 gives 12 spaces.
				return new string(' ', indent * (int)_indentType);
			}
			else
			{
				// TabChar writes one tab per level.
				return new string('\t', indent);
			}
		}

		private static bool False(HElement element)
		{
			return false;
		}

		/// <summary>
		/// インライン要素とするかの判定を既定の内容で行います。<see cref="Inline"/>プロパティに代入して使用します。
		/// </summary>
		/// <param name="element">判定用の要素。</param>
		/// <returns>インライン要素とするならtrue。</returns>
		public static bool Inline_Default(HElement element)
		{
			//InlineBlockではなくInlineなら
			return (!element.HasFlag(HElementFlags.InlineBlock) && element.HasFlag(HElementFlags.Inline));
		}

		/// <summary>
		/// ブロック要素とするかの判定を既定の内容で行います。<see cref="Block"/>プロパティに代入して使用します。
		/// </summary>
		/// <param name="element">判定用の要素。</param>
		/// <returns>ブロック要素とするならtrue。</returns>
		public static bool Block_Default(HElement element)
		{
			// An element counts as a block when its name is html, body or head; when the Block
			// flag is set and its name does not start with 'h'; or when HasElements is true and
			// HasSingleChild is false.
			return 
				(element.Name == EName.Html || element.Name == EName.Body || element.Name == EName.Head) ||
				(element.HasFlag(HElementFlags.Block) && element.Name.name[0] != 'h') ||
				(!element.HasSingleChild && element.HasElements);
		}
	}
}
