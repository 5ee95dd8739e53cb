/*
 * Starts the editor only when four settings files exist beside the executable and options load;
 * the options are saved after the main form closes.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ZalvaVik
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			if (!CheckFile(@"settings/html.acs"))
				return;
			if (!CheckFile(@"settings/css.acs"))
				return;
			if (!CheckFile(@"settings/html.shs"))
				return;
			if (!CheckFile(@"settings/css.shs"))
				return;
			
			if (!Options.Load())
				return;

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new EditForm());
			Options.Save();
		}

		/// <summary>
		/// Resolves the path against the startup folder and shows an error box when the file is
		/// missing.
		/// </summary>
		private static bool CheckFile(string path)
		{
			if (!File.Exists(Application.StartupPath + "/" + path))
			{
				MessageBox.Show("設定ファイル\"" + path + "\"が見つからないため、アプリケーションを正常に初期化できません。", "μHTML Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
	}
}
