/*
 * Tests the rule readers and the undo ring. Files are written as UTF-16 into a throwaway folder
 * per test instance. The .acs tests read auto-complete sources, including @load of a second file,
 * groups, levels and the errors they raise. The .shs test reads highlight sources whose brace
 * blocks nest inner and outer nodes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ZalvaVik.Tests
{
	/// <summary>The rules the jobs rest on: the .acs and .shs readers and the undo ring.</summary>
	public class RuleTests : IDisposable
	{
		/// <summary>
		/// Adds a short random suffix so that parallel or repeated runs never share a folder.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "zalvavik-" + Guid.NewGuid().ToString("N").Substring(0, 8));

		public RuleTests() { Directory.CreateDirectory(folder); }

		public void Dispose() { Directory.Delete(folder, true); }

		string Write(string name, string text)
		{
			var path = Path.Combine(folder, name);
			File.WriteAllText(path, text, Encoding.Unicode);
			return path;
		}

		[Fact]
		public void AcsFilesBuildNodesFromLevelsGroupsAndLoadedFiles()
		{
			Write("attrs.acs", "@level 1\n{\n\t@begin \" \"\n\t@group core\n\t{\n\t\tid \"the id\"\n\t}\n\thref link\n}\n");
			// The file lists b before a, yet the nodes come out as a then b. @after </\c> puts the
			// node's own text in place of \c, so a ends with "</a>".
			var source = AutoCompleteSource.FromFile(Write("root.acs",
				"@max-level 1\n@load attrs.acs\n@level 0\n{\n\t@begin <\n\t@with\n\t{\n\t\t@after </\\c>\n\t\t@add core\n\t\tb bold\n\t\ta link\n\t\t{\n\t\t\thref\n\t\t}\n\t}\n}\n"));
			// Level 1 and its begin token come from attrs.acs, which is pulled in by @load.
			Assert.Equal(" ", source.Levels[1].BeginToken);
			Assert.Equal(new[] { "a", "b" }, source.Nodes.Select(n => n.Text));
			Assert.Equal("</a>", source["a"].After);
			// The children of a merge its own href with id from the core group that @add brings
			// in. b gets only id, with the quoted text as its comment.
			Assert.Equal(new[] { "href", "id" }, source["a"].Nodes.Select(n => n.Text));
			Assert.Equal("the id", source["b"].Nodes.Single().Comment);

			var current = Directory.GetCurrentDirectory();
			// A relative path must resolve against the current directory. The finally block
			// restores the directory so that later tests are not affected.
			Directory.SetCurrentDirectory(folder);
			try { Assert.Equal(new[] { "a", "b" }, AutoCompleteSource.FromFile("root.acs").Nodes.Select(n => n.Text)); }
			finally { Directory.SetCurrentDirectory(current); }
		}

		[Fact]
		public void AcsErrorsNameTheirCause()
		{
			// A file with no @max-level is rejected, and the message names the missing directive.
			var error = Assert.Throws<ApplicationException>(() => AutoCompleteSource.FromFile(Write("a.acs", "@level 0\n{\n}\n")));
			Assert.Contains("@max-level", error.Message);
			error = Assert.Throws<ApplicationException>(() => AutoCompleteSource.FromFile(Write("b.acs", "@max-level 1\n@level 0\n{\n\t@with\n\t{\n\t\t@add none\n\t}\n}\n")));
			Assert.Contains("グループ\"none\"が存在しません", error.Message);
			error = Assert.Throws<ApplicationException>(() => AutoCompleteSource.FromFile(Write("c.acs", "@max-level 0\n@level 0\n{\n\t@begin <\n\t{\n}\n")));
			Assert.Contains("無効な'{'です。", error.Message);
		}

		[Fact]
		public void ShsBracesNestInnerAndOuterNodes()
		{
			// A plain {} block holds inner nodes, and !{} holds outer nodes. Each block's @color
			// applies to the patterns inside it.
			var source = SyntaxHighlightSource.FromFile(Write("t.shs", "@color #FF0000\n<[^>]*>\n{\n\t@color #0000FF\n\t\"[^\"]*\"\n}\n!{\n\t\\w+\n\t{\n\t\t@color #008000\n\t\tx\n\t}\n}\n"));
			var tag = source.Single();
			Assert.Equal(7, tag.Flags);
			// Colors are compared by ARGB, because Color equality also compares names and #0000FF
			// would not equal Color.Blue.
			Assert.Equal(System.Drawing.Color.Blue.ToArgb(), tag.InnerNodes.Single().Color.ToArgb());
			var word = tag.OuterNodes.Single();
			Assert.Equal(2, word.Flags);
			Assert.Equal("x", word.InnerNodes.Single().Regex.ToString());
		}

		[Fact]
		public void TheUndoRingKeepsCapacityLessOneStepsAndDropsRedoOnANewStep()
		{
			// A ring of capacity 3 keeps two steps. After a, b and c, undo gives c and then b, and
			// a third undo returns null.
			var stack = new UndoStack<UndoInfo>(3);
			foreach (var text in new[] { "a", "b", "c" })
			{
				// Current is filled before Do commits it as a step.
				stack.Current.NewText = text;
				stack.Do();
			}
			Assert.Equal("c", stack.Undo().NewText);
			Assert.Equal("b", stack.Undo().NewText);
			Assert.Null(stack.Undo());
			Assert.Equal("b", stack.Redo().NewText);
			// Redoing b still leaves c ahead, so CanRedo stays true until the new step d drops it.
			Assert.True(stack.CanRedo);
			stack.Current.NewText = "d";
			stack.Do();
			Assert.False(stack.CanRedo);
			Assert.Equal("d", stack.Undo().NewText);
		}
	}
}
