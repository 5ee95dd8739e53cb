/*
 * Fills the controls of an options dialog from Options when it is constructed and writes every
 * control back into Options when OK is clicked; cancelling writes nothing back. Two handlers keep
 * dependent controls enabled only while their owning radio button or check box is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Zenvatro;
using Zenvatro.Html;

namespace ZalvaVik
{
	/// <summary>
	/// プログラムの設定を行うウィンドウを提供します。
	///  
	/// 更新日時	 : 2011/06/23
	/// 作成日時	 : 2011/06/14
	/// </summary>
	public partial class OptionForm:Form
	{
		public OptionForm() {
			InitializeComponent();


			IndentType indent = Options.HtmlFormat.IndentType;
			if(indent == IndentType.TabChar) {
				//タブ
				this.rdoTab.Checked = true;
			} else {
				//スペース
				this.rdoSpace.Checked = true;
				// Any IndentType other than TabChar is read as a space count, so a stored value of
				// 4 shows 4 in the box; a count outside the control's default 0–100 range makes
				// the setter throw. Checking rdoSpace just above fires rdoSpace_CheckedChanged,
				// which enables the box.
				this.nudSpaceCount.Value = (int)indent;
			}
			//終了タグの省略
			this.chkOmitEndTag.Checked = Options.OmitEnd;
			this.chkFont.Checked = Options.FontConvert;
			this.chkCenter.Checked = Options.CenterConvert;
			//大文字変換
			this.chkNameUpper.Checked = (Options.HtmlFormat.FormatType == SaveFormat.ElementNameToUpper);

			// Only these twelve names have a check box; any other name in Omittable is skipped,
			// and a duplicate simply checks the same box again. These boxes start disabled, so
			// setting chkOmitEndTag first lets its handler enable them.
			foreach(EName name in Options.Omittable) {
				//チェックを付けていく
				if(name == EName.P) { this.chkP.Checked = true; continue; }
				if(name == EName.LI) { this.chkLi.Checked = true; continue; }
				if(name == EName.DD) { this.chkDd.Checked = true; continue; }
				if(name == EName.DT) { this.chkDt.Checked = true; continue; }
				if(name == EName.Option) { this.chkOption.Checked = true; continue; }
				if(name == EName.TR) { this.chkTr.Checked = true; continue; }
				if(name == EName.TD) { this.chkTd.Checked = true; continue; }
				if(name == EName.TH) { this.chkTh.Checked = true; continue; }
				if(name == EName.ColGroup) { this.chkColGroup.Checked = true; continue; }
				if(name == EName.THead) { this.chkThead.Checked = true; continue; }
				if(name == EName.TBody) { this.chkTbody.Checked = true; continue; }
				if(name == EName.TFoot) { this.chkTFoot.Checked = true; continue; }
			}

			// Writes one element name per line, which the OK handler splits back apart.
			txtInline.Text = string.Join<EName>(Environment.NewLine, Options.Inline);
			txtBlock.Text = string.Join<EName>(Environment.NewLine, Options.Block);

			this.chkAutoComplete.Checked = Options.AutoComplete;
			this.chkSyntaxHighlight.Checked = Options.SyntaxHighlight;
			// The designer limits this box to 10–99999, so a stored count outside that range
			// throws here.
			this.nudUndoCount.Value = Options.UndoCount;

			this.chkTagStrong.Checked = Options.TagStrong;
			this.chkSelectorStrong.Checked = Options.SelectorStrong;
			this.chkCssAutoLoad.Checked = Options.CssAutoLoad;
		}

		/// <summary>
		/// Enables or disables every other control in groupBox1. Disabled boxes keep their Checked
		/// state, and btnOK_Click still saves them.
		/// </summary>
		private void chkOmitEndTag_CheckedChanged(object sender, EventArgs e) {
			//終了タグの省略にチェックボックスが入ったら
			foreach(Control c in this.groupBox1.Controls) {
				//すべての要素を指定
				if(c != this.chkOmitEndTag)
					c.Enabled = this.chkOmitEndTag.Checked;
			}
		}

		private void rdoSpace_CheckedChanged(object sender, EventArgs e) {
			this.nudSpaceCount.Enabled = this.rdoSpace.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e) {
			if(this.rdoTab.Checked)
				Options.HtmlFormat.IndentType = IndentType.TabChar;
			else
				Options.HtmlFormat.IndentType = (IndentType)this.nudSpaceCount.Value;
			// Any FormatType other than ElementNameToUpper is saved back as None.
			Options.HtmlFormat.FormatType = this.chkNameUpper.Checked ? SaveFormat.ElementNameToUpper : SaveFormat.None;
			Options.OmitEnd = this.chkOmitEndTag.Checked;
			Options.FontConvert = this.chkFont.Checked;
			Options.CenterConvert = this.chkCenter.Checked;
			Options.AutoComplete = chkAutoComplete.Checked;
			Options.SyntaxHighlight = chkSyntaxHighlight.Checked;
			Options.UndoCount = (int)nudUndoCount.Value;
			Options.TagStrong = chkTagStrong.Checked;
			Options.SelectorStrong = chkSelectorStrong.Checked;
			Options.CssAutoLoad = chkCssAutoLoad.Checked;

			// The saved order is fixed by these checks, not by the order Omittable had before.
			List<EName> list = new List<EName>();
			if(this.chkP.Checked) list.Add(EName.P);
			if(this.chkLi.Checked) list.Add(EName.LI);
			if(this.chkDd.Checked) list.Add(EName.DD);
			if(this.chkDt.Checked) list.Add(EName.DT);
			if(this.chkOption.Checked) list.Add(EName.Option);
			if(this.chkTr.Checked) list.Add(EName.TR);
			if(this.chkTd.Checked) list.Add(EName.TD);
			if(this.chkTh.Checked) list.Add(EName.TH);
			if(this.chkColGroup.Checked) list.Add(EName.ColGroup);
			if(this.chkThead.Checked) list.Add(EName.THead);
			if(this.chkTbody.Checked) list.Add(EName.TBody);
			if(this.chkTFoot.Checked) list.Add(EName.TFoot);

			Options.Omittable = list.ToArray();

			//タグのインライン化とブロック化を設定
			Options.Inline = this.txtInline.Text.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(s => (EName)s) //ENameにキャスト
				.ToArray()
				;

			// Splits on spaces, CR and LF and drops empty entries, so "b\r\n\r\ni" gives two
			// names. Tabs are not separators. Each token then goes through EName's conversion from
			// string.
			Options.Block = this.txtBlock.Text.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(s => (EName)s) //ENameにキャスト
				.ToArray()
				;
		}
	}
}
