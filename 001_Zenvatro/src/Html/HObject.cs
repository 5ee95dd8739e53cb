namespace Zenvatro.Html
{
	/// <summary>
	/// HTML文書の基本オブジェクトを表すクラスです。
	/// </summary>
	public abstract class HObject : AnnonationObject
	{
		private readonly HNodeType _nodeType;
		/// <summary>
		/// This is set only when the node is linked into a container and cleared by Remove. Null
		/// means the node is detached.
		/// </summary>
		internal HContainer _parent;

		/// <summary>
		/// 変更前に発生するイベントです。
		/// </summary>
		public event HObjectChangeEventHandler Changing;

		/// <summary>
		/// 変更後に発生するイベントです。
		/// </summary>
		public event HObjectChangeEventHandler Changed;

		/// <summary>
		/// 変更中イベントを呼び出します。
		/// </summary>
		/// <param name="e"></param>
		protected void OnChanging(HObjectChange e)
		{
			if (Changing != null)
			{
				//イベントを呼び出します。
				Changing(this, e);
			}
		}

		/// <summary>
		/// 変更後イベントを呼び出します。
		/// </summary>
		/// <param name="e"></param>
		protected void OnChanged(HObjectChange e)
		{
			if (Changed != null)
			{
				//イベントを呼び出します。
				Changed(this, e);
			}
		}

		/// <summary>
		/// ノードを削除します。
		/// </summary>
		public abstract void Remove();

		/// <summary>
		/// <see cref="HObject"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="nodeType">ノードタイプ。</param>
		internal HObject(HNodeType nodeType)
		{
			_nodeType = nodeType;
		}

		/// <summary>
		/// 文字列から暗黙的に<see cref="HText"/>オブジェクトに変換します。
		/// </summary>
		/// <param name="arg">変換元の文字列。</param>
		/// <returns>生成された<see cref="HText"/>オブジェクト。</returns>
		public static implicit operator HObject(string arg)
		{
			return new HText(arg, false);
		}

		/// <summary>
		/// ドキュメントを取得します。
		/// </summary>
		public virtual HDocument Document
		{
			get
			{
				// The walk ends at an HDocument, which returns itself. A chain that never reaches
				// a document yields null.
				if (_parent != null)
				{
					//親コンテナが存在する場合、その場のドキュメントを返す。
					return _parent.Document;
				}

				//ドキュメント要素は直下に保持しない。
				return null;
			}
		}

		/// <summary>
		/// 親要素を取得します。
		/// </summary>
		public HElement Parent
		{
			// This is null when the container is an HDocument, even though _parent is set.
			get { return _parent as HElement; }
		}

		/// <summary>
		/// ノードタイプを取得します。
		/// </summary>
		public HNodeType NodeType
		{
			get { return _nodeType; }
		}
	}
}
