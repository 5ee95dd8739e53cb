namespace ZalvaVik
{
	partial class FindForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindForm));
            this.lblFindText = new System.Windows.Forms.Label();
            this.cmbTarget = new System.Windows.Forms.ComboBox();
            this.lblTarget = new System.Windows.Forms.Label();
            this.chkLS = new System.Windows.Forms.CheckBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.lblReplace = new System.Windows.Forms.Label();
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.chkReverse = new System.Windows.Forms.CheckBox();
            this.chkSelector = new System.Windows.Forms.CheckBox();
            this.chkRegex = new System.Windows.Forms.CheckBox();
            this.btnAllReplace = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsReplace = new System.Windows.Forms.ToolStripButton();
            this.txtFind = new System.Windows.Forms.ComboBox();
            this.txtReplace = new System.Windows.Forms.ComboBox();
            this.chkEscape = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlReplace = new System.Windows.Forms.Panel();
            this.pnlOptions.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlReplace.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFindText
            // 
            this.lblFindText.AutoSize = true;
            this.lblFindText.Location = new System.Drawing.Point(6, 29);
            this.lblFindText.Name = "lblFindText";
            this.lblFindText.Size = new System.Drawing.Size(106, 12);
            this.lblFindText.TabIndex = 0;
            this.lblFindText.Text = "検索する文字列(&N)：";
            // 
            // cmbTarget
            // 
            this.cmbTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTarget.FormattingEnabled = true;
            this.cmbTarget.Items.AddRange(new object[] {
            "選択された範囲",
            "現在のファイル"});
            this.cmbTarget.Location = new System.Drawing.Point(207, 19);
            this.cmbTarget.Name = "cmbTarget";
            this.cmbTarget.Size = new System.Drawing.Size(183, 20);
            this.cmbTarget.TabIndex = 4;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(205, 4);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(73, 12);
            this.lblTarget.TabIndex = 3;
            this.lblTarget.Text = "検索対象(&L)：";
            // 
            // chkLS
            // 
            this.chkLS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chkLS.AutoSize = true;
            this.chkLS.Location = new System.Drawing.Point(3, 3);
            this.chkLS.Name = "chkLS";
            this.chkLS.Size = new System.Drawing.Size(172, 16);
            this.chkLS.TabIndex = 0;
            this.chkLS.Text = "大文字と小文字を区別する(&C)";
            this.toolTip1.SetToolTip(this.chkLS, "有効にすると、アルファベットの大文字・小文字を別の文字として扱います。");
            this.chkLS.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.Enabled = false;
            this.btnFind.Location = new System.Drawing.Point(310, 68);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(80, 23);
            this.btnFind.TabIndex = 9;
            this.btnFind.Text = "検索(&F)";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.検索);
            // 
            // lblReplace
            // 
            this.lblReplace.AutoSize = true;
            this.lblReplace.Location = new System.Drawing.Point(0, 3);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(103, 12);
            this.lblReplace.TabIndex = 2;
            this.lblReplace.Text = "置換後の文字列(&R)";
            // 
            // pnlOptions
            // 
            this.pnlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOptions.Controls.Add(this.chkReverse);
            this.pnlOptions.Controls.Add(this.chkSelector);
            this.pnlOptions.Controls.Add(this.chkRegex);
            this.pnlOptions.Controls.Add(this.lblTarget);
            this.pnlOptions.Controls.Add(this.cmbTarget);
            this.pnlOptions.Controls.Add(this.btnFind);
            this.pnlOptions.Controls.Add(this.chkLS);
            this.pnlOptions.Controls.Add(this.btnAllReplace);
            this.pnlOptions.Controls.Add(this.btnReplace);
            this.pnlOptions.Location = new System.Drawing.Point(6, 107);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(390, 91);
            this.pnlOptions.TabIndex = 4;
            // 
            // chkReverse
            // 
            this.chkReverse.AutoSize = true;
            this.chkReverse.Location = new System.Drawing.Point(3, 25);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.Size = new System.Drawing.Size(86, 16);
            this.chkReverse.TabIndex = 2;
            this.chkReverse.Text = "上へ検索(&U)";
            this.toolTip1.SetToolTip(this.chkReverse, "下から上へ検索します。");
            this.chkReverse.UseVisualStyleBackColor = true;
            // 
            // chkSelector
            // 
            this.chkSelector.AutoSize = true;
            this.chkSelector.Location = new System.Drawing.Point(3, 69);
            this.chkSelector.Name = "chkSelector";
            this.chkSelector.Size = new System.Drawing.Size(74, 16);
            this.chkSelector.TabIndex = 1;
            this.chkSelector.Text = "セレクタ(&S)";
            this.toolTip1.SetToolTip(this.chkSelector, "\"検索する文字列\"にCSSのセレクタ表記を使用します。");
            this.chkSelector.UseVisualStyleBackColor = true;
            this.chkSelector.CheckedChanged += new System.EventHandler(this.chkSelector_CheckedChanged);
            // 
            // chkRegex
            // 
            this.chkRegex.AutoSize = true;
            this.chkRegex.Location = new System.Drawing.Point(3, 47);
            this.chkRegex.Name = "chkRegex";
            this.chkRegex.Size = new System.Drawing.Size(89, 16);
            this.chkRegex.TabIndex = 1;
            this.chkRegex.Text = "正規表現(&W)";
            this.toolTip1.SetToolTip(this.chkRegex, "\"検索する文字列\"に正規表現を適用します。");
            this.chkRegex.UseVisualStyleBackColor = true;
            // 
            // btnAllReplace
            // 
            this.btnAllReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAllReplace.Enabled = false;
            this.btnAllReplace.Location = new System.Drawing.Point(138, 68);
            this.btnAllReplace.Name = "btnAllReplace";
            this.btnAllReplace.Size = new System.Drawing.Size(80, 23);
            this.btnAllReplace.TabIndex = 6;
            this.btnAllReplace.Text = "全て置換(&A)";
            this.btnAllReplace.UseVisualStyleBackColor = true;
            this.btnAllReplace.Click += new System.EventHandler(this.すべて置換);
            // 
            // btnReplace
            // 
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplace.Enabled = false;
            this.btnReplace.Location = new System.Drawing.Point(224, 68);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(80, 23);
            this.btnReplace.TabIndex = 8;
            this.btnReplace.Text = "次を置換(&R)";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.置換);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsFind,
            this.toolStripSeparator1,
            this.tsReplace});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(402, 25);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsFind
            // 
            this.tsFind.AutoToolTip = false;
            this.tsFind.Image = global::ZalvaVik.Properties.Resources.find;
            this.tsFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsFind.Name = "tsFind";
            this.tsFind.Size = new System.Drawing.Size(52, 22);
            this.tsFind.Text = "検索";
            this.tsFind.Click += new System.EventHandler(this.検索モード);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsReplace
            // 
            this.tsReplace.AutoToolTip = false;
            this.tsReplace.Image = global::ZalvaVik.Properties.Resources.replace;
            this.tsReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsReplace.Name = "tsReplace";
            this.tsReplace.Size = new System.Drawing.Size(52, 22);
            this.tsReplace.Text = "置換";
            this.tsReplace.Click += new System.EventHandler(this.置換モード);
            // 
            // txtFind
            // 
            this.txtFind.FormattingEnabled = true;
            this.txtFind.Location = new System.Drawing.Point(6, 44);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(390, 20);
            this.txtFind.TabIndex = 1;
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // txtReplace
            // 
            this.txtReplace.FormattingEnabled = true;
            this.txtReplace.Location = new System.Drawing.Point(0, 19);
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(390, 20);
            this.txtReplace.TabIndex = 10;
            // 
            // chkEscape
            // 
            this.chkEscape.AutoSize = true;
            this.chkEscape.Location = new System.Drawing.Point(124, 2);
            this.chkEscape.Name = "chkEscape";
            this.chkEscape.Size = new System.Drawing.Size(117, 16);
            this.chkEscape.TabIndex = 11;
            this.chkEscape.Text = "エスケープシーケンス";
            this.toolTip1.SetToolTip(this.chkEscape, "\"置換後の文字列\"のエスケープシーケンス表現を有効にします。\r\n\\n ： 改行(LF)\r\n\\r ： 復帰(CR)\r\n\\t ： タブ");
            this.chkEscape.UseVisualStyleBackColor = true;
            // 
            // pnlReplace
            // 
            this.pnlReplace.Controls.Add(this.lblReplace);
            this.pnlReplace.Controls.Add(this.chkEscape);
            this.pnlReplace.Controls.Add(this.txtReplace);
            this.pnlReplace.Location = new System.Drawing.Point(6, 66);
            this.pnlReplace.Name = "pnlReplace";
            this.pnlReplace.Size = new System.Drawing.Size(390, 38);
            this.pnlReplace.TabIndex = 3;
            // 
            // FindForm
            // 
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 204);
            this.Controls.Add(this.pnlReplace);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.lblFindText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "検索と置換";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindForm_FormClosing);
            this.pnlOptions.ResumeLayout(false);
            this.pnlOptions.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlReplace.ResumeLayout(false);
            this.pnlReplace.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblFindText;
		private System.Windows.Forms.ComboBox cmbTarget;
		private System.Windows.Forms.Label lblTarget;
		private System.Windows.Forms.CheckBox chkLS;
		private System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.Label lblReplace;
		private System.Windows.Forms.Panel pnlOptions;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tsFind;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsReplace;
		private System.Windows.Forms.Button btnReplace;
		private System.Windows.Forms.Button btnAllReplace;
		private System.Windows.Forms.CheckBox chkRegex;
		private System.Windows.Forms.ComboBox txtFind;
		private System.Windows.Forms.CheckBox chkReverse;
		private System.Windows.Forms.ComboBox txtReplace;
		private System.Windows.Forms.CheckBox chkEscape;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Panel pnlReplace;
		private System.Windows.Forms.CheckBox chkSelector;
	}
}
