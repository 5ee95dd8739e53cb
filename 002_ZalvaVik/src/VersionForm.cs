/*
 * A fixed-size dialog that shows the program name and the version of the executing assembly. The
 * only button is both AcceptButton and CancelButton and carries DialogResult.OK, so Enter, Esc and
 * a click all close it when it is shown with ShowDialog.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ZalvaVik
{
	/// <summary>
	/// バージョン情報を表示するダイアログです。
	/// </summary>
	public class VersionForm : Form
	{
		public VersionForm()
		{
			var lblName = new Label();
			lblName.Text = "μHTML Editor";
			lblName.Font = new Font(Font.FontFamily, 14F, FontStyle.Bold);
			lblName.Location = new Point(12, 12);
			lblName.AutoSize = true;

			var lblVersion = new Label();
			// The version comes from the assembly's metadata and prints as
			// major.minor.build.revision.
			lblVersion.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version;
			lblVersion.Location = new Point(14, 48);
			lblVersion.AutoSize = true;

			var btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(197, 76);

			Controls.Add(lblName);
			Controls.Add(lblVersion);
			Controls.Add(btnOK);
			AcceptButton = btnOK;
			CancelButton = btnOK;
			ClientSize = new Size(284, 111);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "バージョン情報";
		}
	}
}
