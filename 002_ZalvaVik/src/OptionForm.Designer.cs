using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvatro;
using Zenvatro.Html;

namespace ZalvaVik
{
	partial class OptionForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private IContainer components;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components!=null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows フォーム デザイナで生成されたコード
		private System.Windows.Forms.GroupBox grpIndent;
		private System.Windows.Forms.NumericUpDown nudSpaceCount;
		private System.Windows.Forms.RadioButton rdoSpace;
		private System.Windows.Forms.RadioButton rdoTab;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkOmitEndTag;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkLi;
		private System.Windows.Forms.CheckBox chkP;
		private System.Windows.Forms.CheckBox chkDt;
		private System.Windows.Forms.CheckBox chkDd;
		private System.Windows.Forms.CheckBox chkTh;
		private System.Windows.Forms.CheckBox chkTd;
		private System.Windows.Forms.CheckBox chkTr;
		private System.Windows.Forms.CheckBox chkOption;
		private System.Windows.Forms.CheckBox chkTFoot;
		private System.Windows.Forms.CheckBox chkTbody;
		private System.Windows.Forms.CheckBox chkThead;
		private System.Windows.Forms.CheckBox chkColGroup;
		private System.Windows.Forms.CheckBox chkFont;
		private System.Windows.Forms.CheckBox chkCenter;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkNameUpper;
		private System.Windows.Forms.TextBox txtInline;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBlock;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage pageFormat;
		private System.Windows.Forms.TabPage pageGeneric;
		private System.Windows.Forms.CheckBox chkSyntaxHighlight;
		private System.Windows.Forms.CheckBox chkAutoComplete;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown nudUndoCount;
		private System.Windows.Forms.CheckBox chkSelectorStrong;
		private System.Windows.Forms.CheckBox chkTagStrong;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkCssAutoLoad;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionForm));
			this.grpIndent = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.nudSpaceCount = new System.Windows.Forms.NumericUpDown();
			this.rdoSpace = new System.Windows.Forms.RadioButton();
			this.rdoTab = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkTh = new System.Windows.Forms.CheckBox();
			this.chkTd = new System.Windows.Forms.CheckBox();
			this.chkTr = new System.Windows.Forms.CheckBox();
			this.chkOption = new System.Windows.Forms.CheckBox();
			this.chkTFoot = new System.Windows.Forms.CheckBox();
			this.chkDd = new System.Windows.Forms.CheckBox();
			this.chkTbody = new System.Windows.Forms.CheckBox();
			this.chkDt = new System.Windows.Forms.CheckBox();
			this.chkThead = new System.Windows.Forms.CheckBox();
			this.chkLi = new System.Windows.Forms.CheckBox();
			this.chkColGroup = new System.Windows.Forms.CheckBox();
			this.chkP = new System.Windows.Forms.CheckBox();
			this.chkOmitEndTag = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkFont = new System.Windows.Forms.CheckBox();
			this.chkCenter = new System.Windows.Forms.CheckBox();
			this.chkNameUpper = new System.Windows.Forms.CheckBox();
			this.txtInline = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtBlock = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.chkAutoComplete = new System.Windows.Forms.CheckBox();
			this.chkSyntaxHighlight = new System.Windows.Forms.CheckBox();
			this.nudUndoCount = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.chkSelectorStrong = new System.Windows.Forms.CheckBox();
			this.chkTagStrong = new System.Windows.Forms.CheckBox();
			this.chkCssAutoLoad = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.pageGeneric = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.pageFormat = new System.Windows.Forms.TabPage();
			this.grpIndent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSpaceCount)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudUndoCount)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.pageGeneric.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.pageFormat.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpIndent
			// 
			this.grpIndent.Controls.Add(this.label1);
			this.grpIndent.Controls.Add(this.nudSpaceCount);
			this.grpIndent.Controls.Add(this.rdoSpace);
			this.grpIndent.Controls.Add(this.rdoTab);
			this.grpIndent.Location = new System.Drawing.Point(6, 6);
			this.grpIndent.Name = "grpIndent";
			this.grpIndent.Size = new System.Drawing.Size(228, 90);
			this.grpIndent.TabIndex = 0;
			this.grpIndent.TabStop = false;
			this.grpIndent.Text = "インデント(&I)";
			this.toolTip1.SetToolTip(this.grpIndent, "インデントに使用する文字を指定します。");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(28, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(76, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "スペース数(&P)：";
			// 
			// nudSpaceCount
			// 
			this.nudSpaceCount.Enabled = false;
			this.nudSpaceCount.Location = new System.Drawing.Point(111, 58);
			this.nudSpaceCount.Name = "nudSpaceCount";
			this.nudSpaceCount.Size = new System.Drawing.Size(85, 19);
			this.nudSpaceCount.TabIndex = 3;
			this.nudSpaceCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// rdoSpace
			// 
			this.rdoSpace.AutoSize = true;
			this.rdoSpace.Location = new System.Drawing.Point(15, 41);
			this.rdoSpace.Name = "rdoSpace";
			this.rdoSpace.Size = new System.Drawing.Size(76, 16);
			this.rdoSpace.TabIndex = 1;
			this.rdoSpace.TabStop = true;
			this.rdoSpace.Text = "スペース(&S)";
			this.toolTip1.SetToolTip(this.rdoSpace, "インデントを、複数の半角スペース(#x20)で表します。");
			this.rdoSpace.UseVisualStyleBackColor = true;
			this.rdoSpace.CheckedChanged += new System.EventHandler(this.rdoSpace_CheckedChanged);
			// 
			// rdoTab
			// 
			this.rdoTab.AutoSize = true;
			this.rdoTab.Location = new System.Drawing.Point(15, 19);
			this.rdoTab.Name = "rdoTab";
			this.rdoTab.Size = new System.Drawing.Size(79, 16);
			this.rdoTab.TabIndex = 0;
			this.rdoTab.TabStop = true;
			this.rdoTab.Text = "水平タブ(&T)";
			this.toolTip1.SetToolTip(this.rdoTab, "インデントを、1つのタブ文字(#x09)で表します。");
			this.rdoTab.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkTh);
			this.groupBox1.Controls.Add(this.chkTd);
			this.groupBox1.Controls.Add(this.chkTr);
			this.groupBox1.Controls.Add(this.chkOption);
			this.groupBox1.Controls.Add(this.chkTFoot);
			this.groupBox1.Controls.Add(this.chkDd);
			this.groupBox1.Controls.Add(this.chkTbody);
			this.groupBox1.Controls.Add(this.chkDt);
			this.groupBox1.Controls.Add(this.chkThead);
			this.groupBox1.Controls.Add(this.chkLi);
			this.groupBox1.Controls.Add(this.chkColGroup);
			this.groupBox1.Controls.Add(this.chkP);
			this.groupBox1.Controls.Add(this.chkOmitEndTag);
			this.groupBox1.Location = new System.Drawing.Point(6, 103);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(228, 127);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// chkTh
			// 
			this.chkTh.AutoSize = true;
			this.chkTh.Enabled = false;
			this.chkTh.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkTh.Location = new System.Drawing.Point(72, 98);
			this.chkTh.Name = "chkTh";
			this.chkTh.Size = new System.Drawing.Size(36, 16);
			this.chkTh.TabIndex = 8;
			this.chkTh.Text = "th";
			this.chkTh.UseVisualStyleBackColor = true;
			// 
			// chkTd
			// 
			this.chkTd.AutoSize = true;
			this.chkTd.Enabled = false;
			this.chkTd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkTd.Location = new System.Drawing.Point(72, 76);
			this.chkTd.Name = "chkTd";
			this.chkTd.Size = new System.Drawing.Size(36, 16);
			this.chkTd.TabIndex = 7;
			this.chkTd.Text = "td";
			this.chkTd.UseVisualStyleBackColor = true;
			// 
			// chkTr
			// 
			this.chkTr.AutoSize = true;
			this.chkTr.Enabled = false;
			this.chkTr.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkTr.Location = new System.Drawing.Point(72, 54);
			this.chkTr.Name = "chkTr";
			this.chkTr.Size = new System.Drawing.Size(36, 16);
			this.chkTr.TabIndex = 6;
			this.chkTr.Text = "tr";
			this.chkTr.UseVisualStyleBackColor = true;
			// 
			// chkOption
			// 
			this.chkOption.AutoSize = true;
			this.chkOption.Enabled = false;
			this.chkOption.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkOption.Location = new System.Drawing.Point(72, 32);
			this.chkOption.Name = "chkOption";
			this.chkOption.Size = new System.Drawing.Size(60, 16);
			this.chkOption.TabIndex = 5;
			this.chkOption.Text = "option";
			this.chkOption.UseVisualStyleBackColor = true;
			// 
			// chkTFoot
			// 
			this.chkTFoot.AutoSize = true;
			this.chkTFoot.Enabled = false;
			this.chkTFoot.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkTFoot.Location = new System.Drawing.Point(141, 98);
			this.chkTFoot.Name = "chkTFoot";
			this.chkTFoot.Size = new System.Drawing.Size(54, 16);
			this.chkTFoot.TabIndex = 12;
			this.chkTFoot.Text = "tfoot";
			this.chkTFoot.UseVisualStyleBackColor = true;
			// 
			// chkDd
			// 
			this.chkDd.AutoSize = true;
			this.chkDd.Enabled = false;
			this.chkDd.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkDd.Location = new System.Drawing.Point(15, 98);
			this.chkDd.Name = "chkDd";
			this.chkDd.Size = new System.Drawing.Size(36, 16);
			this.chkDd.TabIndex = 4;
			this.chkDd.Text = "dd";
			this.chkDd.UseVisualStyleBackColor = true;
			// 
			// chkTbody
			// 
			this.chkTbody.AutoSize = true;
			this.chkTbody.Enabled = false;
			this.chkTbody.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkTbody.Location = new System.Drawing.Point(141, 76);
			this.chkTbody.Name = "chkTbody";
			this.chkTbody.Size = new System.Drawing.Size(54, 16);
			this.chkTbody.TabIndex = 11;
			this.chkTbody.Text = "tbody";
			this.chkTbody.UseVisualStyleBackColor = true;
			// 
			// chkDt
			// 
			this.chkDt.AutoSize = true;
			this.chkDt.Enabled = false;
			this.chkDt.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkDt.Location = new System.Drawing.Point(15, 76);
			this.chkDt.Name = "chkDt";
			this.chkDt.Size = new System.Drawing.Size(36, 16);
			this.chkDt.TabIndex = 3;
			this.chkDt.Text = "dt";
			this.chkDt.UseVisualStyleBackColor = true;
			// 
			// chkThead
			// 
			this.chkThead.AutoSize = true;
			this.chkThead.Enabled = false;
			this.chkThead.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkThead.Location = new System.Drawing.Point(141, 54);
			this.chkThead.Name = "chkThead";
			this.chkThead.Size = new System.Drawing.Size(54, 16);
			this.chkThead.TabIndex = 10;
			this.chkThead.Text = "thead";
			this.chkThead.UseVisualStyleBackColor = true;
			// 
			// chkLi
			// 
			this.chkLi.AutoSize = true;
			this.chkLi.Enabled = false;
			this.chkLi.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkLi.Location = new System.Drawing.Point(15, 54);
			this.chkLi.Name = "chkLi";
			this.chkLi.Size = new System.Drawing.Size(36, 16);
			this.chkLi.TabIndex = 2;
			this.chkLi.Text = "li";
			this.chkLi.UseVisualStyleBackColor = true;
			// 
			// chkColGroup
			// 
			this.chkColGroup.AutoSize = true;
			this.chkColGroup.Enabled = false;
			this.chkColGroup.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkColGroup.Location = new System.Drawing.Point(141, 32);
			this.chkColGroup.Name = "chkColGroup";
			this.chkColGroup.Size = new System.Drawing.Size(72, 16);
			this.chkColGroup.TabIndex = 9;
			this.chkColGroup.Text = "colgroup";
			this.chkColGroup.UseVisualStyleBackColor = true;
			// 
			// chkP
			// 
			this.chkP.AutoSize = true;
			this.chkP.Enabled = false;
			this.chkP.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkP.Location = new System.Drawing.Point(15, 32);
			this.chkP.Name = "chkP";
			this.chkP.Size = new System.Drawing.Size(30, 16);
			this.chkP.TabIndex = 1;
			this.chkP.Text = "p";
			this.chkP.UseVisualStyleBackColor = true;
			// 
			// chkOmitEndTag
			// 
			this.chkOmitEndTag.AutoSize = true;
			this.chkOmitEndTag.Location = new System.Drawing.Point(7, 0);
			this.chkOmitEndTag.Name = "chkOmitEndTag";
			this.chkOmitEndTag.Size = new System.Drawing.Size(115, 16);
			this.chkOmitEndTag.TabIndex = 0;
			this.chkOmitEndTag.Text = "終了タグの省略(&O)";
			this.toolTip1.SetToolTip(this.chkOmitEndTag, "省略が許されている要素の終了タグを省略します。\r\nこの設定は、XHTMLに対しては無効です。");
			this.chkOmitEndTag.UseVisualStyleBackColor = true;
			this.chkOmitEndTag.CheckedChanged += new System.EventHandler(this.chkOmitEndTag_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(378, 353);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 353);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkFont
			// 
			this.chkFont.AutoSize = true;
			this.chkFont.Location = new System.Drawing.Point(13, 258);
			this.chkFont.Name = "chkFont";
			this.chkFont.Size = new System.Drawing.Size(216, 16);
			this.chkFont.TabIndex = 3;
			this.chkFont.Text = "font要素をスタイルシートに置き換える(&F)";
			this.toolTip1.SetToolTip(this.chkFont, "font要素を、style属性の設定されたspan要素に置き換えます。");
			this.chkFont.UseVisualStyleBackColor = true;
			// 
			// chkCenter
			// 
			this.chkCenter.AutoSize = true;
			this.chkCenter.Location = new System.Drawing.Point(13, 280);
			this.chkCenter.Name = "chkCenter";
			this.chkCenter.Size = new System.Drawing.Size(229, 16);
			this.chkCenter.TabIndex = 4;
			this.chkCenter.Text = "center要素をスタイルシートに置き換える(&C)";
			this.toolTip1.SetToolTip(this.chkCenter, "center要素を、style属性の設定されたdiv要素に置き換えます。");
			this.chkCenter.UseVisualStyleBackColor = true;
			// 
			// chkNameUpper
			// 
			this.chkNameUpper.AutoSize = true;
			this.chkNameUpper.Location = new System.Drawing.Point(13, 236);
			this.chkNameUpper.Name = "chkNameUpper";
			this.chkNameUpper.Size = new System.Drawing.Size(170, 16);
			this.chkNameUpper.TabIndex = 2;
			this.chkNameUpper.Text = "要素名を全て大文字にする(&U)";
			this.toolTip1.SetToolTip(this.chkNameUpper, "要素名を全て大文字にします。\r\nXHTMLファイルに対しては無効です。");
			this.chkNameUpper.UseVisualStyleBackColor = true;
			// 
			// txtInline
			// 
			this.txtInline.AcceptsReturn = true;
			this.txtInline.Location = new System.Drawing.Point(8, 42);
			this.txtInline.Multiline = true;
			this.txtInline.Name = "txtInline";
			this.txtInline.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInline.Size = new System.Drawing.Size(80, 244);
			this.txtInline.TabIndex = 1;
			this.toolTip1.SetToolTip(this.txtInline, "内容との間に改行とインデントを含まないタグを指定します。\r\n例：\r\n<b>インラインに展開されたテキスト</b>");
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.txtBlock);
			this.groupBox2.Controls.Add(this.txtInline);
			this.groupBox2.Location = new System.Drawing.Point(240, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(184, 292);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "タグの展開(&E)";
			this.toolTip1.SetToolTip(this.groupBox2, "整形の際にタグをどのように展開するか指定します。\r\nインライン・ブロックのどちらにも含まれない場合、\r\n要素の内容に応じて自動で展開方法が決定されます。");
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(92, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(54, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "ブロック(&B)";
			this.toolTip1.SetToolTip(this.label3, "内容との間に改行とインデントを挿入するタグを指定します。\r\n例：\r\n<div>\r\n　　インデントされたテキスト\r\n</div>");
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "インライン(&L)";
			this.toolTip1.SetToolTip(this.label2, "内容との間に改行とインデントを含まないタグを指定します。\r\n例：\r\n<b>インラインに展開されたテキスト</b>");
			// 
			// txtBlock
			// 
			this.txtBlock.AcceptsReturn = true;
			this.txtBlock.Location = new System.Drawing.Point(94, 42);
			this.txtBlock.Multiline = true;
			this.txtBlock.Name = "txtBlock";
			this.txtBlock.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBlock.Size = new System.Drawing.Size(80, 244);
			this.txtBlock.TabIndex = 3;
			this.toolTip1.SetToolTip(this.txtBlock, "内容との間に改行とインデントを挿入するタグを指定します。\r\n例：\r\n<div>\r\n　　インデントされたテキスト\r\n</div>");
			// 
			// chkAutoComplete
			// 
			this.chkAutoComplete.AutoSize = true;
			this.chkAutoComplete.Location = new System.Drawing.Point(6, 28);
			this.chkAutoComplete.Name = "chkAutoComplete";
			this.chkAutoComplete.Size = new System.Drawing.Size(170, 16);
			this.chkAutoComplete.TabIndex = 0;
			this.chkAutoComplete.Text = "オートコンプリートを使用する(&A)";
			this.toolTip1.SetToolTip(this.chkAutoComplete, "特定の文字を入力した際に、入力候補を表示します。");
			this.chkAutoComplete.UseVisualStyleBackColor = true;
			// 
			// chkSyntaxHighlight
			// 
			this.chkSyntaxHighlight.AutoSize = true;
			this.chkSyntaxHighlight.Location = new System.Drawing.Point(6, 50);
			this.chkSyntaxHighlight.Name = "chkSyntaxHighlight";
			this.chkSyntaxHighlight.Size = new System.Drawing.Size(187, 16);
			this.chkSyntaxHighlight.TabIndex = 0;
			this.chkSyntaxHighlight.Text = "シンタックスハイライトを使用する(&H)";
			this.toolTip1.SetToolTip(this.chkSyntaxHighlight, "改行・行の移動時にテキストを色分けします。");
			this.chkSyntaxHighlight.UseVisualStyleBackColor = true;
			// 
			// nudUndoCount
			// 
			this.nudUndoCount.Location = new System.Drawing.Point(8, 96);
			this.nudUndoCount.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.nudUndoCount.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudUndoCount.Name = "nudUndoCount";
			this.nudUndoCount.Size = new System.Drawing.Size(99, 19);
			this.nudUndoCount.TabIndex = 1;
			this.toolTip1.SetToolTip(this.nudUndoCount, "「元に戻す」「やり直し」操作で元に戻せる最大の回数です。");
			this.nudUndoCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(4, 81);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(103, 12);
			this.label4.TabIndex = 2;
			this.label4.Text = "元に戻せる回数(&U)：";
			this.toolTip1.SetToolTip(this.label4, "「元に戻す」「やり直し」操作で元に戻せる最大の回数です。");
			// 
			// chkSelectorStrong
			// 
			this.chkSelectorStrong.AutoSize = true;
			this.chkSelectorStrong.Location = new System.Drawing.Point(18, 42);
			this.chkSelectorStrong.Name = "chkSelectorStrong";
			this.chkSelectorStrong.Size = new System.Drawing.Size(255, 16);
			this.chkSelectorStrong.TabIndex = 5;
			this.chkSelectorStrong.Text = "セレクタ選択時に対応するタグを強調表示する(&S)";
			this.toolTip1.SetToolTip(this.chkSelectorStrong, "CSSエディタでセレクタを選択した際に、HTMLエディタ内でそのセレクタにマッチするタグを強調表示します。");
			this.chkSelectorStrong.UseVisualStyleBackColor = true;
			// 
			// chkTagStrong
			// 
			this.chkTagStrong.AutoSize = true;
			this.chkTagStrong.Location = new System.Drawing.Point(18, 20);
			this.chkTagStrong.Name = "chkTagStrong";
			this.chkTagStrong.Size = new System.Drawing.Size(237, 16);
			this.chkTagStrong.TabIndex = 5;
			this.chkTagStrong.Text = "タグ選択時に対応するタグを強調表示する(&T)";
			this.toolTip1.SetToolTip(this.chkTagStrong, "HTMLエディタでタグを選択した際に、対応する開始タグと終了タグをグレーで強調表示します。");
			this.chkTagStrong.UseVisualStyleBackColor = true;
			// 
			// chkCssAutoLoad
			// 
			this.chkCssAutoLoad.AutoSize = true;
			this.chkCssAutoLoad.Location = new System.Drawing.Point(18, 64);
			this.chkCssAutoLoad.Name = "chkCssAutoLoad";
			this.chkCssAutoLoad.Size = new System.Drawing.Size(283, 16);
			this.chkCssAutoLoad.TabIndex = 7;
			this.chkCssAutoLoad.Text = "link要素を探索してスタイルシートを自動で読み込む(&L)";
			this.toolTip1.SetToolTip(this.chkCssAutoLoad, "HTML文書を開く際に、文書内のlink要素を自動探索して最初に見つかったスタイルシートを開きます。");
			this.chkCssAutoLoad.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.pageGeneric);
			this.tabControl1.Controls.Add(this.pageFormat);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(441, 333);
			this.tabControl1.TabIndex = 8;
			// 
			// pageGeneric
			// 
			this.pageGeneric.BackColor = System.Drawing.Color.White;
			this.pageGeneric.Controls.Add(this.chkCssAutoLoad);
			this.pageGeneric.Controls.Add(this.groupBox3);
			this.pageGeneric.Controls.Add(this.chkSelectorStrong);
			this.pageGeneric.Controls.Add(this.chkTagStrong);
			this.pageGeneric.Location = new System.Drawing.Point(4, 22);
			this.pageGeneric.Name = "pageGeneric";
			this.pageGeneric.Padding = new System.Windows.Forms.Padding(3);
			this.pageGeneric.Size = new System.Drawing.Size(433, 307);
			this.pageGeneric.TabIndex = 1;
			this.pageGeneric.Text = "全般";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkAutoComplete);
			this.groupBox3.Controls.Add(this.chkSyntaxHighlight);
			this.groupBox3.Controls.Add(this.nudUndoCount);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Location = new System.Drawing.Point(18, 103);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(398, 130);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "アプリケーション再起動時に有効";
			// 
			// pageFormat
			// 
			this.pageFormat.BackColor = System.Drawing.Color.White;
			this.pageFormat.Controls.Add(this.grpIndent);
			this.pageFormat.Controls.Add(this.groupBox2);
			this.pageFormat.Controls.Add(this.groupBox1);
			this.pageFormat.Controls.Add(this.chkCenter);
			this.pageFormat.Controls.Add(this.chkFont);
			this.pageFormat.Controls.Add(this.chkNameUpper);
			this.pageFormat.Location = new System.Drawing.Point(4, 22);
			this.pageFormat.Name = "pageFormat";
			this.pageFormat.Padding = new System.Windows.Forms.Padding(3);
			this.pageFormat.Size = new System.Drawing.Size(433, 307);
			this.pageFormat.TabIndex = 0;
			this.pageFormat.Text = "HTML整形";
			// 
			// OptionForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(465, 388);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "μHTML Editorのオプション";
			this.grpIndent.ResumeLayout(false);
			this.grpIndent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudSpaceCount)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudUndoCount)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.pageGeneric.ResumeLayout(false);
			this.pageGeneric.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.pageFormat.ResumeLayout(false);
			this.pageFormat.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
