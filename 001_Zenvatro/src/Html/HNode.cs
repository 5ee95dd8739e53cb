/*
 * Base of every node kept in a container's child list: each node stores its neighbours in
 * _prevNode and _nextNode and its owner in the inherited _parent. The static AddNode and
 * AddAttribute do the splicing, turning strings, enumerables and other objects into nodes. Remove
 * undoes a splice by patching the neighbours and the parent's end fields. The remaining members
 * walk sibling links or the parent chain lazily, while cloning and string output are left to
 * subclasses; AddNode relies on Clone when a node that already has a parent is added again.
 */
using System;
using System.Collections.Generic;

namespace Zenvatro.Html
{
	/// <summary>
	/// HTML文書の単一要素を表すクラスです。
	/// </summary>
	public abstract class HNode : HObject, System.ICloneable
	{
		/// <summary>
		/// Sibling links within the parent's list; null at either end of the list.
		/// </summary>
		internal HNode _nextNode;
		internal HNode _prevNode;

		/// <summary>
		/// <see cref="HNode"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="nodeType">ノードタイプ。</param>
		internal HNode(HNodeType nodeType)
			: base(nodeType) { }

		//=========================================================
		//ノード情報

		/// <summary>
		/// 後続ノードを取得します。
		/// </summary>
		public HNode Next
		{
			get { return _nextNode; }
		}

		/// <summary>
		/// 前方ノードを取得します。
		/// </summary>
		public HNode Prev
		{
			get { return _prevNode; }
		}

		/// <summary>
		/// 親ドキュメントのルート要素を取得します。
		/// </summary>
		public virtual HElement Root
		{
			get
			{
				//親要素を順次取得
				for (var _p = Parent; _p != null; _p = _p.Parent)
				{
					//標準の重要な要素を検索
					if (_p._name == EName.Html || _p._name == EName.Body || _p._name == EName.Head)
					{
						// The nearest ancestor named html, body or head wins: for text inside a
						// paragraph inside body inside html, the loop meets body first and returns
						// it. The node itself is not checked, only its parents.
						return _p;
					}
				}

				return null;
			}
		}

		//=========================================================
		//ノードの追加

		/// <summary>
		/// 自身の後にオブジェクトを追加します。
		/// </summary>
		public void AddAfterSelf(object content)
		{
			// A node outside any container has no list to insert into, so both sibling inserts
			// need a parent.
			if (_parent == null)
			{
				//親ノードにアクセスできない
				throw new InvalidOperationException("親ノードがnullであるため、ノードを追加できません。");
			}

			// The content is spliced between this node and its current next sibling, inside the
			// same parent.
			AddNode(content, this, _nextNode, _parent);
		}

		/// <summary>
		/// 自身の前にオブジェクトを追加します
		/// </summary>
		public void AddBeforeSelf(object content)
		{
			if (_parent == null)
			{
				//親ノードにアクセスできない
				throw new InvalidOperationException("親ノードがnullであるため、ノードを追加できません。");
			}

			AddNode(content, _prevNode, this, _parent);
		}

		//=========================================================
		//ノードの削除

		/// <summary>
		/// このノードを削除します。
		/// </summary>
		public sealed override void Remove()
		{
			// Only a node in a container can be unlinked; because _parent is cleared below, a
			// second Remove on the same node throws here.
			if (_parent == null)
			{
				//親ノードにアクセスできない
				throw new InvalidOperationException("親要素がnullであるため、ノードを削除できません。");
			}

			//前方を見て自分だった場合は、
			//次を先頭にする。

			if (_prevNode == null)
			{
				// Having no previous sibling means this node was the head, so the head moves to
				// the next node.
				_parent._firstNode = _nextNode;
			}
			else
			{
				//前を処理
				_prevNode._nextNode = _nextNode;
			}

			//次に
			if (_nextNode == null)
			{
				// Likewise, no next sibling means this node was the tail. The removed node's own
				// sibling links are left as they were; AddNode overwrites them when the node is
				// placed again.
				_parent._lastNode = _prevNode;
			}
			else
			{
				//次を処理
				_nextNode._prevNode = _prevNode;
			}

			//親参照を破棄
			_parent = null;
		}

		//=========================================================
		//要素の参照

		/// <summary>
		/// 祖先要素を取得します。
		/// </summary>
		/// <returns>祖先要素コレクション。</returns>
		public IEnumerable<HElement> Ancestors()
		{
			//親要素を順に返す
			for (var _r = Parent; _r != null; _r = _r.Parent)
			{
				// Parent returns the container only if it is an element, so the walk ends below a
				// document.
				yield return _r;
			}
		}

		/// <summary>
		/// 特定の祖先要素を取得します。
		/// </summary>
		/// <param name="name">筆頭要素の<see cref="EName"/>。</param>
		/// <returns>祖先要素コレクション。</returns>
		public IEnumerable<HElement> Ancestors(EName name)
		{
			//親要素を順に返す
			for (var _r = Parent; _r != null; _r = _r.Parent)
			{
				// Every matching ancestor is yielded, nearest first, not only the first one found.
				if (_r._name == name)
				{
					yield return _r;
				}
			}
		}

		/// <summary>
		/// 自身以外の同じ親ノードに含まれる要素のコレクションを返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HElement> ElementsAfterSelf()
		{
			// Following siblings in order; only element nodes are yielded.
			for (var _r = _nextNode; _r != null; _r = _r._nextNode)
			{
				if (_r.NodeType == HNodeType.Element)
				{
					yield return (HElement)_r;
				}
			}
		}

