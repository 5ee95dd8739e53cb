using System;
using System.Windows.Forms;
using System.Collections.Generic;
namespace ZalvaVik {
	partial class EditForm {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ToolStripSeparator tss1;
			System.Windows.Forms.ToolStripSeparator tss9;
			System.Windows.Forms.ToolStripSeparator tss6;
			System.Windows.Forms.ToolStripSeparator tss5;
			System.Windows.Forms.ToolStripSeparator tss7;
			System.Windows.Forms.ToolStripSeparator tss8;
			System.Windows.Forms.ToolStripSeparator tss2;
			System.Windows.Forms.ToolStripSeparator tss3;
			System.Windows.Forms.ToolStripSeparator tss4;
			System.Windows.Forms.ToolStripSeparator tss13;
			System.Windows.Forms.ToolStripSeparator tss11;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditForm));
			this.mainMenuBar = new System.Windows.Forms.MenuStrip();
			this.tsmファイル = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi基準フォルダの選択 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi上書き保存 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi名前を付けて保存 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiHTML文書の作成 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiスタイルシートの作成 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiフォルダの作成 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi終了 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm編集 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi元に戻す = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiやり直し = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi切り取り = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiコピー = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiリッチテキストとしてコピー = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi貼り付け = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi検索 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi置換 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi全て選択 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi整形 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi構文チェックモード = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm書式 = new System.Windows.Forms.ToolStripMenuItem();
			this.フォントFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiエンコード = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiUTF8 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiUTF16 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiShiftJIS = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiEUCJP = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm挿入 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsm表示 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiファイルペイン = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiHTMLペイン = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiCSSペイン = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmツール = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiショートカットキー = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiHTML整形のオプション = new System.Windows.Forms.ToolStripMenuItem();
			this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiヘルプの表示 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiバージョン情報 = new System.Windows.Forms.ToolStripMenuItem();
			this.editorMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctsi切り取り = new System.Windows.Forms.ToolStripMenuItem();
			this.ctsiコピー = new System.Windows.Forms.ToolStripMenuItem();
			this.ctsiRTF形式でコピー = new System.Windows.Forms.ToolStripMenuItem();
			this.ctsi貼りつけ = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.mainStatusBar = new System.Windows.Forms.StatusStrip();
			this.stlMain = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.stlRow = new System.Windows.Forms.ToolStripStatusLabel();
			this.stlCol = new System.Windows.Forms.ToolStripStatusLabel();
			this.stlLength = new System.Windows.Forms.ToolStripStatusLabel();
			this.split1 = new System.Windows.Forms.SplitContainer();
			this.split3 = new System.Windows.Forms.SplitContainer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblHtmlFileName = new System.Windows.Forms.Label();
			this.txtHtml = new ZenvatroRichTextBox();
			this.lstStructCheck = new System.Windows.Forms.ListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblCssFileName = new System.Windows.Forms.Label();
			this.txtCss = new ZenvatroRichTextBox();
			this.trvFiles = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.fileToolBar = new System.Windows.Forms.ToolStrip();
			this.tbb基準フォルダ = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbbHTML文書の作成 = new System.Windows.Forms.ToolStripButton();
			this.tbbスタイルシートの作成 = new System.Windows.Forms.ToolStripButton();
			this.tbbフォルダの作成 = new System.Windows.Forms.ToolStripButton();
			this.FileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsi開く = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiエンコードを指定して開く = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiOpenUtf8 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiOpenUtf16 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiOpenShiftJis = new System.Windows.Forms.ToolStripMenuItem();
			this.tsiOpenEucJp = new System.Windows.Forms.ToolStripMenuItem();
			this.tss10 = new System.Windows.Forms.ToolStripSeparator();
			this.tsiOpenOther = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi名前の変更 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsi削除 = new System.Windows.Forms.ToolStripMenuItem();
			this.mainToolBar = new System.Windows.Forms.ToolStrip();
			this.tbb保存 = new System.Windows.Forms.ToolStripButton();
			this.tbb切り取り = new System.Windows.Forms.ToolStripButton();
			this.tbbコピー = new System.Windows.Forms.ToolStripButton();
			this.tbb貼り付け = new System.Windows.Forms.ToolStripButton();
			this.tbb元に戻す = new System.Windows.Forms.ToolStripButton();
			this.tbbやり直し = new System.Windows.Forms.ToolStripButton();
			this.tbb検索 = new System.Windows.Forms.ToolStripButton();
			this.tbb置換 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.pnlEditPain = new System.Windows.Forms.Panel();
			this.tmrHTMLHighlight = new System.Windows.Forms.Timer(this.components);
			this.filePaneWatcher = new System.IO.FileSystemWatcher();
			tss1 = new System.Windows.Forms.ToolStripSeparator();
			tss9 = new System.Windows.Forms.ToolStripSeparator();
			tss6 = new System.Windows.Forms.ToolStripSeparator();
			tss5 = new System.Windows.Forms.ToolStripSeparator();
			tss7 = new System.Windows.Forms.ToolStripSeparator();
			tss8 = new System.Windows.Forms.ToolStripSeparator();
			tss2 = new System.Windows.Forms.ToolStripSeparator();
			tss3 = new System.Windows.Forms.ToolStripSeparator();
			tss4 = new System.Windows.Forms.ToolStripSeparator();
			tss13 = new System.Windows.Forms.ToolStripSeparator();
			tss11 = new System.Windows.Forms.ToolStripSeparator();
			this.mainMenuBar.SuspendLayout();
			this.editorMenu.SuspendLayout();
			this.mainStatusBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
			this.split1.Panel1.SuspendLayout();
			this.split1.Panel2.SuspendLayout();
			this.split1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.split3)).BeginInit();
			this.split3.Panel1.SuspendLayout();
			this.split3.Panel2.SuspendLayout();
			this.split3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.fileToolBar.SuspendLayout();
			this.FileMenu.SuspendLayout();
			this.mainToolBar.SuspendLayout();
			this.pnlEditPain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.filePaneWatcher)).BeginInit();
			this.SuspendLayout();
			// 
			// tss1
			// 
			tss1.Name = "tss1";
			tss1.Size = new System.Drawing.Size(212, 6);
			// 
			// tss9
			// 
			tss9.Name = "tss9";
			tss9.Size = new System.Drawing.Size(212, 6);
			// 
			// tss6
			// 
			tss6.Name = "tss6";
			tss6.Size = new System.Drawing.Size(221, 6);
			// 
			// tss5
			// 
			tss5.Name = "tss5";
			tss5.Size = new System.Drawing.Size(221, 6);
			// 
			// tss7
			// 
			tss7.Name = "tss7";
			tss7.Size = new System.Drawing.Size(221, 6);
			// 
			// tss8
			// 
			tss8.Name = "tss8";
			tss8.Size = new System.Drawing.Size(221, 6);
			// 
			// tss2
			// 
			tss2.Name = "tss2";
			tss2.Size = new System.Drawing.Size(6, 25);
			// 
			// tss3
			// 
			tss3.Name = "tss3";
			tss3.Size = new System.Drawing.Size(6, 25);
			// 
			// tss4
			// 
			tss4.Name = "tss4";
			tss4.Size = new System.Drawing.Size(6, 25);
			// 
			// tss13
			// 
			tss13.Name = "tss13";
			tss13.Size = new System.Drawing.Size(6, 25);
			// 
			// tss11
			// 
			tss11.Name = "tss11";
			tss11.Size = new System.Drawing.Size(125, 6);
			// 
			// mainMenuBar
			// 
			this.mainMenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmファイル,
            this.tsm編集,
            this.tsm書式,
            this.tsm挿入,
            this.tsm表示,
            this.tsmツール,
            this.ヘルプHToolStripMenuItem});
			this.mainMenuBar.Location = new System.Drawing.Point(0, 0);
			this.mainMenuBar.Name = "mainMenuBar";
			this.mainMenuBar.Padding = new System.Windows.Forms.Padding(6, 2, 0, 0);
			this.mainMenuBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.mainMenuBar.Size = new System.Drawing.Size(589, 24);
			this.mainMenuBar.TabIndex = 0;
			// 
			// tsmファイル
			// 
			this.tsmファイル.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsi基準フォルダの選択,
            this.tsi上書き保存,
            this.tsi名前を付けて保存,
            tss1,
            this.tsiHTML文書の作成,
            this.tsiスタイルシートの作成,
            this.tsiフォルダの作成,
            tss9,
            this.tsi終了});
			this.tsmファイル.Name = "tsmファイル";
			this.tsmファイル.Size = new System.Drawing.Size(85, 22);
			this.tsmファイル.Text = "ファイル(&F)";
			// 
			// tsi基準フォルダの選択
			// 
			this.tsi基準フォルダの選択.Image = global::ZalvaVik.Properties.Resources.open;
			this.tsi基準フォルダの選択.Name = "tsi基準フォルダの選択";
			this.tsi基準フォルダの選択.Size = new System.Drawing.Size(215, 22);
			this.tsi基準フォルダの選択.Text = "基準フォルダの選択(&O)...";
			this.tsi基準フォルダの選択.Click += new System.EventHandler(this.基準フォルダの選択);
			// 
			// tsi上書き保存
			// 
			this.tsi上書き保存.Image = global::ZalvaVik.Properties.Resources.save;
			this.tsi上書き保存.Name = "tsi上書き保存";
			this.tsi上書き保存.Size = new System.Drawing.Size(215, 22);
			this.tsi上書き保存.Text = "上書き保存(&S)";
			this.tsi上書き保存.Click += new System.EventHandler(this.上書き保存);
			// 
			// tsi名前を付けて保存
			// 
			this.tsi名前を付けて保存.Name = "tsi名前を付けて保存";
			this.tsi名前を付けて保存.Size = new System.Drawing.Size(215, 22);
			this.tsi名前を付けて保存.Text = "名前を付けて保存(&A)";
			this.tsi名前を付けて保存.Click += new System.EventHandler(this.名前を付けて保存);
			// 
			// tsiHTML文書の作成
			// 
			this.tsiHTML文書の作成.Image = global::ZalvaVik.Properties.Resources.newhtml;
			this.tsiHTML文書の作成.Name = "tsiHTML文書の作成";
			this.tsiHTML文書の作成.Size = new System.Drawing.Size(215, 22);
			this.tsiHTML文書の作成.Text = "HTML文書の作成(&N)";
			this.tsiHTML文書の作成.Click += new System.EventHandler(this.HTML文書の作成);
			// 
			// tsiスタイルシートの作成
			// 
			this.tsiスタイルシートの作成.Image = global::ZalvaVik.Properties.Resources.newcss;
			this.tsiスタイルシートの作成.Name = "tsiスタイルシートの作成";
			this.tsiスタイルシートの作成.Size = new System.Drawing.Size(215, 22);
			this.tsiスタイルシートの作成.Text = "スタイルシートの作成(&S)";
			this.tsiスタイルシートの作成.Click += new System.EventHandler(this.スタイルシートの作成);
			// 
			// tsiフォルダの作成
			// 
			this.tsiフォルダの作成.Image = global::ZalvaVik.Properties.Resources.newfolder;
			this.tsiフォルダの作成.Name = "tsiフォルダの作成";
			this.tsiフォルダの作成.Size = new System.Drawing.Size(215, 22);
			this.tsiフォルダの作成.Text = "フォルダの作成(&F)";
			this.tsiフォルダの作成.Click += new System.EventHandler(this.フォルダの作成);
			// 
			// tsi終了
			// 
			this.tsi終了.Name = "tsi終了";
			this.tsi終了.Size = new System.Drawing.Size(215, 22);
			this.tsi終了.Text = "終了(&X)";
			this.tsi終了.Click += new System.EventHandler(this.終了);
			// 
			// tsm編集
			// 
			this.tsm編集.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsi元に戻す,
            this.tsiやり直し,
            tss6,
            this.tsi切り取り,
            this.tsiコピー,
            this.tsiリッチテキストとしてコピー,
            this.tsi貼り付け,
            tss5,
            this.tsi検索,
            this.tsi置換,
            tss7,
            this.tsi全て選択,
            tss8,
            this.tsi整形,
            this.tsi構文チェックモード});
			this.tsm編集.Name = "tsm編集";
			this.tsm編集.Size = new System.Drawing.Size(61, 22);
			this.tsm編集.Text = "編集(&E)";
			// 
			// tsi元に戻す
			// 
			this.tsi元に戻す.Enabled = false;
			this.tsi元に戻す.Image = global::ZalvaVik.Properties.Resources.undo;
			this.tsi元に戻す.Name = "tsi元に戻す";
			this.tsi元に戻す.Size = new System.Drawing.Size(224, 22);
			this.tsi元に戻す.Text = "元に戻す(&U)";
			this.tsi元に戻す.Click += new System.EventHandler(this.元に戻す);
			// 
			// tsiやり直し
			// 
			this.tsiやり直し.Enabled = false;
			this.tsiやり直し.Image = global::ZalvaVik.Properties.Resources.redo;
			this.tsiやり直し.Name = "tsiやり直し";
			this.tsiやり直し.Size = new System.Drawing.Size(224, 22);
			this.tsiやり直し.Text = "やり直し(&R)";
			this.tsiやり直し.Click += new System.EventHandler(this.やり直し);
			// 
			// tsi切り取り
			// 
			this.tsi切り取り.Image = global::ZalvaVik.Properties.Resources.cut;
			this.tsi切り取り.Name = "tsi切り取り";
			this.tsi切り取り.Size = new System.Drawing.Size(224, 22);
			this.tsi切り取り.Text = "切り取り(&T)";
			this.tsi切り取り.Click += new System.EventHandler(this.切り取り);
			// 
			// tsiコピー
			// 
			this.tsiコピー.Image = global::ZalvaVik.Properties.Resources.copy;
			this.tsiコピー.Name = "tsiコピー";
			this.tsiコピー.Size = new System.Drawing.Size(224, 22);
			this.tsiコピー.Text = "コピー(&C)";
			this.tsiコピー.Click += new System.EventHandler(this.コピー);
			// 
			// tsiリッチテキストとしてコピー
			// 
			this.tsiリッチテキストとしてコピー.Name = "tsiリッチテキストとしてコピー";
			this.tsiリッチテキストとしてコピー.Size = new System.Drawing.Size(224, 22);
			this.tsiリッチテキストとしてコピー.Text = "RTF形式てコピー(&D)";
			this.tsiリッチテキストとしてコピー.ToolTipText = "色の情報を含んだテキストをコピーします。";
			this.tsiリッチテキストとしてコピー.Click += new System.EventHandler(this.RTF形式でコピー);
			// 
			// tsi貼り付け
			// 
			this.tsi貼り付け.Image = global::ZalvaVik.Properties.Resources.paste;
			this.tsi貼り付け.Name = "tsi貼り付け";
			this.tsi貼り付け.Size = new System.Drawing.Size(224, 22);
			this.tsi貼り付け.Text = "貼り付け(&P)";
			this.tsi貼り付け.Click += new System.EventHandler(this.貼り付け);
			// 
			// tsi検索
			// 
			this.tsi検索.Image = global::ZalvaVik.Properties.Resources.find;
			this.tsi検索.Name = "tsi検索";
			this.tsi検索.Size = new System.Drawing.Size(224, 22);
			this.tsi検索.Text = "検索(&F)";
			this.tsi検索.Click += new System.EventHandler(this.検索);
			// 
			// tsi置換
			// 
			this.tsi置換.Image = global::ZalvaVik.Properties.Resources.replace;
			this.tsi置換.Name = "tsi置換";
			this.tsi置換.Size = new System.Drawing.Size(224, 22);
			this.tsi置換.Text = "置換(&H)";
			this.tsi置換.Click += new System.EventHandler(this.置換);
			// 
			// tsi全て選択
			// 
			this.tsi全て選択.Image = global::ZalvaVik.Properties.Resources.select;
			this.tsi全て選択.Name = "tsi全て選択";
			this.tsi全て選択.Size = new System.Drawing.Size(224, 22);
			this.tsi全て選択.Text = "全て選択(&A)";
			this.tsi全て選択.Click += new System.EventHandler(this.全て選択);
			// 
			// tsi整形
			// 
			this.tsi整形.Image = global::ZalvaVik.Properties.Resources.format;
			this.tsi整形.Name = "tsi整形";
			this.tsi整形.Size = new System.Drawing.Size(224, 22);
			this.tsi整形.Text = "整形(&O)";
			this.tsi整形.Click += new System.EventHandler(this.整形);
			// 
			// tsi構文チェックモード
			// 
			this.tsi構文チェックモード.CheckOnClick = true;
			this.tsi構文チェックモード.Name = "tsi構文チェックモード";
			this.tsi構文チェックモード.ShortcutKeys = System.Windows.Forms.Keys.F7;
			this.tsi構文チェックモード.Size = new System.Drawing.Size(224, 22);
			this.tsi構文チェックモード.Text = "構文チェックモード(&S)";
			this.tsi構文チェックモード.CheckedChanged += new System.EventHandler(this.構文チェックモード);
			// 
			// tsm書式
			// 
			this.tsm書式.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.フォントFToolStripMenuItem,
            this.tsiエンコード});
			this.tsm書式.Name = "tsm書式";
			this.tsm書式.Size = new System.Drawing.Size(63, 22);
			this.tsm書式.Text = "書式(&O)";
			// 
			// フォントFToolStripMenuItem
			// 
			this.フォントFToolStripMenuItem.Name = "フォントFToolStripMenuItem";
			this.フォントFToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
			this.フォントFToolStripMenuItem.Text = "フォント(&F)...";
			this.フォントFToolStripMenuItem.Click += new System.EventHandler(this.フォント);
			// 
			// tsiエンコード
			// 
			this.tsiエンコード.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiUTF8,
            this.tsiUTF16,
            tss11,
            this.tsiShiftJIS,
            this.tsiEUCJP});
			this.tsiエンコード.Image = global::ZalvaVik.Properties.Resources.encode;
			this.tsiエンコード.Name = "tsiエンコード";
			this.tsiエンコード.Size = new System.Drawing.Size(153, 22);
			this.tsiエンコード.Text = "エンコード(&E)";
			// 
			// tsiUTF8
			// 
			this.tsiUTF8.Name = "tsiUTF8";
			this.tsiUTF8.Size = new System.Drawing.Size(128, 22);
			this.tsiUTF8.Text = "UTF-8";
			this.tsiUTF8.Click += new System.EventHandler(this.tsiEncodings_Click);
			// 
			// tsiUTF16
			// 
			this.tsiUTF16.Name = "tsiUTF16";
			this.tsiUTF16.Size = new System.Drawing.Size(128, 22);
			this.tsiUTF16.Text = "UTF-16";
			this.tsiUTF16.Click += new System.EventHandler(this.tsiEncodings_Click);
			// 
			// tsiShiftJIS
			// 
			this.tsiShiftJIS.Name = "tsiShiftJIS";
			this.tsiShiftJIS.Size = new System.Drawing.Size(128, 22);
			this.tsiShiftJIS.Text = "Shift_JIS";
			this.tsiShiftJIS.Click += new System.EventHandler(this.tsiEncodings_Click);
			// 
			// tsiEUCJP
			// 
			this.tsiEUCJP.Name = "tsiEUCJP";
			this.tsiEUCJP.Size = new System.Drawing.Size(128, 22);
			this.tsiEUCJP.Text = "EUC-JP";
			this.tsiEUCJP.Click += new System.EventHandler(this.tsiEncodings_Click);
			// 
			// tsm挿入
			// 
			this.tsm挿入.Name = "tsm挿入";
			this.tsm挿入.Size = new System.Drawing.Size(59, 22);
			this.tsm挿入.Text = "挿入(&I)";
			// 
			// tsm表示
			// 
			this.tsm表示.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiファイルペイン,
            this.tsiHTMLペイン,
            this.tsiCSSペイン});
			this.tsm表示.Name = "tsm表示";
			this.tsm表示.Size = new System.Drawing.Size(62, 22);
			this.tsm表示.Text = "表示(&V)";
			// 
			// tsiファイルペイン
			// 
			this.tsiファイルペイン.Checked = true;
			this.tsiファイルペイン.CheckOnClick = true;
			this.tsiファイルペイン.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsiファイルペイン.Name = "tsiファイルペイン";
			this.tsiファイルペイン.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.tsiファイルペイン.Size = new System.Drawing.Size(199, 22);
			this.tsiファイルペイン.Text = "ファイルペイン(&F)";
			this.tsiファイルペイン.CheckedChanged += new System.EventHandler(this.ファイルペイン);
			// 
			// tsiHTMLペイン
			// 
			this.tsiHTMLペイン.Checked = true;
			this.tsiHTMLペイン.CheckOnClick = true;
			this.tsiHTMLペイン.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsiHTMLペイン.Name = "tsiHTMLペイン";
			this.tsiHTMLペイン.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.tsiHTMLペイン.Size = new System.Drawing.Size(199, 22);
			this.tsiHTMLペイン.Text = "HTMLペイン(&H)";
			this.tsiHTMLペイン.CheckedChanged += new System.EventHandler(this.HTMLペイン);
			// 
			// tsiCSSペイン
			// 
			this.tsiCSSペイン.Checked = true;
			this.tsiCSSペイン.CheckOnClick = true;
			this.tsiCSSペイン.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsiCSSペイン.Name = "tsiCSSペイン";
			this.tsiCSSペイン.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.tsiCSSペイン.Size = new System.Drawing.Size(199, 22);
			this.tsiCSSペイン.Text = "CSSペイン(&C)";
			this.tsiCSSペイン.CheckedChanged += new System.EventHandler(this.CSSペイン);
			// 
			// tsmツール
			// 
			this.tsmツール.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiショートカットキー,
            this.tsiHTML整形のオプション});
			this.tsmツール.Name = "tsmツール";
			this.tsmツール.Size = new System.Drawing.Size(74, 22);
			this.tsmツール.Text = "ツール(&T)";
			// 
			// tsiショートカットキー
			// 
			this.tsiショートカットキー.Name = "tsiショートカットキー";
			this.tsiショートカットキー.Size = new System.Drawing.Size(250, 22);
			this.tsiショートカットキー.Text = "ショートカットキーの編集(&S)...";
			this.tsiショートカットキー.Click += new System.EventHandler(this.ショートカットキーの編集);
			// 
			// tsiHTML整形のオプション
			// 
			this.tsiHTML整形のオプション.Name = "tsiHTML整形のオプション";
			this.tsiHTML整形のオプション.Size = new System.Drawing.Size(250, 22);
			this.tsiHTML整形のオプション.Text = "オプション(&O)...";
			this.tsiHTML整形のオプション.Click += new System.EventHandler(this.HTML整形のオプション);
			// 
			// ヘルプHToolStripMenuItem
			// 
			this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiヘルプの表示,
            this.tsiバージョン情報});
			this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
			this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
			this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// tsiヘルプの表示
			// 
			this.tsiヘルプの表示.Name = "tsiヘルプの表示";
			this.tsiヘルプの表示.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.tsiヘルプの表示.Size = new System.Drawing.Size(189, 22);
			this.tsiヘルプの表示.Text = "ヘルプの表示(&H)";
			this.tsiヘルプの表示.Click += new System.EventHandler(this.ヘルプの表示);
			// 
			// tsiバージョン情報
			// 
			this.tsiバージョン情報.Name = "tsiバージョン情報";
			this.tsiバージョン情報.Size = new System.Drawing.Size(189, 22);
			this.tsiバージョン情報.Text = "バージョン情報(&V)";
			this.tsiバージョン情報.Click += new System.EventHandler(this.バージョン情報);
			// 
			// editorMenu
			// 
			this.editorMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctsi切り取り,
            this.ctsiコピー,
            this.ctsiRTF形式でコピー,
            this.ctsi貼りつけ});
			this.editorMenu.Name = "editorMenu";
			this.editorMenu.Size = new System.Drawing.Size(191, 92);
			// 
			// ctsi切り取り
			// 
			this.ctsi切り取り.Image = global::ZalvaVik.Properties.Resources.cut;
			this.ctsi切り取り.Name = "ctsi切り取り";
			this.ctsi切り取り.Size = new System.Drawing.Size(190, 22);
			this.ctsi切り取り.Text = "切り取り(&T)";
			this.ctsi切り取り.Click += new System.EventHandler(this.切り取り);
			// 
			// ctsiコピー
			// 
			this.ctsiコピー.Image = global::ZalvaVik.Properties.Resources.copy;
			this.ctsiコピー.Name = "ctsiコピー";
			this.ctsiコピー.Size = new System.Drawing.Size(190, 22);
			this.ctsiコピー.Text = "コピー(&C)";
			this.ctsiコピー.Click += new System.EventHandler(this.コピー);
			// 
			// ctsiRTF形式でコピー
			// 
			this.ctsiRTF形式でコピー.Name = "ctsiRTF形式でコピー";
			this.ctsiRTF形式でコピー.Size = new System.Drawing.Size(190, 22);
			this.ctsiRTF形式でコピー.Text = "RTF形式でコピー(&D)";
			this.ctsiRTF形式でコピー.Click += new System.EventHandler(this.RTF形式でコピー);
			// 
			// ctsi貼りつけ
			// 
			this.ctsi貼りつけ.Image = global::ZalvaVik.Properties.Resources.paste;
			this.ctsi貼りつけ.Name = "ctsi貼りつけ";
			this.ctsi貼りつけ.Size = new System.Drawing.Size(190, 22);
			this.ctsi貼りつけ.Text = "貼りつけ(&P)";
			this.ctsi貼りつけ.Click += new System.EventHandler(this.貼り付け);
			// 
			// toolTip1
			// 
			this.toolTip1.SetToolTip(this.mainStatusBar, "gyukbgui");
			// 
			// mainStatusBar
			// 
			this.mainStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stlMain,
            this.toolStripStatusLabel1,
            this.stlRow,
            this.stlCol,
            this.stlLength});
			this.mainStatusBar.Location = new System.Drawing.Point(0, 392);
			this.mainStatusBar.Name = "mainStatusBar";
			this.mainStatusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.mainStatusBar.Size = new System.Drawing.Size(589, 23);
			this.mainStatusBar.TabIndex = 3;
			// 
			// stlMain
			// 
			this.stlMain.Name = "stlMain";
			this.stlMain.Size = new System.Drawing.Size(56, 18);
			this.stlMain.Text = "コマンド";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(328, 18);
			this.toolStripStatusLabel1.Spring = true;
			// 
			// stlRow
			// 
			this.stlRow.AutoSize = false;
			this.stlRow.Name = "stlRow";
			this.stlRow.Size = new System.Drawing.Size(60, 18);
			this.stlRow.Text = "行";
			this.stlRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// stlCol
			// 
			this.stlCol.AutoSize = false;
			this.stlCol.Name = "stlCol";
			this.stlCol.Size = new System.Drawing.Size(60, 18);
			this.stlCol.Text = "列";
			this.stlCol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// stlLength
			// 
			this.stlLength.AutoSize = false;
			this.stlLength.Name = "stlLength";
			this.stlLength.Size = new System.Drawing.Size(70, 18);
			this.stlLength.Text = "文字";
			this.stlLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// split1
			// 
			this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.split1.Location = new System.Drawing.Point(3, 3);
			this.split1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.split1.Name = "split1";
			// 
			// split1.Panel1
			// 
			this.split1.Panel1.Controls.Add(this.split3);
			// 
			// split1.Panel2
			// 
			this.split1.Panel2.Controls.Add(this.trvFiles);
			this.split1.Panel2.Controls.Add(this.fileToolBar);
			this.split1.Size = new System.Drawing.Size(583, 337);
			this.split1.SplitterDistance = 393;
			this.split1.TabIndex = 0;
			this.split1.TabStop = false;
			this.split1.DoubleClick += new System.EventHandler(this.split1_DoubleClick);
			// 
			// split3
			// 
			this.split3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.split3.Location = new System.Drawing.Point(0, 0);
			this.split3.Name = "split3";
			// 
			// split3.Panel1
			// 
			this.split3.Panel1.Controls.Add(this.panel1);
			this.split3.Panel1.Controls.Add(this.txtHtml);
			// 
			// split3.Panel2
			// 
			this.split3.Panel2.Controls.Add(this.lstStructCheck);
			this.split3.Panel2.Controls.Add(this.panel2);
			this.split3.Panel2.Controls.Add(this.txtCss);
			this.split3.Size = new System.Drawing.Size(393, 337);
			this.split3.SplitterDistance = 228;
			this.split3.TabIndex = 0;
			this.split3.TabStop = false;
			this.split3.DoubleClick += new System.EventHandler(this.split3_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Bisque;
			this.panel1.Controls.Add(this.lblHtmlFileName);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(228, 18);
			this.panel1.TabIndex = 3;
			// 
			// lblHtmlFileName
			// 
			this.lblHtmlFileName.BackColor = System.Drawing.Color.MintCream;
			this.lblHtmlFileName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHtmlFileName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblHtmlFileName.Location = new System.Drawing.Point(0, 0);
			this.lblHtmlFileName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.lblHtmlFileName.Name = "lblHtmlFileName";
			this.lblHtmlFileName.Size = new System.Drawing.Size(228, 18);
			this.lblHtmlFileName.TabIndex = 1;
			this.lblHtmlFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtHtml
			// 
			this.txtHtml.AcceptsTab = true;
			this.txtHtml.AllowDrop = true;
			this.txtHtml.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtHtml.BackColor = System.Drawing.Color.White;
			this.txtHtml.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtHtml.CausesValidation = false;
			this.txtHtml.ContextMenuStrip = this.editorMenu;
			this.txtHtml.DetectUrls = false;
			this.txtHtml.FileNameConverter = null;
			this.txtHtml.FirstVisibleLine = 0;
			this.txtHtml.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F);
			this.txtHtml.ForeColor = System.Drawing.Color.Black;
			this.txtHtml.HideSelection = false;
			this.txtHtml.Location = new System.Drawing.Point(0, 18);
			this.txtHtml.Name = "txtHtml";
			this.txtHtml.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			this.txtHtml.ShortcutsEnabled = false;
			this.txtHtml.ShowSelectionMargin = true;
			this.txtHtml.Size = new System.Drawing.Size(228, 319);
			this.txtHtml.TabIndex = 2;
			this.txtHtml.Text = "";
			this.txtHtml.WordWrap = false;
			this.txtHtml.BeginEditLine += new LineEditEventHandler(this.txtHtml_BeginEditLine);
			this.txtHtml.EndEditLine += new LineEditEventHandler(this.txtHtml_EndEditLine);
			this.txtHtml.SafeKeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHtml_SafeKeyDown);
			this.txtHtml.SafeSelectionChanged += new System.EventHandler(this.txtHtml_SafeSelectionChanged);
			this.txtHtml.SafeTextChanged += new System.EventHandler(this.txtBoth_TextChanged);
			this.txtHtml.Enter += new System.EventHandler(this.txtBoth_Enter);
			this.txtHtml.Leave += new System.EventHandler(this.txtHtml_Leave);
			// 
			// lstStructCheck
			// 
			this.lstStructCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstStructCheck.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lstStructCheck.Location = new System.Drawing.Point(0, 18);
			this.lstStructCheck.Name = "lstStructCheck";
			this.lstStructCheck.Size = new System.Drawing.Size(161, 319);
			this.lstStructCheck.TabIndex = 5;
			this.lstStructCheck.Visible = false;
			this.lstStructCheck.SelectedIndexChanged += new System.EventHandler(this.lstStructCheck_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Bisque;
			this.panel2.Controls.Add(this.lblCssFileName);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(161, 18);
			this.panel2.TabIndex = 4;
			// 
			// lblCssFileName
			// 
			this.lblCssFileName.BackColor = System.Drawing.Color.MintCream;
			this.lblCssFileName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCssFileName.Location = new System.Drawing.Point(0, 0);
			this.lblCssFileName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.lblCssFileName.Name = "lblCssFileName";
			this.lblCssFileName.Size = new System.Drawing.Size(161, 18);
			this.lblCssFileName.TabIndex = 2;
			this.lblCssFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCss
			// 
			this.txtCss.AcceptsTab = true;
			this.txtCss.AllowDrop = true;
			this.txtCss.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtCss.BackColor = System.Drawing.Color.White;
			this.txtCss.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCss.CausesValidation = false;
			this.txtCss.ContextMenuStrip = this.editorMenu;
			this.txtCss.DetectUrls = false;
			this.txtCss.FileNameConverter = null;
			this.txtCss.FirstVisibleLine = 0;
			this.txtCss.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F);
			this.txtCss.ForeColor = System.Drawing.Color.Black;
			this.txtCss.HideSelection = false;
			this.txtCss.Location = new System.Drawing.Point(0, 18);
			this.txtCss.Name = "txtCss";
			this.txtCss.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			this.txtCss.ShortcutsEnabled = false;
			this.txtCss.ShowSelectionMargin = true;
			this.txtCss.Size = new System.Drawing.Size(161, 322);
			this.txtCss.TabIndex = 3;
			this.txtCss.Text = "";
			this.txtCss.WordWrap = false;
			this.txtCss.BeginEditLine += new LineEditEventHandler(this.txtCss_BeginEditLine);
			this.txtCss.EndEditLine += new LineEditEventHandler(this.txtCss_EndEditLine);
			this.txtCss.SafeKeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCss_SafeKeyDown);
			this.txtCss.SafeSelectionChanged += new System.EventHandler(this.txtCss_SafeSelectionChanged);
			this.txtCss.SafeTextChanged += new System.EventHandler(this.txtBoth_TextChanged);
			this.txtCss.Enter += new System.EventHandler(this.txtBoth_Enter);
			// 
			// trvFiles
			// 
			this.trvFiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.trvFiles.CausesValidation = false;
			this.trvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvFiles.HideSelection = false;
			this.trvFiles.ImageIndex = 0;
			this.trvFiles.ImageList = this.imageList1;
			this.trvFiles.LabelEdit = true;
			this.trvFiles.Location = new System.Drawing.Point(0, 25);
			this.trvFiles.Name = "trvFiles";
			this.trvFiles.PathSeparator = "/";
			this.trvFiles.SelectedImageIndex = 0;
			this.trvFiles.ShowNodeToolTips = true;
			this.trvFiles.Size = new System.Drawing.Size(186, 312);
			this.trvFiles.TabIndex = 0;
			this.trvFiles.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvFiles_BeforeLabelEdit);
			this.trvFiles.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvFiles_AfterLabelEdit);
			this.trvFiles.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.trvFiles_ItemDrag);
			this.trvFiles.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvFiles_NodeMouseDoubleClick);
			this.trvFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvFiles_KeyDown);
			this.trvFiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trvFiles_MouseDown);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "folder.gif");
			this.imageList1.Images.SetKeyName(1, "html.gif");
			this.imageList1.Images.SetKeyName(2, "css.gif");
			this.imageList1.Images.SetKeyName(3, "java.gif");
			this.imageList1.Images.SetKeyName(4, "image.gif");
			this.imageList1.Images.SetKeyName(5, "delete.gif");
			// 
			// fileToolBar
			// 
			this.fileToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.fileToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbb基準フォルダ,
            this.toolStripSeparator1,
            this.tbbHTML文書の作成,
            this.tbbスタイルシートの作成,
            this.tbbフォルダの作成});
			this.fileToolBar.Location = new System.Drawing.Point(0, 0);
			this.fileToolBar.Name = "fileToolBar";
			this.fileToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.fileToolBar.Size = new System.Drawing.Size(186, 25);
			this.fileToolBar.TabIndex = 1;
			this.fileToolBar.Text = "toolStrip1";
			// 
			// tbb基準フォルダ
			// 
			this.tbb基準フォルダ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbb基準フォルダ.Image = global::ZalvaVik.Properties.Resources.open;
			this.tbb基準フォルダ.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbb基準フォルダ.Name = "tbb基準フォルダ";
			this.tbb基準フォルダ.Size = new System.Drawing.Size(23, 22);
			this.tbb基準フォルダ.Text = "基準フォルダの選択";
			this.tbb基準フォルダ.Click += new System.EventHandler(this.基準フォルダの選択);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// tbbHTML文書の作成
			// 
			this.tbbHTML文書の作成.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbbHTML文書の作成.Image = global::ZalvaVik.Properties.Resources.newhtml;
			this.tbbHTML文書の作成.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbbHTML文書の作成.Name = "tbbHTML文書の作成";
			this.tbbHTML文書の作成.Size = new System.Drawing.Size(23, 22);
			this.tbbHTML文書の作成.Text = "HTML文書の作成";
			this.tbbHTML文書の作成.Click += new System.EventHandler(this.HTML文書の作成);
			// 
			// tbbスタイルシートの作成
			// 
			this.tbbスタイルシートの作成.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbbスタイルシートの作成.Image = global::ZalvaVik.Properties.Resources.newcss;
			this.tbbスタイルシートの作成.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbbスタイルシートの作成.Name = "tbbスタイルシートの作成";
			this.tbbスタイルシートの作成.Size = new System.Drawing.Size(23, 22);
			this.tbbスタイルシートの作成.Text = "スタイルシートの作成";
			this.tbbスタイルシートの作成.Click += new System.EventHandler(this.スタイルシートの作成);
			// 
			// tbbフォルダの作成
			// 
			this.tbbフォルダの作成.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbbフォルダの作成.Image = global::ZalvaVik.Properties.Resources.newfolder;
			this.tbbフォルダの作成.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbbフォルダの作成.Name = "tbbフォルダの作成";
			this.tbbフォルダの作成.Size = new System.Drawing.Size(23, 22);
			this.tbbフォルダの作成.Text = "フォルダの作成";
			this.tbbフォルダの作成.Click += new System.EventHandler(this.フォルダの作成);
			// 
			// FileMenu
			// 
			this.FileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsi開く,
            this.tsiエンコードを指定して開く,
            this.tsi名前の変更,
            this.tsi削除});
			this.FileMenu.Name = "FileMenu";
			this.FileMenu.Size = new System.Drawing.Size(250, 92);
			this.FileMenu.Opening += new System.ComponentModel.CancelEventHandler(this.FileMenu_Opening);
			// 
			// tsi開く
			// 
			this.tsi開く.Image = global::ZalvaVik.Properties.Resources.open;
			this.tsi開く.Name = "tsi開く";
			this.tsi開く.Size = new System.Drawing.Size(249, 22);
			this.tsi開く.Text = "開く(&O)";
			this.tsi開く.Click += new System.EventHandler(this.開く);
			// 
			// tsiエンコードを指定して開く
			// 
			this.tsiエンコードを指定して開く.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiOpenUtf8,
            this.tsiOpenUtf16,
            this.tsiOpenShiftJis,
            this.tsiOpenEucJp,
            this.tss10,
            this.tsiOpenOther});
			this.tsiエンコードを指定して開く.Name = "tsiエンコードを指定して開く";
			this.tsiエンコードを指定して開く.Size = new System.Drawing.Size(249, 22);
			this.tsiエンコードを指定して開く.Text = "エンコードを指定して開く(&E)...";
			// 
			// tsiOpenUtf8
			// 
			this.tsiOpenUtf8.Name = "tsiOpenUtf8";
			this.tsiOpenUtf8.Size = new System.Drawing.Size(146, 22);
			this.tsiOpenUtf8.Text = "UTF-8(&U)";
			this.tsiOpenUtf8.Click += new System.EventHandler(this.tsiOpenUtf8_Click);
			// 
			// tsiOpenUtf16
			// 
			this.tsiOpenUtf16.Name = "tsiOpenUtf16";
			this.tsiOpenUtf16.Size = new System.Drawing.Size(146, 22);
			this.tsiOpenUtf16.Text = "UTF-16(&X)";
			this.tsiOpenUtf16.Click += new System.EventHandler(this.tsiOpenUtf16_Click);
			// 
			// tsiOpenShiftJis
			// 
			this.tsiOpenShiftJis.Name = "tsiOpenShiftJis";
			this.tsiOpenShiftJis.Size = new System.Drawing.Size(146, 22);
			this.tsiOpenShiftJis.Text = "Shift_JIS(&S)";
			this.tsiOpenShiftJis.Click += new System.EventHandler(this.tsiOpenShiftJis_Click);
			// 
			// tsiOpenEucJp
			// 
			this.tsiOpenEucJp.Name = "tsiOpenEucJp";
			this.tsiOpenEucJp.Size = new System.Drawing.Size(146, 22);
			this.tsiOpenEucJp.Text = "EUC-JP(&E)";
			this.tsiOpenEucJp.Click += new System.EventHandler(this.tsiOpenEucJp_Click);
			// 
			// tss10
			// 
			this.tss10.Name = "tss10";
			this.tss10.Size = new System.Drawing.Size(143, 6);
			// 
			// tsiOpenOther
			// 
			this.tsiOpenOther.Name = "tsiOpenOther";
			this.tsiOpenOther.Size = new System.Drawing.Size(146, 22);
			this.tsiOpenOther.Text = "その他(&O)...";
			// 
			// tsi名前の変更
			// 
			this.tsi名前の変更.Name = "tsi名前の変更";
			this.tsi名前の変更.Size = new System.Drawing.Size(249, 22);
			this.tsi名前の変更.Text = "名前の変更(&R)";
			this.tsi名前の変更.Click += new System.EventHandler(this.名前の変更);
			// 
			// tsi削除
			// 
			this.tsi削除.Image = global::ZalvaVik.Properties.Resources.delete;
			this.tsi削除.Name = "tsi削除";
			this.tsi削除.Size = new System.Drawing.Size(249, 22);
			this.tsi削除.Text = "削除(&D)";
			this.tsi削除.Click += new System.EventHandler(this.削除);
			// 
			// mainToolBar
			// 
			this.mainToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.mainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbb保存,
            tss2,
            this.tbb切り取り,
            this.tbbコピー,
            this.tbb貼り付け,
            tss3,
            this.tbb元に戻す,
            this.tbbやり直し,
            tss4,
            this.tbb検索,
            this.tbb置換,
            tss13,
            this.toolStripButton1});
			this.mainToolBar.Location = new System.Drawing.Point(0, 24);
			this.mainToolBar.Name = "mainToolBar";
			this.mainToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.mainToolBar.Size = new System.Drawing.Size(589, 25);
			this.mainToolBar.TabIndex = 1;
			// 
			// tbb保存
			// 
			this.tbb保存.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbb保存.Image = global::ZalvaVik.Properties.Resources.save;
			this.tbb保存.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbb保存.Name = "tbb保存";
			this.tbb保存.Size = new System.Drawing.Size(23, 22);
			this.tbb保存.Text = "上書き保存";
			this.tbb保存.Click += new System.EventHandler(this.上書き保存);
			// 
			// tbb切り取り
			// 
			this.tbb切り取り.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbb切り取り.Image = global::ZalvaVik.Properties.Resources.cut;
			this.tbb切り取り.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbb切り取り.Name = "tbb切り取り";
			this.tbb切り取り.Size = new System.Drawing.Size(23, 22);
			this.tbb切り取り.Text = "切り取り";
			this.tbb切り取り.Click += new System.EventHandler(this.切り取り);
			// 
			// tbbコピー
			// 
			this.tbbコピー.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbbコピー.Image = global::ZalvaVik.Properties.Resources.copy;
			this.tbbコピー.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbbコピー.Name = "tbbコピー";
			this.tbbコピー.Size = new System.Drawing.Size(23, 22);
			this.tbbコピー.Text = "コピー";
			this.tbbコピー.Click += new System.EventHandler(this.コピー);
			// 
			// tbb貼り付け
			// 
			this.tbb貼り付け.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbb貼り付け.Image = global::ZalvaVik.Properties.Resources.paste;
			this.tbb貼り付け.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbb貼り付け.Name = "tbb貼り付け";
			this.tbb貼り付け.Size = new System.Drawing.Size(23, 22);
			this.tbb貼り付け.Text = "貼り付け";
			this.tbb貼り付け.Click += new System.EventHandler(this.貼り付け);
			// 
			// tbb元に戻す
			// 
			this.tbb元に戻す.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbb元に戻す.Enabled = false;
			this.tbb元に戻す.Image = global::ZalvaVik.Properties.Resources.undo;
			this.tbb元に戻す.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbb元に戻す.Name = "tbb元に戻す";
			this.tbb元に戻す.Size = new System.Drawing.Size(23, 22);
			this.tbb元に戻す.Text = "元に戻す";
			this.tbb元に戻す.Click += new System.EventHandler(this.元に戻す);
			// 
			// tbbやり直し
			// 
			this.tbbやり直し.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbbやり直し.Enabled = false;
			this.tbbやり直し.Image = global::ZalvaVik.Properties.Resources.redo;
			this.tbbやり直し.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbbやり直し.Name = "tbbやり直し";
			this.tbbやり直し.Size = new System.Drawing.Size(23, 22);
			this.tbbやり直し.Text = "やり直し";
			this.tbbやり直し.Click += new System.EventHandler(this.やり直し);
			// 
			// tbb検索
			// 
			this.tbb検索.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbb検索.Image = global::ZalvaVik.Properties.Resources.find;
			this.tbb検索.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbb検索.Name = "tbb検索";
			this.tbb検索.Size = new System.Drawing.Size(23, 22);
			this.tbb検索.Text = "検索";
			this.tbb検索.Click += new System.EventHandler(this.検索);
			// 
			// tbb置換
			// 
			this.tbb置換.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbb置換.Image = global::ZalvaVik.Properties.Resources.replace;
			this.tbb置換.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbb置換.Name = "tbb置換";
			this.tbb置換.Size = new System.Drawing.Size(23, 22);
			this.tbb置換.Text = "置換";
			this.tbb置換.Click += new System.EventHandler(this.置換);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::ZalvaVik.Properties.Resources.format;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "整形";
			this.toolStripButton1.Click += new System.EventHandler(this.整形);
			// 
			// pnlEditPain
			// 
			this.pnlEditPain.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pnlEditPain.Controls.Add(this.split1);
			this.pnlEditPain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlEditPain.Location = new System.Drawing.Point(0, 49);
			this.pnlEditPain.Name = "pnlEditPain";
			this.pnlEditPain.Padding = new System.Windows.Forms.Padding(3);
			this.pnlEditPain.Size = new System.Drawing.Size(589, 343);
			this.pnlEditPain.TabIndex = 2;
			// 
			// tmrHTMLHighlight
			// 
			this.tmrHTMLHighlight.Interval = 300;
			this.tmrHTMLHighlight.Tick += new System.EventHandler(this.tmrHtmlHighlight_Tick);
			// 
			// filePaneWatcher
			// 
			this.filePaneWatcher.EnableRaisingEvents = true;
			this.filePaneWatcher.IncludeSubdirectories = true;
			this.filePaneWatcher.NotifyFilter = ((System.IO.NotifyFilters)((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName)));
			this.filePaneWatcher.SynchronizingObject = this;
			this.filePaneWatcher.Created += new System.IO.FileSystemEventHandler(this.filePaneWatcher_Created);
			this.filePaneWatcher.Deleted += new System.IO.FileSystemEventHandler(this.filePaneWatcher_Deleted);
			this.filePaneWatcher.Renamed += new System.IO.RenamedEventHandler(this.filePaneWatcher_Renamed);
			// 
			// EditForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(589, 415);
			this.Controls.Add(this.pnlEditPain);
			this.Controls.Add(this.mainStatusBar);
			this.Controls.Add(this.mainToolBar);
			this.Controls.Add(this.mainMenuBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.mainMenuBar;
			this.MinimumSize = new System.Drawing.Size(250, 400);
			this.Name = "EditForm";
			this.Text = "μHTMLEditor";
			this.Deactivate += new System.EventHandler(this.EditForm_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditForm_FormClosing);
			this.Shown += new System.EventHandler(this.EditForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditForm_KeyDown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditForm_KeyUp);
			this.mainMenuBar.ResumeLayout(false);
			this.mainMenuBar.PerformLayout();
			this.editorMenu.ResumeLayout(false);
			this.mainStatusBar.ResumeLayout(false);
			this.mainStatusBar.PerformLayout();
			this.split1.Panel1.ResumeLayout(false);
			this.split1.Panel2.ResumeLayout(false);
			this.split1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
			this.split1.ResumeLayout(false);
			this.split3.Panel1.ResumeLayout(false);
			this.split3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.split3)).EndInit();
			this.split3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.fileToolBar.ResumeLayout(false);
			this.fileToolBar.PerformLayout();
			this.FileMenu.ResumeLayout(false);
			this.mainToolBar.ResumeLayout(false);
			this.mainToolBar.PerformLayout();
			this.pnlEditPain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.filePaneWatcher)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.MenuStrip mainMenuBar;
		private System.Windows.Forms.SplitContainer split3;
		private ToolStripMenuItem tsmファイル;
		private ToolStripMenuItem tsm編集;
		private SplitContainer split1;
		private ToolStripMenuItem tsm表示;
		private ToolStripMenuItem tsi基準フォルダの選択;
		private ToolStripMenuItem tsi上書き保存;
		private ImageList imageList1;
		private StatusStrip mainStatusBar;
		private ToolStripMenuItem tsi名前を付けて保存;
		private ToolStrip mainToolBar;
		private ToolStripButton tbb保存;
		private ToolStripButton tbb切り取り;
		private ToolStripButton tbbコピー;
		private ToolStripButton tbb貼り付け;
		private ToolStripButton tbb元に戻す;
		private ToolStripButton tbbやり直し;
		private ToolStripButton tbb検索;
		private ToolStripButton tbb置換;
		private ToolStripMenuItem tsi元に戻す;
		private ToolStripMenuItem tsiやり直し;
		private ToolStripMenuItem tsi切り取り;
		private ToolStripMenuItem tsiコピー;
		private ToolStripMenuItem tsi貼り付け;
		private ToolStripMenuItem tsi検索;
		private ToolStripMenuItem tsi置換;
		private ToolStripMenuItem tsi全て選択;
		private ToolStripMenuItem tsiファイルペイン;
		private ToolStripMenuItem tsiHTMLペイン;
		private ToolStripMenuItem tsiCSSペイン;
		private ToolStripMenuItem tsmツール;
		private ToolStripMenuItem tsiショートカットキー;
		private Panel pnlEditPain;
		private ToolStripMenuItem tsm挿入;
		private TreeView trvFiles;
		private ToolStripMenuItem tsiHTML文書の作成;
		private Label lblHtmlFileName;
		private Label lblCssFileName;
		private ToolTip toolTip1;
		private ToolStripMenuItem tsi整形;
		private ToolStripMenuItem tsiHTML整形のオプション;
		private ToolStripMenuItem tsiリッチテキストとしてコピー;
		public ToolStripStatusLabel stlMain;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private ToolStripStatusLabel stlRow;
		private ToolStripStatusLabel stlCol;
		public ZenvatroRichTextBox txtHtml;
		private Timer tmrHTMLHighlight;
		private ToolStripMenuItem tsi終了;
		private ToolStripMenuItem tsm書式;
		private ToolStripMenuItem フォントFToolStripMenuItem;
		private ToolStripMenuItem tsiエンコード;
		private ToolStripMenuItem tsiUTF8;
		private ToolStripMenuItem tsiUTF16;
		private ToolStripMenuItem tsiShiftJIS;
		private ToolStripMenuItem tsiEUCJP;
		private ToolStripButton toolStripButton1;
		private ToolStripMenuItem tsiスタイルシートの作成;
		private ToolStripMenuItem tsiフォルダの作成;
		private ToolStripStatusLabel stlLength;
		private ContextMenuStrip editorMenu;
		private ToolStripMenuItem ctsi切り取り;
		private ToolStripMenuItem ctsiコピー;
		private ToolStripMenuItem ctsiRTF形式でコピー;
		private ToolStripMenuItem ctsi貼りつけ;
		private ContextMenuStrip FileMenu;
		private ToolStripMenuItem tsi開く;
		private ToolStripMenuItem tsiエンコードを指定して開く;
		private ToolStripMenuItem tsi名前の変更;
		private ToolStripMenuItem tsi削除;
		private ToolStripMenuItem tsiOpenUtf8;
		private ToolStripMenuItem tsiOpenUtf16;
		private ToolStripMenuItem tsiOpenShiftJis;
		private ToolStripMenuItem tsiOpenEucJp;
		private ToolStripSeparator tss10;
		private ToolStripMenuItem tsiOpenOther;
		private Panel panel1;
		private Panel panel2;
		private ToolStripMenuItem ヘルプHToolStripMenuItem;
		private ToolStripMenuItem tsiヘルプの表示;
		private ToolStripMenuItem tsiバージョン情報;
		private ListBox lstStructCheck;
		private ToolStripMenuItem tsi構文チェックモード;
		private ToolStrip fileToolBar;
		private ToolStripButton tbb基準フォルダ;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tbbHTML文書の作成;
		private ToolStripButton tbbスタイルシートの作成;
		private ToolStripButton tbbフォルダの作成;
		private System.IO.FileSystemWatcher filePaneWatcher;
		public ZenvatroRichTextBox txtCss;
	}
}
