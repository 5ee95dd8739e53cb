/*
 * A window that lists the undo history of the owner's active edit pane, showing each entry by its
 * ToString. The constructor fills the list once, so owner.ActiveChild must already be set. The
 * owner must call ListUpdate again to show later changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZalvaVik
{
	/// <summary>
	/// アクティブな編集領域のアンドゥ履歴を一覧表示するウィンドウです。
	/// </summary>
	public class UndoManager : Form
	{
		private EditForm owner;
		private ListBox lstUndo;

		public UndoManager(EditForm owner)
		{
			this.owner = owner;

			lstUndo = new ListBox();
			lstUndo.Dock = DockStyle.Fill;
			lstUndo.IntegralHeight = false;
			lstUndo.Font = new Font(FontFamily.GenericMonospace, 9F);
			Controls.Add(lstUndo);

			ClientSize = new Size(360, 300);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "アンドゥ履歴";

			ListUpdate();
		}

		/// <summary>
		/// 一覧をアクティブな編集領域の現在のアンドゥ履歴で更新します。
		/// </summary>
		public void ListUpdate()
		{
			lstUndo.BeginUpdate();
			lstUndo.Items.Clear();
			// ToArray takes a snapshot, so the list does not follow UndoSource until the next
			// ListUpdate.
			lstUndo.Items.AddRange(owner.ActiveChild.UndoSource.ToArray());
			lstUndo.EndUpdate();
		}
	}
}
