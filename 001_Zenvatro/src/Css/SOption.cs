namespace Zenvatro.Css {
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// ある要素の条件を表現します。属性および疑似クラスの基本情報です。
		/// </summary>
		public abstract class SOption : SSelectorBase {
			/// <summary>
			/// 先行するセレクタ。
			/// </summary>
			private readonly SOption _prev;

			/// <summary>
			/// 先行するセレクタ。
			/// </summary>
			public SOption Prev { get { return _prev; } }

			/// <summary>
			/// Each condition links to the one added before it. A chain matches only if every link
			/// matches.
			/// </summary>
			internal SOption(SOption prev) {
				_prev = prev;
			}
		}
	}
}
