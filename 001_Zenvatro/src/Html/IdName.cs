/*
 * Validates ID strings and interns them, so each distinct lowercased ID maps to one shared IdName
 * instance. The implicit string conversion and TryParse both lowercase the input and require the
 * pattern to cover the whole string. They then reuse a cached instance or build one, which
 * registers itself. Get rethrows conversion failures as ArgumentException.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace Zenvatro.Html
{
	/// <summary>
	/// IDだけを保持するオブジェクト
	/// </summary>
	public sealed class IdName : NameObject<IdName>, IEquatable<IdName>
	{
		/// <summary>
		/// A match is accepted only if it starts at index 0 and spans the full string, so "a1"
		/// passes but "1a" or "a b" fails.
		/// </summary>
		static readonly Regex reg = new Regex(@"[a-z][-_:.a-z0-9]*",RegexOptions.Compiled);
		/// <summary>ID値未設定状態の値</summary>
		public static readonly IdName None = new IdName("");

		IdName(string name):base(name)
		{
			// Registering here makes reference equality valid, and callers look up nameList first,
			// so a name is never added twice.
			nameList.Add(name,this);
		}

		/// <summary>
		/// 指定したID値を持つオブジェクトを取り出す
		/// </summary>
		/// <param name="name">ID値</param>
		/// <returns>ID値が文字列で適切な場合はIdName型、それ以外は<see cref="ArgumentException"/>を送出</returns>
		public static IdName Get(string name)
		{
			try { return (IdName)name; }
			catch (InvalidCastException ex) { throw new ArgumentException(ex.Message, ex); }
		}

		/// <summary>
		/// 指定文字列をパースしてIdName型が得られるか試します
		/// </summary>
		/// <param name="name">指定文字列</param>
		/// <param name="result">取得されたID</param>
		/// <returns>得られた場合にtrue</returns>
		public static bool TryParse(string name, out IdName result)
		{
			name = name.ToLower();
			var m = reg.Match(name);
			if (!m.Success || m.Index != 0 || m.Length < name.Length)
			{
				result = null;
				return false;
			}
			if (!nameList.TryGetValue(name, out result)) { result = new IdName(name); }
			return true;
		}

		/// <summary>
		/// 文字列型をIdName型にキャストする
		/// </summary>
		/// <param name="name">ID文字列</param>
		/// <returns>指定IDのオブジェクト</returns>
		public static implicit operator IdName(string name)
		{
			name = name.ToLower();
			var m = reg.Match(name);
			if (!m.Success || m.Index != 0 || m.Length < name.Length) { throw new InvalidCastException("文字列は、半角英字で始まり、半角英数、-_:.のみで記述する必要があります。"); }
			IdName result;
			if (nameList.TryGetValue(name, out result)) { return result; }
			return new IdName(name);
		}

		/// <summary>
		/// 値が同一かの確認（同じオブジェクトか）
		/// </summary>
		/// <param name="other">比較対象</param>
		/// <returns>同じオブジェクトの場合にtrue</returns>
		public bool Equals(IdName other) { return ReferenceEquals(this, other); }
	}
}
