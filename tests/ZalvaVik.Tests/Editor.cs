using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalvaVik.Tests
{
	/// <summary>
	/// The program reads settings/ beside Application.StartupPath, which under the test host is
	/// the host's folder: the shipped files are put there for the tests of the editor and removed
	/// after them.
	/// </summary>
	public sealed class StartupFolder : IDisposable
	{
		readonly string start = Application.StartupPath;
		readonly string[] created;
		readonly bool manual;

		public StartupFolder()
		{
			var home = AppDomain.CurrentDomain.BaseDirectory;
			if (Path.GetFullPath(start).TrimEnd('/') == Path.GetFullPath(home).TrimEnd('/'))
			{
				created = new string[0];
				return;
			}
			created = new[] { "settings", "config" }.Where(d => !Directory.Exists(Path.Combine(start, d))).ToArray();
			manual = !File.Exists(Path.Combine(start, "マニュアル.html"));
			Directory.CreateDirectory(Path.Combine(start, "settings"));
			foreach (var file in Directory.GetFiles(Path.Combine(home, "settings")))
				File.Copy(file, Path.Combine(start, "settings", Path.GetFileName(file)), true);
			File.Copy(Path.Combine(home, "マニュアル.html"), Path.Combine(start, "マニュアル.html"), true);
		}

		public void Dispose()
		{
			foreach (var d in created.Where(d => Directory.Exists(Path.Combine(start, d))))
				Directory.Delete(Path.Combine(start, d), true);
			if (manual) File.Delete(Path.Combine(start, "マニュアル.html"));
		}
	}

	[CollectionDefinition("Editor")]
	public class EditorCollection : ICollectionFixture<StartupFolder> { }

	/// <summary>
	/// Starts the editor as Program does (Options.Load, then new EditForm) and reaches into it.
	/// </summary>
	static class Editor
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		public static string ConfigFile { get { return Application.StartupPath + "/config/" + Environment.UserName + ".html"; } }

		/// <summary>Options.Load() without a saved config file, as at a first start.</summary>
		public static void LoadOptions()
		{
			if (File.Exists(ConfigFile)) File.Delete(ConfigFile);
			Assert.True(Options.Load());
		}

		/// <summary>Loads the options and opens the main window.</summary>
		public static EditForm Open()
		{
			LoadOptions();
			var form = new EditForm();
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Get<T>(object target, string name)
		{
			var type = target as Type ?? target.GetType();
			var field = type.GetField(name, Any);
			if (field != null) return (T)field.GetValue(target is Type ? null : target);
			return (T)type.GetProperty(name, Any).GetValue(target is Type ? null : target);
		}

		public static void Set(object target, string name, object value)
		{
			var type = target.GetType();
			var field = type.GetField(name, Any);
			if (field != null) field.SetValue(target, value);
			else type.GetProperty(name, Any).SetValue(target, value);
		}

		public static object Call(object target, string name, params object[] args)
		{
			var type = target as Type ?? target.GetType();
			var method = type.GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length);
			try { return method.Invoke(target is Type ? null : target, args); }
			catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
		}

		/// <summary>Loads text into a pane as a file is loaded, and makes that pane the active one.</summary>
		public static void Load(EditForm form, ZenvatroRichTextBox box, string text)
		{
			box.Focus();
			Set(form, "selected", box);
			box.LoadFile(new MemoryStream(Encoding.UTF8.GetBytes(text)), Encoding.UTF8);
			Application.DoEvents();
		}

		/// <summary>Clicks a menu item or handler that takes (sender, EventArgs).</summary>
		public static void Click(EditForm form, string handler)
		{
			Call(form, handler, form, EventArgs.Empty);
			Application.DoEvents();
		}

		/// <summary>
		/// A key as Mono delivers it: KeyDown, then KeyPress for a character, and the character typed
		/// when neither handled it.
		/// </summary>
		public static void Key(ZenvatroRichTextBox box, Keys key, char ch = '\0')
		{
			var down = new KeyEventArgs(key);
			Call(box, "OnKeyDown", down);
			if (ch != '\0')
			{
				var press = new KeyPressEventArgs(ch);
				Call(box, "OnKeyPress", press);
				if (!press.Handled && !down.Handled)
					box.SelectedText = ch.ToString();
			}
			Application.DoEvents();
		}

		/// <summary>Types the text character by character.</summary>
		public static void Type(ZenvatroRichTextBox box, string text)
		{
			foreach (var ch in text)
			{
				Keys key = ch == '\n' ? Keys.Return : ch == '\b' ? Keys.Back : ch == '\t' ? Keys.Tab : ch == ' ' ? Keys.Space
					: char.IsLetterOrDigit(ch) ? (Keys)char.ToUpperInvariant(ch) : Keys.OemPeriod;
				Key(box, key, ch == '\n' ? '\r' : ch);
			}
		}

		/// <summary>
		/// Runs action, and while it waits in a modal window of type T (a message box, a dialog),
		/// hands that window to answer, which must close it.
		/// </summary>
		public static void WhileModal(Func<Form, bool> isModal, Action<Form> answer, Action action)
		{
			var timer = new Timer { Interval = 100 };
			Exception failure = null;
			bool answered = false;
			timer.Tick += (s, e) =>
			{
				var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && isModal(f));
				if (modal == null) return;
				timer.Stop();
				answered = true;
				try { answer(modal); }
				catch (Exception ex) { failure = ex; modal.Close(); }
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			if (failure != null) throw failure;
			Assert.True(answered, "no modal window was shown");
		}

		/// <summary>Answers the message box that action shows, and returns its text.</summary>
		public static string AnswerMessageBox(DialogResult result, Action action)
		{
			string text = null;
			WhileModal(f => f.GetType().Name.Contains("MessageBox"), box =>
			{
				text = Get<string>(box, "msgbox_text");
				box.DialogResult = result;
				box.Close();
			}, action);
			return text;
		}

		/// <summary>Answers the save dialog that action shows with the given file.</summary>
		public static void SaveAs(string path, Action action)
		{
			WhileModal(f => f.GetType().Name == "DialogForm", dialog =>
			{
				dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			}, action);
		}

		/// <summary>A control of a window by its name.</summary>
		public static T Control<T>(Control window, string name) where T : Control
		{
			return (T)window.Controls.Find(name, true).Single();
		}

		/// <summary>A folder with a small site in it: index.html linking css/style.css, and an image.</summary>
		public static string Site()
		{
			var root = Path.Combine(Path.GetTempPath(), "zalvavik-" + Guid.NewGuid().ToString("N").Substring(0, 8), "site");
			Directory.CreateDirectory(Path.Combine(root, "css"));
			Directory.CreateDirectory(Path.Combine(root, "img"));
			File.WriteAllText(Path.Combine(root, "index.html"),
				"<html>\n<head>\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\n<title>t</title>\n" +
				"<link rel=\"stylesheet\" type=\"text/css\" href=\"css/style.css\">\n</head>\n<body>\n<!-- note -->\n<div class=\"box\"><p>こんにちは</p></div>\n</body>\n</html>\n",
				new UTF8Encoding(false));
			File.WriteAllText(Path.Combine(root, "css", "style.css"), "@charset \"utf-8\";\nbody {\n\tcolor: red;\n}\n.box p { margin: 0; }\n", new UTF8Encoding(false));
			using (var bmp = new System.Drawing.Bitmap(4, 4))
				bmp.Save(Path.Combine(root, "img", "pic.png"), System.Drawing.Imaging.ImageFormat.Png);
			return root;
		}

		/// <summary>Opens the folder in the file pane, as 基準フォルダの選択 does once the folder is chosen.</summary>
		public static void OpenFolder(EditForm form, string folder)
		{
			var tree = Get<TreeView>(form, "trvFiles");
			Get<FileSystemWatcher>(form, "filePaneWatcher").Path = folder;
			tree.Nodes.Clear();
			Call(form, "OpenDirectory", tree.Nodes, folder);
			Set(form, "rootDirectory", Path.GetDirectoryName(folder));
			tree.Nodes[0].Expand();
		}

		public static TreeNode Node(EditForm form, string path)
		{
			return Get<TreeView>(form, "trvFiles").Nodes.Find(Path.GetFullPath(path), true).Single();
		}
	}
}
