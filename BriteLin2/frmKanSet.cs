/*
 * Edits settings held in an XmlDocument and, optionally, the column visibility of the data
 * currently shown. The caller sets KankyoSetXML, which loads each comma-separated node under
 * /mochiset into the controls, and may set LocalGridHyoji, which enables the right-hand list. On
 * OK, BtnOkOnClick writes the controls back into the same XmlDocument object and builds a new
 * column array; Cancel writes nothing. KankyoSetXML must be set before OK is pressed, since both
 * reading and writing go through xDoc.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace BriteLin
{
	/// <summary>
	/// frmKanSet : 環境設定（オプション）のダイアログです。
	/// </summary>
	public class frmKanSet : System.Windows.Forms.Form
	{
		private XmlDocument	xDoc = null; // 設定ファイル（BriteLinSet21.xml）の内容。
		/// <summary>
		/// Null means no shown data; after OK this refers to a new array, so the caller must read
		/// LocalGridHyoji again rather than keep the array it passed in.
		/// </summary>
		private bool[]		bGridHyoji = null; // 表示中のデータの座標一覧の列（7列）。

		#region デザイナ変数

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private CheckBox chkStartMenu;
		private GroupBox grpKeisan;
		private CheckBox chkCalcMae;
		private CheckBox chkCalcAto;
		private GroupBox grpChohyo;
		private CheckBox chkPage;
		private CheckBox chkHiduke;
		private CheckBox chkJikoku;
		private CheckBox chkGraph;
		private Label lblZahyokei;
		private NumericUpDown numUDZahyokei;
		private GroupBox grpZahyoji;
		private CheckedListBox clbZahyoji;
		private GroupBox grpLocal;
		private CheckedListBox clbLocal;
		private Button btnOK;
		private Button btnCancel;

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmKanSet()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// イベントを接続。
			btnOK.Click += new EventHandler(this.BtnOkOnClick);
		}

		#region Properties
		/// <summary>
		/// 設定ファイルのXmlDocument（ＯＫの時だけ書き換える）
		/// </summary>
		public XmlDocument KankyoSetXML
		{
			get { return xDoc; }
			set
			{
				xDoc = value;
				string[] buff = SetteiYomi("startup/startmenu");
				chkStartMenu.Checked = BoolYomi(buff[0]);
				buff = SetteiYomi("kankyoset/calcmess");
				chkCalcMae.Checked = BoolYomi(buff[0]);
				chkCalcAto.Checked = BoolYomi(buff[1]);
				buff = SetteiYomi("kankyoset/chodatetime");
				chkPage.Checked = BoolYomi(buff[0]);
				chkHiduke.Checked = BoolYomi(buff[1]);
				chkJikoku.Checked = BoolYomi(buff[2]);
				buff = SetteiYomi("kankyoset/graphview");
				chkGraph.Checked = BoolYomi(buff[0]);
				buff = SetteiYomi("kankyoset/defaultkei");
				// Values outside 1 to 19 are clamped, e.g. 0 becomes 1 and 25 becomes 19, because
				// NumericUpDown throws when Value is set outside its Minimum and Maximum.
				numUDZahyokei.Value = Math.Min(Math.Max(Convert.ToInt32(buff[0].Trim()), 1), 19);
				buff = SetteiYomi("kankyoset/zahyoji");
				// The node needs at least seven comma-separated values, one per list item in
				// order; fewer raise an index error.
				for (int i = 0; i <= 6; i++) clbZahyoji.SetItemChecked(i, BoolYomi(buff[i]));
			}
		}

		/// <summary>
		/// 表示中のデータの座標一覧の列（番号, 点名, X, Y, Z, 緯度, 経度）
		/// </summary>
		public bool[] LocalGridHyoji
		{
			get { return bGridHyoji; }
			set
			{
				bGridHyoji = value;
				if (bGridHyoji == null) return;
				// The array needs at least seven entries; passing null leaves the group disabled.
				for (int i = 0; i <= 6; i++) clbLocal.SetItemChecked(i, bGridHyoji[i]);
				grpLocal.Enabled = true;
			}
		}
		#endregion

		#region Method

		// 設定ファイルの値を「,」で分けて返す。
		private string[] SetteiYomi(string sPath)
		{
			// If the node is missing, SelectSingleNode returns null and this throws; e.g. calcmess
			// text "True,False" yields two strings.
			return xDoc.SelectSingleNode("/mochiset/" + sPath).InnerText.Split(',');
		}

		// 設定値の文字（True, On, Yes）を判定する。
		private bool BoolYomi(string sData)
		{
			string bzf = sData.Trim().ToLower();
			// Comparison is case-insensitive after trimming, so " Yes " is true; any other text,
			// including "1", is false.
			return ((bzf == "true") || (bzf == "on") || (bzf == "yes"));
		}

		// 設定ファイルに値を書き込む。
		private void SetteiKaki(string sPath, string sData)
		{
			xDoc.SelectSingleNode("/mochiset/" + sPath).InnerText = sData;
		}

		// ＯＫボタン：選んだ内容を設定ファイルと表示中のデータに戻す。
		private void BtnOkOnClick(object obj, EventArgs ea)
		{
			SetteiKaki("startup/startmenu", chkStartMenu.Checked.ToString());
			// Booleans are written as True/False, which BoolYomi reads back, in the same order the
			// setter reads them.
			SetteiKaki("kankyoset/calcmess", chkCalcMae.Checked.ToString() + "," + chkCalcAto.Checked.ToString());
			SetteiKaki("kankyoset/chodatetime", chkPage.Checked.ToString() + "," + chkHiduke.Checked.ToString() + "," + chkJikoku.Checked.ToString());
			SetteiKaki("kankyoset/graphview", chkGraph.Checked.ToString());
			SetteiKaki("kankyoset/defaultkei", Convert.ToInt32(numUDZahyokei.Value).ToString());
			string[] buff = new string[7];
			for (int i = 0; i <= 6; i++) buff[i] = clbZahyoji.GetItemChecked(i).ToString();
			SetteiKaki("kankyoset/zahyoji", String.Join(",", buff));
			if (bGridHyoji != null)
			{
				// Updated only when the caller supplied an array.
				bGridHyoji = new bool[7];
				for (int i = 0; i <= 6; i++) bGridHyoji[i] = clbLocal.GetItemChecked(i);
			}
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.chkStartMenu = new System.Windows.Forms.CheckBox();
			this.grpKeisan = new System.Windows.Forms.GroupBox();
			this.chkCalcMae = new System.Windows.Forms.CheckBox();
			this.chkCalcAto = new System.Windows.Forms.CheckBox();
			this.grpChohyo = new System.Windows.Forms.GroupBox();
			this.chkPage = new System.Windows.Forms.CheckBox();
			this.chkHiduke = new System.Windows.Forms.CheckBox();
			this.chkJikoku = new System.Windows.Forms.CheckBox();
			this.chkGraph = new System.Windows.Forms.CheckBox();
			this.lblZahyokei = new System.Windows.Forms.Label();
			this.numUDZahyokei = new System.Windows.Forms.NumericUpDown();
			this.grpZahyoji = new System.Windows.Forms.GroupBox();
			this.clbZahyoji = new System.Windows.Forms.CheckedListBox();
			this.grpLocal = new System.Windows.Forms.GroupBox();
			this.clbLocal = new System.Windows.Forms.CheckedListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.grpKeisan.SuspendLayout();
			this.grpChohyo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDZahyokei)).BeginInit();
			this.grpZahyoji.SuspendLayout();
			this.grpLocal.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkStartMenu
			// 
			this.chkStartMenu.AutoSize = true;
			this.chkStartMenu.Location = new System.Drawing.Point(16, 12);
			this.chkStartMenu.Name = "chkStartMenu";
			this.chkStartMenu.Size = new System.Drawing.Size(250, 16);
			this.chkStartMenu.TabIndex = 0;
			this.chkStartMenu.Text = "起動時にファイルを開くダイアログを表示する";
			// 
			// grpKeisan
			// 
			this.grpKeisan.Controls.Add(this.chkCalcAto);
			this.grpKeisan.Controls.Add(this.chkCalcMae);
			this.grpKeisan.Location = new System.Drawing.Point(12, 36);
			this.grpKeisan.Name = "grpKeisan";
			this.grpKeisan.Size = new System.Drawing.Size(396, 48);
			this.grpKeisan.TabIndex = 1;
			this.grpKeisan.TabStop = false;
			this.grpKeisan.Text = "計算時のメッセージ";
			// 
			// chkCalcMae
			// 
			this.chkCalcMae.AutoSize = true;
			this.chkCalcMae.Location = new System.Drawing.Point(12, 20);
			this.chkCalcMae.Name = "chkCalcMae";
			this.chkCalcMae.Size = new System.Drawing.Size(150, 16);
			this.chkCalcMae.TabIndex = 0;
			this.chkCalcMae.Text = "計算前に表示する";
			// 
			// chkCalcAto
			// 
			this.chkCalcAto.AutoSize = true;
			this.chkCalcAto.Location = new System.Drawing.Point(200, 20);
			this.chkCalcAto.Name = "chkCalcAto";
			this.chkCalcAto.Size = new System.Drawing.Size(150, 16);
			this.chkCalcAto.TabIndex = 1;
			this.chkCalcAto.Text = "計算後に表示する";
			// 
			// grpChohyo
			// 
			this.grpChohyo.Controls.Add(this.chkGraph);
			this.grpChohyo.Controls.Add(this.chkJikoku);
			this.grpChohyo.Controls.Add(this.chkHiduke);
			this.grpChohyo.Controls.Add(this.chkPage);
			this.grpChohyo.Location = new System.Drawing.Point(12, 90);
			this.grpChohyo.Name = "grpChohyo";
			this.grpChohyo.Size = new System.Drawing.Size(396, 70);
			this.grpChohyo.TabIndex = 2;
			this.grpChohyo.TabStop = false;
			this.grpChohyo.Text = "帳票に入れるもの";
			// 
			// chkPage
			// 
			this.chkPage.AutoSize = true;
			this.chkPage.Location = new System.Drawing.Point(12, 20);
			this.chkPage.Name = "chkPage";
			this.chkPage.Size = new System.Drawing.Size(80, 16);
			this.chkPage.TabIndex = 0;
			this.chkPage.Text = "ページ";
			// 
			// chkHiduke
			// 
			this.chkHiduke.AutoSize = true;
			this.chkHiduke.Location = new System.Drawing.Point(110, 20);
			this.chkHiduke.Name = "chkHiduke";
			this.chkHiduke.Size = new System.Drawing.Size(80, 16);
			this.chkHiduke.TabIndex = 1;
			this.chkHiduke.Text = "日付";
			// 
			// chkJikoku
			// 
			this.chkJikoku.AutoSize = true;
			this.chkJikoku.Location = new System.Drawing.Point(200, 20);
			this.chkJikoku.Name = "chkJikoku";
			this.chkJikoku.Size = new System.Drawing.Size(80, 16);
			this.chkJikoku.TabIndex = 2;
			this.chkJikoku.Text = "時刻";
			// 
			// chkGraph
			// 
			this.chkGraph.AutoSize = true;
			this.chkGraph.Location = new System.Drawing.Point(12, 44);
			this.chkGraph.Name = "chkGraph";
			this.chkGraph.Size = new System.Drawing.Size(150, 16);
			this.chkGraph.TabIndex = 3;
			this.chkGraph.Text = "計算結果の簡易図";
			// 
			// lblZahyokei
			// 
			this.lblZahyokei.AutoSize = true;
			this.lblZahyokei.Location = new System.Drawing.Point(16, 172);
			this.lblZahyokei.Name = "lblZahyokei";
			this.lblZahyokei.Size = new System.Drawing.Size(100, 12);
			this.lblZahyokei.TabIndex = 3;
			this.lblZahyokei.Text = "既定の座標系（1～19）";
			// 
			// numUDZahyokei
			// 
			this.numUDZahyokei.Location = new System.Drawing.Point(176, 168);
			this.numUDZahyokei.Maximum = new decimal(new int[4] {19, 0, 0, 0});
			this.numUDZahyokei.Minimum = new decimal(new int[4] {1, 0, 0, 0});
			this.numUDZahyokei.Name = "numUDZahyokei";
			this.numUDZahyokei.Size = new System.Drawing.Size(50, 19);
			this.numUDZahyokei.TabIndex = 4;
			this.numUDZahyokei.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numUDZahyokei.Value = new decimal(new int[4] {9, 0, 0, 0});
			// 
			// grpZahyoji
			// 
			this.grpZahyoji.Controls.Add(this.clbZahyoji);
			this.grpZahyoji.Location = new System.Drawing.Point(12, 196);
			this.grpZahyoji.Name = "grpZahyoji";
			this.grpZahyoji.Size = new System.Drawing.Size(192, 150);
			this.grpZahyoji.TabIndex = 5;
			this.grpZahyoji.TabStop = false;
			this.grpZahyoji.Text = "新しいデータの座標一覧の列";
			// 
			// clbZahyoji
			// 
			this.clbZahyoji.CheckOnClick = true;
			this.clbZahyoji.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbZahyoji.Items.AddRange(new object[] {"番号", "点名", "X", "Y", "Z", "緯度", "経度"});
			this.clbZahyoji.Name = "clbZahyoji";
			this.clbZahyoji.TabIndex = 0;
			// 
			// grpLocal
			// 
			this.grpLocal.Controls.Add(this.clbLocal);
			this.grpLocal.Enabled = false;
			this.grpLocal.Location = new System.Drawing.Point(216, 196);
			this.grpLocal.Name = "grpLocal";
			this.grpLocal.Size = new System.Drawing.Size(192, 150);
			this.grpLocal.TabIndex = 6;
			this.grpLocal.TabStop = false;
			this.grpLocal.Text = "表示中のデータの座標一覧の列";
			// 
			// clbLocal
			// 
			this.clbLocal.CheckOnClick = true;
			this.clbLocal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clbLocal.Items.AddRange(new object[] {"番号", "点名", "X", "Y", "Z", "緯度", "経度"});
			this.clbLocal.Name = "clbLocal";
			this.clbLocal.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(252, 358);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "ＯＫ";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(333, 358);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "キャンセル";
			// 
			// frmKanSet
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(420, 395);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpLocal);
			this.Controls.Add(this.grpZahyoji);
			this.Controls.Add(this.numUDZahyokei);
			this.Controls.Add(this.lblZahyokei);
			this.Controls.Add(this.grpChohyo);
			this.Controls.Add(this.grpKeisan);
			this.Controls.Add(this.chkStartMenu);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmKanSet";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "オプション";
			this.grpKeisan.ResumeLayout(false);
			this.grpKeisan.PerformLayout();
			this.grpChohyo.ResumeLayout(false);
			this.grpChohyo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDZahyokei)).EndInit();
			this.grpZahyoji.ResumeLayout(false);
			this.grpLocal.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region リソースの破棄

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

	}
}