		/// <summary>
		/// 自身以外の同じ親ノードに含まれる要素のコレクションを返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HElement> ElementsAfterSelf(EName name)
		{
			for (var _r = _nextNode; _r != null; _r = _r._nextNode)
			{
				if (_r.NodeType == HNodeType.Element)
				{
					HElement _elm = (HElement)_r;

					if (_elm._name == name)
					{
						yield return _elm;
					}
				}
			}
		}

		/// <summary>
		/// 以前の兄弟要素を取得します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HElement> ElementsBeforeSelf()
		{
			// Walks backwards, so the nearest preceding sibling comes first.
			for (var _r = _prevNode; _r != null; _r = _r._prevNode)
			{
				if (_r.NodeType == HNodeType.Element)
				{
					yield return (HElement)_r;
				}
			}
		}

		/// <summary>
		/// 以前の兄弟要素を取得します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HElement> ElementsBeforeSelf(EName name)
		{
			for (var _r = _prevNode; _r != null; _r = _r._prevNode)
			{
				if (_r.NodeType == HNodeType.Element)
				{
					HElement _elm = (HElement)_r;

					if (_elm._name == name)
					{
						yield return _elm;
					}
				}
			}
		}

		/// <summary>
		/// ノードのコレクションを返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HNode> NodesAfterSelf()
		{
			for (var _r = _nextNode; _r != null; _r = _r._nextNode)
			{
				//後方ノードを返す
				yield return _r;
			}
		}

		/// <summary>
		/// ノードのコレクションを返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HNode> NodesBeforeSelf()
		{
			for (var _r = _prevNode; _r != null; _r = _r._prevNode)
			{
				yield return _r;
			}
		}

		/// <summary>
		/// クローンを生成します。
		/// </summary>
		/// <returns>生成されたオブジェクト。</returns>
		public abstract HNode Clone();

		/// <summary>
		/// The explicit ICloneable implementation forwards to the typed Clone, so callers through
		/// the interface get the same copy.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// 現在のオブジェクトの文字列表現。
		/// </summary>
		/// <returns>文字列表現。</returns>
		public override string ToString()
		{
			// Uses indent level 0 and default save options.
			return ToString(0, new HSaveOptions());
		}

		/// <summary>
		/// 現在のオブジェクトを指定したインデントの文字列表現に変換します。
		/// </summary>
		/// <param name="indent">インデント。</param>
		/// <returns></returns>
		public abstract string ToString(int indent, HSaveOptions options);

		//=========================================================
		//ノードの追加共通処理

		internal static void AddNode(object content, HNode prev, HNode next, HContainer parent)
		{
			// Null content adds nothing and is not an error.
			if (content == null)
			{
				//追加するコンテンツがないので終了
				return;
			}

			HNode _newNode = content as HNode;

			// A node that already belongs to a container is copied, so adding never moves a node
			// out of another list; a detached node is linked as is.
			if (_newNode != null)
			{
				//親情報があるか？
				if (_newNode._parent != null)
				{
					//コピーコンストラクタに注意
					_newNode = _newNode.Clone();
				}
			}
			else
			{
				HAttribute _atr = content as HAttribute;
				HElement _pe = parent as HElement;

				// Attributes go into the element's attribute list and are always appended there,
				// whatever prev and next were; with a document as parent they are handled like any
				// other object below.
				if (_atr != null && _pe != null)
				{
					//属性ならカスタム属性ストアに格納
					AddAttribute(_atr, _pe._lastAtr, null, _pe);

					//終了
					return;
				}

				//文字列変換可能ならSring
				if (content is String)
				{
					// The string test must come before the enumerable test: a string is enumerable
					// and would otherwise be split into one text node per character.
					_newNode = new HText((string)content, false);
				}
				else
				{
					//反復可能なコンテンツであるか
					var _items = content as System.Collections.IEnumerable;

					if (_items != null)
					{
						foreach (var item in _items)
						{
							// prev is recomputed for each item: with no next it is the current
							// tail, otherwise the node just before next, so items land in their
							// given order. Nested enumerables are flattened the same way.
							AddNode(item, next == null ? parent._lastNode : next._prevNode, next, parent);
						}

						return;
					}
					else
					{
						//HTMLテキストとして追加
						_newNode = new HText(content.ToString(), false);
					}
				}
			}

			//前の要素を更新
			if (prev == null)
			{
				// No previous node means the new node becomes the head of the parent's list.
				parent._firstNode = _newNode;
			}
			else
			{
				prev._nextNode = _newNode;
			}

			//次の要素を更新
			if (next == null)
			{
				parent._lastNode = _newNode;
			}
			else
			{
				next._prevNode = _newNode;
			}

			//新要素を更新
			_newNode._nextNode = next;
			// All four links are set, so prev, the new node and next form one unbroken chain; prev
			// and next must already be neighbours in parent for this to hold.
			_newNode._prevNode = prev;

			_newNode._parent = parent;
		}

		//=========================================================
		//属性の追加

		internal static void AddAttribute(HAttribute content, HAttribute prev, HAttribute next, HElement parent)
		{
			if (content == null)
			{
				//追加するコンテンツがないので終了
				return;
			}

			// As with nodes, an attribute that already has an owner is cloned instead of moved.
			if (content._parent != null)
			{
				//コピーコンストラクタに注意
				content = content.Clone();
			}

			//前の要素を更新
			if (prev == null)
			{
				parent._firstAtr = content;
			}
			else
			{
				prev._nextAtr = content;
			}

			//次の要素を更新
			if (next == null)
			{
				parent._lastAtr = content;
			}
			else
			{
				next._prevAtr = content;
			}

			//新要素を更新

			content._parent = parent;
			// The same splice as AddNode, applied to the element's _firstAtr and _lastAtr and to
			// each attribute's _prevAtr and _nextAtr.
			content._prevAtr = prev;
			content._nextAtr = next;
		}
	}
}
