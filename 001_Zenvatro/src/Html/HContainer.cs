/*
 * Keeps child nodes as a doubly linked list whose ends are _firstNode and _lastNode, and offers
 * adding, clearing and walking of that list. Every insertion goes through HNode.AddNode, which is
 * given the neighbours to splice between and this container as the parent. Removal goes through
 * each child's Remove, which patches the same two end fields. The query methods walk the _nextNode
 * chain lazily with yield, reading the links as they go.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zenvatro.Html
{
	/// <summary>
	/// HTML文書の子要素を持つ要素を表すクラスです。
	/// </summary>
	public abstract class HContainer : HNode, System.Collections.IEnumerable
	{
		/// <summary>
		/// Head and tail of the child chain; both are null while the container is empty, and
		/// AddNode and HNode.Remove keep them in step.
		/// </summary>
		internal HNode _firstNode;
		internal HNode _lastNode;

		/// <summary>
		/// 最初のノードを取得します。
		/// </summary>
		public HNode FirstNode
		{
			get { return _firstNode; }
		}

		/// <summary>
		/// 最後のノードを取得します。
		/// </summary>
		public HNode LastNode
		{
			get { return _lastNode; }
		}

		/// <summary>
		/// <see cref="HContainer"/>の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="nodeType">ノードタイプ。</param>
		internal HContainer(HNodeType nodeType)
			: base(nodeType) { }

		//=========================================================
		//ノードの追加

		/// <summary>
		/// オブジェクトを現在のコンテナに追加します。
		/// </summary>
		/// <param name="content">追加するデータ。</param>
		public void Add(object content)
		{
			// Appends: the content goes after the current last node with nothing after it, so it
			// becomes the new tail; an array or other enumerable is spread into separate children.
			AddNode(content, _lastNode, null, this);
		}

		/// <summary>
		/// オブジェクトを現在のコンテナに追加します。
		/// </summary>
		/// <param name="contents">追加するデータ。</param>
		public void Add(params object[] contents)
		{
			// The array itself is the content; AddNode iterates it and places each item after the
			// previous one, so the given order is kept.
			AddNode(contents, _lastNode, null, this);
		}

		/// <summary>
		/// オブジェクトを現在のコンテナの最初に挿入します。
		/// </summary>
		/// <param name="content">挿入するデータ。</param>
		public void AddFirst(object content)
		{
			// Inserts before the current first node; with several items, each goes right before
			// the old first node, so they keep their order. On an empty container this acts like
			// Add.
			AddNode(content, null, _firstNode, this);
		}

		/// <summary>
		/// オブジェクトを現在のコンテナの最初に挿入します。
		/// </summary>
		/// <param name="contents">挿入するデータ。</param>
		public void AddFirst(params object[] contents)
		{
			AddNode(contents, null, _firstNode, this);
		}

		//=========================================================
		//ノードの削除

		/// <summary>
		/// すべての子ノードを削除します。
		/// </summary>
		public void RemoveNodes()
		{
			// The children are copied into an array first, so each Remove, which rewrites sibling
			// and end links, runs only after the walk over the chain has finished.
			Array.ForEach(Nodes().ToArray(), node => node.Remove());
		}

		/// <summary>
		/// 子ノードをすべて置き換えます。
		/// </summary>
		public void ReplaceNodes(object content)
		{
			//各処理を呼び出す
			RemoveNodes();
			// Clearing first means the new content lands in an empty list; a node that already has
			// a parent is cloned by AddNode rather than moved.
			Add(content);
		}

		/// <summary>
		/// 子ノードをすべて置き換えます。
		/// </summary>
		public void ReplaceNodes(params object[] contents)
		{
			//各処理を呼び出す
			RemoveNodes();
			Add(contents);
		}

		//=========================================================
		//ノードの参照

		/// <summary>
		/// 直下のノードのコレクションを返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HNode> Nodes()
		{
			// Only direct children are yielded; nested nodes are reached through DescendantNodes.
			for (var _r = _firstNode; _r != null; _r = _r._nextNode)
			{
				//前方ノードを返す
				yield return _r;
			}
		}

		//=========================================================
		//子要素の参照

		/// <summary>
		/// 直下の要素のみ返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HElement> Elements()
		{
			for (var _r = _firstNode; _r != null; _r = _r._nextNode)
			{
				// Non-element nodes such as text are skipped.
				if (_r.NodeType == HNodeType.Element)
				{
					yield return (HElement)_r;
				}
			}
		}

		/// <summary>
		/// 直下の要素のみ返します。
		/// </summary>
		/// <param name="name">要素の名前。</param>
		/// <returns></returns>
		public IEnumerable<HElement> Elements(EName name)
		{
			for (var _r = _firstNode; _r != null; _r = _r._nextNode)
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
		/// 直下の要素の最初を取得します。。
		/// </summary>
		/// <param name="name">要素の名前。</param>
		/// <returns></returns>
		public HElement Element(EName name)
		{
			// Returns the first direct child element with that name, or null when none matches.
			HElement _elm = null;

			for (var _r = _firstNode; _r != null; _r = _r._nextNode)
			{
				if (_r.NodeType == HNodeType.Element)
				{
					_elm = (HElement)_r;

					if (_elm._name == name)
					{
						return _elm;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// 特定のIDをもつ子孫要素を取得します。
		/// </summary>
		/// <param name="name">要素の名前。</param>
		/// <returns></returns>
		public HElement IdOf(IdName name)
		{
			// Searches all descendant elements depth first in document order and returns the first
			// whose Id equals name, or null.
			return Descendants().FirstOrDefault(e => e.Id == name);
		}

		/// <summary>
		/// ノードの子孫を返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HNode> DescendantNodes()
		{
			for (var _r = _firstNode; _r != null; _r = _r._nextNode)
			{
				// Pre-order: a node is yielded before its own subtree, so a parent always comes
				// before its children; each level of nesting adds one nested iterator.
				yield return _r;

				//コンテナならさらに繰り返し

				HContainer _cnt = _r as HContainer;

				if (_cnt != null)
				{
					foreach (var n in _cnt.DescendantNodes())
					{
						yield return n;
					}
				}
			}
		}

		/// <summary>
		/// 現在の要素の子孫要素を返します。
		/// </summary>
		/// <returns></returns>
		public IEnumerable<HElement> Descendants()
		{
			for (var _r = _firstNode; _r != null; _r = _r._nextNode)
			{
				if (_r.NodeType == HNodeType.Element)
				{
					HElement _cnt = (HElement)_r;

					if (_cnt != null)
					{
						yield return _cnt;

						// Recursion goes only through element children, so children of other
						// container kinds are not reached here.
						foreach (var n in _cnt.Descendants())
						{
							yield return n;
						}
					}
				}
			}
		}

		/// <summary>
		/// 現在の要素の子孫要素を返します。
		/// </summary>
		/// <param name="name">名前による絞り込み。</param>
		/// <returns></returns>
		public IEnumerable<HElement> Descendants(EName name)
		{
			for (var _r = _firstNode; _r != null; _r = _r._nextNode)
			{
				if (_r.NodeType == HNodeType.Element)
				{
					HElement _cnt = (HElement)_r;

					if (_cnt != null)
					{
						if (_cnt._name == name)
						{
							yield return _cnt;
						}

						// Recursion continues into elements whose name did not match, so a match
						// nested under a non-matching element is still found.
						foreach (var n in _cnt.Descendants(name))
						{
							yield return n;
						}
					}
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Enumerating the container yields the same direct children as Nodes(); together with
			// Add this also allows collection-initializer syntax.
			return Nodes().GetEnumerator();
		}
	}
}
