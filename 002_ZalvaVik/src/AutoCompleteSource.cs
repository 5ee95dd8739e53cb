/*
 * Builds a read-only autocomplete tree from Unicode settings files made of command lines and brace
 * blocks. ACSReader reads a root file that must begin with "@max-level N", follows "@load" into
 * further files, and collects nodes, groups and tokens per level into mutable read-side objects.
 * Children always come from the next level, so a level's entries must be read before a parent
 * names them. The private constructor then turns the read-side objects into immutable ACSLevel and
 * ACSNode instances, and the outer class exposes the sorted level-0 nodes by index, by text and by
 * enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections;

namespace ZalvaVik
{
	public class AutoCompleteSource : IEnumerable<ACSNode>
	{
		public readonly ACSLevel[] Levels;
		public readonly ACSNode[] Nodes;

		/// <summary>
		/// Nodes are fixed starting from the highest level index, so each deeper level is processed
		/// before the level above it.
		/// </summary>
		private AutoCompleteSource(IEnumerable<ACSLevel_Read> levels, IEnumerable<ACSNode_Read> root)
		{
			foreach(var level in levels.Reverse())
			{
				foreach (var node in level.Nodes)
					node.Fix();
			}

			Levels = levels.Select(l => new ACSLevel(l)).ToArray();
			// Root nodes are sorted with the default string comparer, while ACSNode sorts its
			// children with ordinal comparison, so the two orders can differ for the same texts.
			Nodes = root.OrderBy(c => c.Text).Select(c => c.Fixed).ToArray();
		}

		/// <summary>
		/// Returns the first root node whose text matches exactly, or null when none does.
		/// </summary>
		public ACSNode this[string text]
		{
			get
			{
				return Nodes.FirstOrDefault(n => n.Text == text);
			}
		}

		public ACSNode this[int index]
		{
			get
			{
				return Nodes[index];
			}
		}

		/// <summary>
		/// Linear search over the sorted root nodes; returns -1 when no text matches.
		/// </summary>
		public int IndexOf(string text)
		{
			for (int i = 0; i < Nodes.Length; i++)
			{
				if (Nodes[i].Text == text)
					return i;
			}
			return -1;
		}

		public int Length
		{
			get
			{
				return Nodes.Length;
			}
		}

		public IEnumerator<ACSNode> GetEnumerator()
		{
			return Nodes.AsEnumerable().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public static AutoCompleteSource FromFile(string path)
		{
			ACSReader reader = new ACSReader(path);
			return reader.Read();
		}

		private class ACSReader
		{
			string path;
			ACSLevel_Read[] levels;
			public ACSReader(string path)
			{
				this.path = path;
			}

			public AutoCompleteSource Read()
			{
				string currentDirectory = Directory.GetCurrentDirectory();
				IEnumerator<string[]> source = null;
				try
				{
					source = File.ReadLines(path, Encoding.Unicode)
						.Select(str => str.ZenvatroSplit())
						.Where(args => args.Length > 0)
						.GetEnumerator();

					Directory.SetCurrentDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));

					if (!source.MoveNext())
						throw new ApplicationException("データファイルが空です。");
					var args = source.Current;
					if (args.Length <= 1 || args[0] != "@max-level")
						throw new ApplicationException("ルートとなるデータファイルは、@max-levelコマンドから始まらなければなりません。");

					int maxLevel;
					if (!int.TryParse(args[1], out maxLevel))
						throw new ApplicationException("@max-levelコマンドのパラメータが無効です。");

					// Level indices run from 0 to N inclusive, e.g. "@max-level 2" creates levels
					// 0, 1 and 2.
					this.levels = new ACSLevel_Read[maxLevel + 1];
					for (int i = 0; i <= maxLevel; i++)
						levels[i] = new ACSLevel_Read();

					ReadFile(source, Path.GetFileName(path));

					return new AutoCompleteSource(levels, levels[0].Nodes);
				}
				finally
				{
					if (source != null)
						source.Dispose();
					Directory.SetCurrentDirectory(currentDirectory);
				}
			}

			private void ReadFile(IEnumerator<string[]> source, string file)
			{
				while (source.MoveNext())
				{
					var args = source.Current;
					switch (args[0])
					{
						case "@load":
							if (args.Length <= 1)
								throw new ApplicationException(GetErrorText("@loadコマンドにパラメーターがありません。", file, args));
							if (!File.Exists(args[1]))
								throw new ApplicationException(GetErrorText("@loadコマンドで指定されたファイルが存在しません。", file, args));
							var source2 = File.ReadLines(args[1], Encoding.Unicode)
								.Select(str => str.ZenvatroSplit())
								.Where(a => a.Length > 0)
								.GetEnumerator();
							try
							{
								ReadFile(source2, Path.GetFileName(args[1]));
							}
							finally
							{
								source2.Dispose();
							}
							// A loaded file's path is taken as written and resolved against the
							// current directory set in Read, so nested loads also resolve against
							// the root file's folder.
							continue;
						case "@level":
							int level;
							if (args.Length <= 1 || !int.TryParse(args[1], out level) || level < 0 || level >= levels.Length)
								throw new ApplicationException(GetErrorText("@levelコマンドのパラメータが無効です。", file, args));
							ReadLevel(source, level, file);
							continue;
					}
				}
			}

			/// <summary>
			/// Expects a "{" line first and then reads until the matching "}". Each plain line
			/// becomes a node of this level and is remembered, so that an immediately following "{"
			/// opens its child block. Every command clears the remembered node, which makes a "{"
			/// after a command an error.
			/// </summary>
			private void ReadLevel(IEnumerator<string[]> source, int level, string file)
			{
				if (!source.MoveNext() || source.Current[0] != "{")
					throw new ApplicationException(GetErrorText("'{'が必要です。", file));

				ACSNode_Read node = null;
				while (source.MoveNext())
				{
					var args = source.Current;
					switch (args[0])
					{
						case "@with":
							ReadWith(source, level, file, n => { });
							node = null;
							continue;
						case "@group":
							if (args.Length <= 1)
								throw new ApplicationException(GetErrorText("@groupコマンドにパラメーターがありません。", file, args));
							{
								ACSGroup_Read grp = new ACSGroup_Read(args[1]);
								ReadWith(source, level, file, grp.Add);
								levels[level].Groups.Add(grp);
								node = null;
							}
							continue;
						case "@begin":
							// Repeated "@begin", "@end" and "@next" lines append to the existing
							// token rather than replacing it, and the arguments are joined with no
							// separator.
							levels[level].BeginToken = (levels[level].BeginToken + string.Concat(args.Skip(1)));
							node = null;
							continue;
						case "@end":
							levels[level].EndToken = (levels[level].EndToken + string.Concat(args.Skip(1)));
							node = null;
							continue;
						case "@next":
							levels[level].NextToken = (levels[level].NextToken + string.Concat(args.Skip(1)));
							node = null;
							continue;
						case "{":
							if (node == null)
								throw new ApplicationException(GetErrorText("無効な'{'です。", file, args));
							ReadNode(source, level, node, file);
							continue;
						case "}":
							return;
					}

					node = levels[level].Add(args);
				}
			}

			/// <summary>
			/// Fills one node's attributes and children until "}". Children are looked up in level
			/// + 1, so that level must already contain them.
			/// </summary>
			private void ReadNode(IEnumerator<string[]> source, int level, ACSNode_Read target, string file)
			{
				while (source.MoveNext())
				{
					var args = source.Current;
					switch (args[0])
					{
						case "@pre":
							target.Prefix = args[1];
							break;
						case "@suf":
							target.Suffix = args[1];
							break;
						case "@after":
							target.After = args[1];
							break;
						case "@c-after":
							target.ChildAfter = args[1];
							break;
						case "@n-after":
							target.NextAfter = args[1];
							break;
						// Adds every member of the named group declared in level + 1.
						case "@add":
							{
								var grp = levels[level + 1].GetGroup(args[1]);
								if (grp == null)
									throw new ApplicationException(GetErrorText("レベル" + (level + 1) + "内にグループ\"" + args[1] + "\"が存在しません。", file, args));
								target.AddRange(grp);
							}
							break;
						case "}":
							return;
						default:
							if (args.Length >= 2)
							{
								var node = levels[level + 1][args[0], args[1]];
								if (node == null)
									throw new ApplicationException(GetErrorText("レベル" + (level + 1) + "内にソース\"" + args[0] + args[1] + "\"が存在しません。", file, args));
								target.Add(node);
							}
							else
							{
								// A child given without an ID is looked up using the parent's text
								// wrapped in brackets, e.g. under "div" the entry "p" is looked up
								// with "[div]".
								var node = levels[level + 1][args[0], new string[] { "[" + target.Text + "]", "" }];
								if (node == null)
									throw new ApplicationException(GetErrorText("レベル" + (level + 1) + "内にソース\"" + args[0] + "\"(ID未指定)が存在しません。", file, args));
								target.Add(node);
							}
							continue;
						case "@icon":
							continue;
					}
				}
			}

			private void ReadWith(IEnumerator<string[]> source, int level, string file, Action<ACSNode_Read> action)
			{
				if (!source.MoveNext() || source.Current[0] != "{")
					throw new ApplicationException(GetErrorText("'{'が必要です。", file));

				ACSNode_Read node = null;
				while (source.MoveNext())
				{
					var args = source.Current;
					switch (args[0])
					{
						case "@with":
							ReadWith(source, level, file, action);
							node = null;
							continue;
						case "@group":
							if (args.Length <= 1)
								throw new ApplicationException(GetErrorText("@groupコマンドにパラメーターがありません。", file, args));
							{
								ACSGroup_Read grp = new ACSGroup_Read(args[1]);
								// Nodes in the nested block get the current settings and are also
								// added to the new group.
								ReadWith(source, level, file, action + new Action<ACSNode_Read>(grp.Add));
								levels[level].Groups.Add(grp);
							}
							node = null;
							continue;
						case "@pre":
							// "\c" is replaced by each node's own text, e.g. "@suf </\c>" gives
							// node "div" the suffix "</div>".
							action += n => n.Prefix = args[1].Replace("\\c", n.Text);
							node = null;
							continue;
						case "@suf":
							action += n => n.Suffix = args[1].Replace("\\c", n.Text);
							node = null;
							continue;
						case "@after":
							action += n => n.After = args[1].Replace("\\c", n.Text);
							node = null;
							continue;
						case "@c-after":
							action += n => n.ChildAfter = args[1].Replace("\\c", n.Text);
							node = null;
							continue;
						case "@n-after":
							action += n => n.NextAfter = args[1].Replace("\\c", n.Text);
							node = null;
							continue;
						case "@icon":
							node = null;
							continue;
						case "@add":
							if (args.Length >= 2)
							{
								// With "\c" the group name depends on each node, so the lookup
								// runs per node and can fail late. Without it, the group is
								// resolved once, immediately.
								if (args[1].Contains("\\c"))
								{
									action += n =>
									{
										var nt = args[1].Replace("\\c", n.Text);
										var grp = levels[level + 1].GetGroup(nt);
										if (grp == null)
											throw new ApplicationException(GetErrorText("レベル" + (level + 1) + "内にグループ\"" + nt + "\"が存在しません。", file, args));
										n.AddRange(grp);
									};
								}
								else
								{
									var grp = levels[level + 1].GetGroup(args[1]);
									if (grp == null)
										throw new ApplicationException(GetErrorText("レベル" + (level + 1) + "内にグループ\"" + args[1] + "\"が存在しません。", file, args));
									action += n => n.AddRange(grp);
								}
							}
							node = null;
							continue;
						// A "{" that does not follow a node declares child entries for the action,
						// so every later node in this block receives them.
						case "{":
							if (node == null)
								ReadNodeGroup(source, level, file, ref action);
							else
								ReadNode(source, level, node, file);
							continue;
						case "}":
							return;
					}

					node = levels[level].Add(args);
					// The action also runs on the new node, so settings declared before it apply
					// immediately.
					action(node);
				}
			}

			/// <summary>
			/// Commands are rejected here. Each entry is resolved in level + 1 when it is read, and
			/// added to the action through ref so the caller's later nodes receive it. An entry
			/// without an ID is looked up with an empty ID.
			/// </summary>
			private void ReadNodeGroup(IEnumerator<string[]> source, int level, string file, ref Action<ACSNode_Read> action)
			{
				while (source.MoveNext())
				{
					var args = source.Current;
					if (args[0].StartsWith("@"))
						throw new ApplicationException(GetErrorText("@addブロック内でコマンドを使用することはできません。", file, args));
					if (args[0] == "}")
						return;

					if (args.Length >= 2)
					{
						var node = levels[level + 1][args[0], args[1]];
						if (node == null)
							throw new ApplicationException(GetErrorText("レベル" + level + "内にソース\"" + args[0] + args[1] + "\"が存在しません。", file, args));
						action += n => n.Add(node);
					}
					else
					{
						var node = levels[level + 1][args[0], ""];
						if (node == null)
							throw new ApplicationException(GetErrorText("レベル" + level + "内にソース\"" + args[0] + "\"が存在しません。", file, args));
						action += n => n.Add(node);
					}
				}
			}

			/// <summary>
			/// Appends the file name and, when given, the offending command with its arguments
			/// joined by spaces.
			/// </summary>
			private string GetErrorText(string text, string fileName, string[] command)
			{
				return text + "\n場所：" + fileName + "\nコマンド：\n" + string.Join(" ", command);
			}
			private string GetErrorText(string text, string fileName)
			{
				return text + "\n場所：" + fileName;
			}
		}


	}

	

	public class ACSLevel
	{
		public readonly string BeginToken;
		public readonly string EndToken;
		public readonly string NextToken;

		/// <summary>
		/// Missing tokens become empty strings so callers never see null.
		/// </summary>
		internal ACSLevel(ACSLevel_Read source)
		{
			BeginToken = (source.BeginToken == null ? "" : source.BeginToken);
			EndToken = (source.EndToken == null ? "" : source.EndToken);
			NextToken = (source.NextToken == null ? "" : source.NextToken);
		}
	}

	public class ACSNode
	{
		public readonly string Text;
		public readonly string Prefix;
		public readonly string Suffix;
		public readonly string After;
		public readonly string ChildAfter;
		public readonly string NextAfter;
		public readonly string Comment;

		public readonly ACSNode[] Nodes;

		private ACSNode()
		{
			Text = "";
			Prefix = "";
			Suffix = "";
			After = "";
			Comment = "";
			NextAfter = "";
			ChildAfter = "";

			Nodes = null;
		}
		/// <summary>
		/// Copies a fixed read-side node, turning null strings into "" and sorting the children by
		/// ordinal text comparison.
		/// </summary>
		internal ACSNode(ACSNode_Read source)
		{
			Text = source.Text ?? "";
			Prefix = source.Prefix ?? "";
			Suffix = source.Suffix ?? "";
			After = source.After ?? "";
			NextAfter = source.NextAfter ?? "";
			ChildAfter = source.ChildAfter ?? "";
			Comment = source.Comment ?? "";
			Nodes = (source.Nodes.OrderBy(c => c.Text, StringComparer.Ordinal).Select(s => s.Fixed).ToArray());
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
