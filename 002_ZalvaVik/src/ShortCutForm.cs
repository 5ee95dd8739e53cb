/*
 * A dialog that edits Ctrl+letter and Ctrl+digit bindings. It works on a copy in edited and writes
 * it to Options.ShortCutCommands only on OK. The commands array and the combo box items are built
 * in the same order, so a combo index is also an index into commands. Selecting a row loads its
 * binding into the combo. Changing the combo updates edited and the row text. Cancel discards
 * everything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalvaVik
{
	/// <summary>
	/// Ctrl+キーに割り当てるコマンドを編集するダイアログです。
	/// </summary>
	public class ShortCutForm : Form
	{
		private ListView lsvKeys;
		private ComboBox cmbCommand;
		// 割り当て可能なコマンド　先頭の None は「なし」を表す
		private CommandID[] commands;
		// 編集中の割り当て　OKを押すまで Options には反映しない
		private Dictionary<Keys, CommandID> edited;

		public ShortCutForm()
		{
			edited = Options.ShortCutCommands.ToDictionary(p => p.Key, p => p.Value);
			// The order is None first, then every other enum value, then 0…HtmlAcs.Length-1 cast
			// to CommandID for the insert-menu items. None must stay at index 0, because
			// lsvKeys_SelectedIndexChanged falls back to index 0.
			commands = new[] { CommandID.None }
				.Concat(Enum.GetValues(typeof(CommandID)).Cast<CommandID>().Where(c => c != CommandID.None))
				.Concat(Enumerable.Range(0, Options.HtmlAcs.Length).Select(i => (CommandID)i))
				.ToArray();

			lsvKeys = new ListView();
			lsvKeys.View = View.Details;
			lsvKeys.FullRowSelect = true;
			lsvKeys.HideSelection = false;
			lsvKeys.MultiSelect = false;
			lsvKeys.Columns.Add("キー", 80);
			lsvKeys.Columns.Add("コマンド", 200);
			lsvKeys.Location = new Point(12, 12);
			lsvKeys.Size = new Size(310, 300);
			// Ctrl と組み合わせる A～Z と 0～9 のキーを並べる
			for (var key = Keys.A; key <= Keys.Z; key++)
				AddKey(key);
			// The ListView is filled with exactly 36 rows: A–Z, then 0–9.
			for (var key = Keys.D0; key <= Keys.D9; key++)
				AddKey(key);
			lsvKeys.SelectedIndexChanged += lsvKeys_SelectedIndexChanged;

			var lblCommand = new Label();
			lblCommand.Text = "コマンド：";
			lblCommand.AutoSize = true;
			lblCommand.Location = new Point(12, 324);

			cmbCommand = new ComboBox();
			cmbCommand.DropDownStyle = ComboBoxStyle.DropDownList;
			cmbCommand.Location = new Point(80, 320);
			cmbCommand.Size = new Size(242, 20);
			cmbCommand.Items.AddRange(commands.Select(CommandText).ToArray());
			cmbCommand.Enabled = false;
			cmbCommand.SelectedIndexChanged += cmbCommand_SelectedIndexChanged;

			var btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(166, 352);
			btnOK.Click += btnOK_Click;

			var btnCancel = new Button();
			btnCancel.Text = "キャンセル";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(247, 352);

			Controls.Add(lsvKeys);
			Controls.Add(lblCommand);
			Controls.Add(cmbCommand);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(334, 387);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "ショートカットキーの編集";
		}

		void AddKey(Keys key)
		{
			CommandID id;
			var item = lsvKeys.Items.Add("Ctrl+" + key.ToKeyChar());
			item.Tag = key;
			// A key with no entry in edited is shown as the None label.
			item.SubItems.Add(edited.TryGetValue(key, out id) ? CommandText(id) : CommandText(CommandID.None));
		}

		/// <summary>
		/// コマンドの表示名　挿入メニューの項目は要素名で表す
		/// </summary>
		static string CommandText(CommandID id)
		{
			// None is given a fixed label here instead of going through ToSettingText.
			return id == CommandID.None ? "（なし）" : id.ToSettingText();
		}

		void lsvKeys_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no row selected, the combo is disabled, so cmbCommand_SelectedIndexChanged
			// cannot change a binding.
			if (lsvKeys.SelectedItems.Count == 0)
			{
				cmbCommand.Enabled = false;
				return;
			}
			CommandID id;
			if (!edited.TryGetValue((Keys)lsvKeys.SelectedItems[0].Tag, out id))
				id = CommandID.None;
			cmbCommand.Enabled = true;
			// IndexOf returns -1 for an ID not found in commands, for example an insert number at
			// or past HtmlAcs.Length, and Math.Max turns that into 0 (None). Setting SelectedIndex
			// raises cmbCommand_SelectedIndexChanged, which writes the same ID back to the same
			// key.
			cmbCommand.SelectedIndex = Math.Max(0, Array.IndexOf(commands, id));
		}

		void cmbCommand_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lsvKeys.SelectedItems.Count == 0 || cmbCommand.SelectedIndex < 0)
				return;
			var item = lsvKeys.SelectedItems[0];
			var id = commands[cmbCommand.SelectedIndex];
			// Choosing None removes the key, so edited holds only real bindings. Any other choice
			// adds or overwrites the binding.
			if (id == CommandID.None)
				edited.Remove((Keys)item.Tag);
			else
				edited[(Keys)item.Tag] = id;
			item.SubItems[1].Text = CommandText(id);
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			// Clearing before copying drops bindings that were removed in the dialog, and the same
			// Options.ShortCutCommands dictionary object is kept. Setting DialogResult closes the
			// dialog when it is shown modally.
			Options.ShortCutCommands.Clear();
			foreach (var pair in edited)
				Options.ShortCutCommands[pair.Key] = pair.Value;
			DialogResult = DialogResult.OK;
		}
	}
}
