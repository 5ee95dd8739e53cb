namespace Zenvatro.Css {
	using Zenvatro.Html;

	public partial class SSelector : SSelectorBase {
		/// <summary>
		/// 要素ID名を判定するセレクタを提供します。
		/// </summary>
		public class SId : SOption {
			/// <summary>
			/// ID値。
			/// </summary>
			private readonly IdName _id;

			/// <summary>
			/// IDの値のセレクタを初期化します。
			/// </summary>
			/// <param name="prev">先行セレクタ。</param>
			/// <param name="id">ID名。</param>
			internal SId(SOption prev, IdName id)
				: base(prev) {
				this._id = id;
			}

			/// <summary>
			/// ID名。
			/// </summary>
			public IdName Id { get { return this._id; } }

			/// <summary>
			/// 指定した要素がこのセレクタを満たすかを判定します。
			/// </summary>
			public override bool IsMatch(HElement element) {
				if (element == null) return false;
				// An element matches only if its Id is equal to the stored IdName.
				if (element.Id != this._id) return false;
				if (this.Prev == null) return true;
				return Prev.IsMatch(element);
			}

			/// <summary>
			/// CSSセレクタ形式の文字列を返します。
			/// </summary>
			public override string ToString() {
				return Prev + "#" + this._id;
			}
		}
	}
}
