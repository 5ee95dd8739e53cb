using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenvatro
{
	/// <summary>
	/// 型オブジェクトを表すクラスです。
	/// </summary>
	public abstract class AnnonationObject
	{
		//アノテーションリスト (不要時は領域確保しない)
		private List<object> _annotation;

		/// <summary>
		/// アノテーションを追加します。
		/// </summary>
		/// <param name="annotation">追加するアノテーション。</param>
		public void AddAnnotation(object annotation)
		{
			//初めてアノテーションが追加される場合は、ストレージを領域確保
			if (_annotation == null)
			{
				// The list is created only on the first add, so objects that are never annotated
				// carry no storage. Every reader below treats a null list as having no
				// annotations.
				_annotation = new List<object>();
			}

			//アノテーションを追加する
			_annotation.Add(annotation);
		}

		/// <summary>
		/// 指定されたType型の最初のアノテーション オブジェクトを返します。
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public object Annotation(Type type)
		{
			if (_annotation == null)
			{
				//アノテーションが存在しない
				return null;
			}

			//先頭のアノテーションを返す
			return _annotation.FirstOrDefault(obj => obj.GetType() == type);
		}

		/// <summary>
		/// 特定のType型の最初のアノテーション オブジェクトを取得します。
		/// </summary>
		/// <typeparam name="T">アノテーションの型を表す <see cref="T"/>クラス。</typeparam>
		/// <returns></returns>
		public T Annotation<T>() where T : class
		{
			if (_annotation == null)
			{
				return null;
			}

			// Matching uses the exact runtime type, so an annotation of a type derived from T is
			// not returned. Because the type equals T, the cast cannot fail.
			return (T)_annotation.FirstOrDefault(obj => obj.GetType() == typeof(T));
		}

		/// <summary>
		/// <see cref="Type"/>で一致した型の、すべてのアノテーション オブジェクトを取得します。
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public IEnumerable<object> Annotations(Type type)
		{
			if (_annotation == null)
			{
				return Enumerable.Empty<object>();
			}

			// This is a lazy filter over the live list, so adding or removing annotations while
			// enumerating the result throws.
			return _annotation.Where(obj => obj.GetType() == type);
		}

		/// <summary>
		/// 特定のType型で一致した、すべてのアノテーション オブジェクトを取得します。
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns>対象のアノテーション コレクション。</returns>
		public IEnumerable<T> Annotations<T>() where T : class
		{
			if (_annotation == null)
			{
				return Enumerable.Empty<T>();
			}

			return _annotation.Where(obj => obj.GetType() == typeof(T)).Cast<T>();
		}

		/// <summary>
		/// 指定された型のアノテーションをすべて削除します。
		/// </summary>
		/// <param name="type">削除するアノテーションの型。</param>
		public void RemoveAnnotations(Type type)
		{
			if (_annotation == null)
			{
				//アノテーションが存在しない
				return;
			}

			// The list stays allocated even when this empties it.
			_annotation.RemoveAll(obj => obj.GetType() == type);
		}

		/// <summary>
		/// 特定の型のアノテーションをすべて削除します。
		/// </summary>
		/// <typeparam name="T">削除するアノテーションの型。</typeparam>
		public void RemoveAnnotations<T>() where T : class
		{
			if (_annotation == null)
			{
				//アノテーションが存在しない
				return;
			}

			_annotation.RemoveAll(obj => obj.GetType() == typeof(T));
		}

		/// <summary>
		/// <see cref="AnnonationObject"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		protected AnnonationObject() { }
	}
}
