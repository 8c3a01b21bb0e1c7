/*
 * Computes, for a line through two picked points and a third given point, the foot of the
 * perpendicular from that point to the line and the mirror image of the point across the line,
 * then shows both on a graph panel, in text frames and as a new row of a results grid. The host
 * sets InputType, then ZahyoX and ZahyoY, then ZahyoName for each pick; ZahyoName stores the name,
 * advances the input slot and, through ChkEnaValueSet, runs Calcuration as soon as all three names
 * are filled. Calcuration feeds CalcResultToPanelXml and CalcResultToGrid, and the grid rows are
 * the shared state later read back by ResultPrintDocumentGet, CsvUseDocumentMake and
 * SfcUseDocumentMake, which build print, CSV and coordinate-output XML through clsXmlDocMake. The
 * control must sit on a frmCalcData form, because it casts ParentForm to that type to fetch the
 * background graph and to register named points.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml;

namespace BriteLin
{
	/// <summary>
	/// 垂線の交点と対称点を計算するユーザコントロール
	/// </summary>
	public class ucSuiTai : System.Windows.Forms.UserControl
	{
		// 画面デザイン
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dGridView;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtP3;
		private System.Windows.Forms.TextBox txtP2;
		private System.Windows.Forms.TextBox txtP1;
		private System.Windows.Forms.CheckBox chkPnt;
		private System.Windows.Forms.CheckBox chkLine;
		private System.Windows.Forms.Button btnClsP;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btnSuiAdd;
		private System.Windows.Forms.Button btnToroTai;
		private System.Windows.Forms.Button btnGCls;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components = null;

		// 以下ユーザフィールド
		// 座標表示専用プロパティ
		uccZahyoPanel uccPanel = new uccZahyoPanel();
		// 各入力座標要素(入力完了時接頭語クリア)
		int iInpType = 0;
		/// <summary>
		/// These three receive values only when InputType is outside the point slots, so they never
		/// take part in the perpendicular calculation.
		/// </summary>
		string sPointName = "";
		double dPointX = 0.0;
		double dPointY = 0.0;
		// 指示点と交点対称点の座標
		double[] dPointAX = new double[4];
		/// <summary>
		/// Slots 0 and 1 hold the two points that define the line and slot 2 the given point;
		/// Calcuration reads only these three, and slot 3 is written only when InputType is 3.
		/// </summary>
		double[] dPointAY = new double[4];
		// 座標フレームの設定、点１，点２，点３，交点、対称点（左上更新用に長くした）
		uccTextZahyo uccKXZahyo = new uccTextZahyo();
		/// <summary>
		/// The uccK frames are placed in groupBox3 and the uccT frames in groupBox4; after a
		/// calculation KX, KY and KL show the foot and its distance to point 3, TX and TY the
		/// mirror point, and the name frames KN and TN are the editable inputs read by the register
		/// buttons.
		/// </summary>
		uccTextZahyo uccKYZahyo = new uccTextZahyo();
		uccTextZahyo uccKNZahyo = new uccTextZahyo();
		uccTextZahyo uccKLZahyo = new uccTextZahyo();
		uccTextZahyo uccTXZahyo = new uccTextZahyo();
		uccTextZahyo uccTYZahyo = new uccTextZahyo();
		uccTextZahyo uccTNZahyo = new uccTextZahyo();
		// 計算できるかどうか
		bool bCalc = false;
		// 残ページファイル用Xmlドキュメント＿計算結果グラフ用
		XmlDocument pxDoc = new System.Xml.XmlDocument();
		// 残ページファイル用Xmlドキュメント＿入力点と計算結果表示
		XmlDocument ppDoc = new System.Xml.XmlDocument();
		// 座標算出結果ドキュメント
		XmlDocument pxSfc = new System.Xml.XmlDocument();
		// PrinDocMakeで使用する座標算出結果Xmlドキュメント
		XmlDocument pxPrn = new System.Xml.XmlDocument();
		// 印刷する環境設定項目用及び使用箇所を限定する項目
		bool[] bSetKan = { true, true, true, true, true, true };
		// PrinDocMakeで、使用するファイル名
		string sDocumentName = "";

		/// <summary>
		/// StartUp must run after InitializeComponent, because it configures the grid, group boxes
		/// and checkboxes that the designer code creates.
		/// </summary>
		public ucSuiTai()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			// InitializeComponent() 呼び出しの後で初期化を追加します。
			StartUp();
		}

		//-------------------------
		// 入力専用プロパティで作る
		//-------------------------

		/// <summary>
		/// 座標のインプット用プロバティ
		/// </summary>
		public int InputType
		{
			// Selects which slot (0, 1 or 2 for points 1, 2 and 3) the next ZahyoX, ZahyoY and
			// ZahyoName write; ZahyoName also advances it, so reading it tells the host which
			// point is expected next.
			get { return iInpType; }
			set { iInpType = value; }
		}

		/// <summary>
		/// 座標のＸ値インプット用プロパティ
		/// </summary>
		public double ZahyoX
		{
			// Must be set while InputType still names the slot, that is before ZahyoName, because
			// ZahyoName moves InputType on; e.g. with InputType 0, setting 12.5 stores dPointAX[0]
			// = 12.5, and ZahyoName then moves to slot 1.
			set
			{
				switch (iInpType)
				{
					case 0:
					case 1:
					case 2:
					case 3:
						dPointAX[iInpType] = value;
						break;
					default:
						dPointX = value;
						break;
				}
			}
		}

		/// <summary>
		/// 座標のＹ値インプット用プロパティ
		/// </summary>
		public double ZahyoY
		{
			// Follows the same slot rule as ZahyoX, writing into dPointAY for slots 0 to 3 and
			// into dPointY otherwise.
			set
			{
				switch (iInpType)
				{
					case 0:
					case 1:
					case 2:
					case 3:
						dPointAY[iInpType] = value;
						break;
					default:
						dPointY = value;
						break;
				}
			}
		}

		/// <summary>
		/// 入力点選択時に設定することによって、入力保存も兼ねている
		/// </summary>
		public string ZahyoName
		{
			// Writes the name into the text box of the current slot and moves the slot on,
			// normally 0 → 1 → 2 → 0; filling slot 0 clears point 2 so a new line has to be
			// completed, and it also clears point 3 unless the point is fixed.
			set
			{
				switch (iInpType)
				{
					case 0:
						txtP1.Text = value;
						txtP2.Text = "";
						if (!chkPnt.Checked) txtP3.Text = "";
						iInpType++;
						break;
					case 1:
						txtP2.Text = value;
						// With the point fixed, slot 1 returns to 0, so the next pair of picks
						// replaces the line while point 3 is kept; because point 3 is already
						// filled, naming point 2 completes all three names and triggers a
						// calculation.
						if (chkPnt.Checked) iInpType--; else iInpType++;
						break;
					case 2:
						txtP3.Text = value;
						// With the line fixed the slot stays at 2, so each further pick replaces
						// only point 3 and is recalculated against the same line.
						if (!chkLine.Checked) iInpType = 0;
						break;
					default:
						// Slot 3 and any other value only store the name and do not advance the
						// slot.
						sPointName = value;
						break;
				}
				// Runs after every name change so that checkbox availability and bCalc follow the
				// text boxes; this call is what starts Calcuration.
				ChkEnaValueSet();
			}
		}

		//---------------------------------
		// 印刷機能の中にはここだけにした。
		// 他にはあまりもったいないかな。
		//---------------------------------

		/// <summary>
		/// 印刷機能に使用するファイル名を返す
		/// </summary>
		public string InsatsuUseDocumentName
		{
			// Holds the timestamp label set by the last ResultPrintDocumentGet call that found
			// grid rows, and is empty before that.
			get { return sDocumentName; }
		}

		/// <summary>
		/// アウトプットできる座標が算出できるかどうか
		/// </summary>
		public bool KeisanShimashitayo
		{
			// True only when ChkEnaValueSet saw three names and the following Calcuration
			// succeeded; both clear buttons reset it to false.
			get { return bCalc; }
		}

		/// <summary>
		/// 印刷機能に使用するドキュメントを返す
		/// </summary>
		public XmlDocument InsatsuUseXmlDocument
		{
			// Returns the chohyo XML built by the last ResultPrintDocumentGet call with grid rows;
			// before that it is the empty XmlDocument created with the field.
			get { return pxPrn; }
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; child controls, including the graph
			// panel parented in panel2, are released by base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード 

		/// <summary>
		/// Designer layout: panel1 is docked at the top and holds the grid and the input panel3,
		/// and panel2 fills the rest and later hosts the graph panel; the grid columns and the
		/// coordinate frames are added in StartUp.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panel1 = new System.Windows.Forms.Panel();
			this.dGridView = new System.Windows.Forms.DataGridView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnGCls = new System.Windows.Forms.Button();
			this.btnToroTai = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.btnSuiAdd = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnClsP = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkPnt = new System.Windows.Forms.CheckBox();
			this.txtP3 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.chkLine = new System.Windows.Forms.CheckBox();
			this.txtP2 = new System.Windows.Forms.TextBox();
			this.txtP1 = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).BeginInit();
			this.panel3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.dGridView);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(474, 210);
			this.panel1.TabIndex = 0;
			// 
			// dGridView
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.DarkSeaGreen;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGridView.Location = new System.Drawing.Point(258, 0);
			this.dGridView.Name = "dGridView";
			this.dGridView.RowTemplate.Height = 21;
			this.dGridView.Size = new System.Drawing.Size(212, 206);
			this.dGridView.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnGCls);
			this.panel3.Controls.Add(this.btnToroTai);
			this.panel3.Controls.Add(this.groupBox4);
			this.panel3.Controls.Add(this.btnSuiAdd);
			this.panel3.Controls.Add(this.groupBox3);
			this.panel3.Controls.Add(this.btnClsP);
			this.panel3.Controls.Add(this.groupBox2);
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(3);
			this.panel3.Size = new System.Drawing.Size(258, 206);
			this.panel3.TabIndex = 0;
			// 
			// btnGCls
			// 
			this.btnGCls.BackColor = System.Drawing.Color.Yellow;
			this.btnGCls.Location = new System.Drawing.Point(198, 10);
			this.btnGCls.Name = "btnGCls";
			this.btnGCls.Size = new System.Drawing.Size(55, 24);
			this.btnGCls.TabIndex = 8;
			this.btnGCls.Text = "Grid C";
			this.btnGCls.UseVisualStyleBackColor = false;
			// 
			// btnToroTai
			// 
			this.btnToroTai.BackColor = System.Drawing.Color.MistyRose;
			this.btnToroTai.Location = new System.Drawing.Point(192, 179);
			this.btnToroTai.Name = "btnToroTai";
			this.btnToroTai.Size = new System.Drawing.Size(62, 25);
			this.btnToroTai.TabIndex = 7;
			this.btnToroTai.Text = "対称登録";
			this.btnToroTai.UseVisualStyleBackColor = false;
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(132, 91);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(120, 86);
			this.groupBox4.TabIndex = 6;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "対称点";
			// 
			// btnSuiAdd
			// 
			this.btnSuiAdd.BackColor = System.Drawing.Color.Thistle;
			this.btnSuiAdd.Location = new System.Drawing.Point(129, 179);
			this.btnSuiAdd.Name = "btnSuiAdd";
			this.btnSuiAdd.Size = new System.Drawing.Size(62, 25);
			this.btnSuiAdd.TabIndex = 5;
			this.btnSuiAdd.Text = "交点登録";
			this.btnSuiAdd.UseVisualStyleBackColor = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(7, 91);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(120, 110);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "垂線";
			// 
			// btnClsP
			// 
			this.btnClsP.BackColor = System.Drawing.Color.Gold;
			this.btnClsP.Location = new System.Drawing.Point(141, 10);
			this.btnClsP.Name = "btnClsP";
			this.btnClsP.Size = new System.Drawing.Size(55, 24);
			this.btnClsP.TabIndex = 3;
			this.btnClsP.Text = "クリア";
			this.btnClsP.UseVisualStyleBackColor = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkPnt);
			this.groupBox2.Controls.Add(this.txtP3);
			this.groupBox2.Location = new System.Drawing.Point(132, 29);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(120, 59);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			// 
			// chkPnt
			// 
			this.chkPnt.AutoSize = true;
			this.chkPnt.Location = new System.Drawing.Point(8, 10);
			this.chkPnt.Name = "chkPnt";
			this.chkPnt.Size = new System.Drawing.Size(84, 16);
			this.chkPnt.TabIndex = 4;
			this.chkPnt.Text = "ポイント固定";
			this.chkPnt.UseVisualStyleBackColor = true;
			// 
			// txtP3
			// 
			this.txtP3.Location = new System.Drawing.Point(30, 32);
			this.txtP3.Name = "txtP3";
			this.txtP3.Size = new System.Drawing.Size(70, 19);
			this.txtP3.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.chkLine);
			this.groupBox1.Controls.Add(this.txtP2);
			this.groupBox1.Controls.Add(this.txtP1);
			this.groupBox1.Location = new System.Drawing.Point(7, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(120, 85);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 12);
			this.label2.TabIndex = 6;
			this.label2.Text = "点２";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "点１";
			// 
			// chkLine
			// 
			this.chkLine.AutoSize = true;
			this.chkLine.Location = new System.Drawing.Point(8, 13);
			this.chkLine.Name = "chkLine";
			this.chkLine.Size = new System.Drawing.Size(82, 16);
			this.chkLine.TabIndex = 4;
			this.chkLine.Text = "直線の固定";
			this.chkLine.UseVisualStyleBackColor = true;
			// 
			// txtP2
			// 
			this.txtP2.Location = new System.Drawing.Point(48, 60);
			this.txtP2.Name = "txtP2";
			this.txtP2.Size = new System.Drawing.Size(64, 19);
			this.txtP2.TabIndex = 3;
			// 
			// txtP1
			// 
			this.txtP1.Location = new System.Drawing.Point(48, 35);
			this.txtP1.Name = "txtP1";
			this.txtP1.Size = new System.Drawing.Size(64, 19);
			this.txtP1.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 213);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(474, 144);
			this.panel2.TabIndex = 1;
			// 
			// ucSuiTai
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "ucSuiTai";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(480, 360);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).EndInit();
			this.panel3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// 使用するオブジェクトの初期設定
		/// </summary>
		private void StartUp()
		{
			// 背景色設定
			panel1.BackColor = Color.Cornsilk;
			// Builds what the designer does not: the graph panel inside panel2, the fifteen grid
			// columns, the seven coordinate frames and the event wiring, then sets the starting
			// checkbox state.
			this.BackColor = Color.DarkGoldenrod;

			// 座標図面初期設定
			uccPanel.Parent = panel2;
			uccPanel.Dock = DockStyle.Fill;
			uccPanel.UcBackColor = Color.SandyBrown;
			uccPanel.PnlBackColor = Color.SlateBlue;
			// The graph panel starts disabled and is enabled by Calcuration only after a
			// successful result has been placed on it.
			uccPanel.Enabled = false;

			// データグリッドビューの表示調整
			// 左上角はRowHeaderStyleで
			dGridView.BackgroundColor = Color.LightSkyBlue;
			dGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGridView.DefaultCellStyle.BackColor = Color.BlanchedAlmond;
			dGridView.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
			dGridView.GridColor = Color.Navy;
			dGridView.AllowUserToAddRows = false;
			dGridView.RowHeadersWidth = 30;

			// Column order is relied on by index elsewhere: 0–4 are the names P1 to P5, 5–8 are
			// X4, Y4, X5, Y5, and 9–14 are the hidden X1 to Y3, so dGridView[j + 5, row] gives X4
			// at j = 0 and Y3 at j = 9; inserting or reordering columns breaks printing, CSV and
			// coordinate output.
			DataGridViewTextBoxColumn dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "点１";
			dTxtCols.Width = 50;
			dTxtCols.Name = "P1";
			dTxtCols.ReadOnly = true;
			dTxtCols.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "点２";
			dTxtCols.Width = 50;
			dTxtCols.Name = "P2";
			dTxtCols.ReadOnly = true;
			dTxtCols.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "点３";
			dTxtCols.Width = 50;
			dTxtCols.Name = "P3";
			dTxtCols.ReadOnly = true;
			dTxtCols.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "交点";
			dTxtCols.Width = 55;
			dTxtCols.Name = "P4";// 交差点名称だけはここに入れておいて印刷などに使用するのもあり
			// Only the foot and mirror name columns are editable, the register buttons also
			// overwrite them, and later readers check only these two cells for null.
			dTxtCols.ReadOnly = false;
			dTxtCols.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "対称";
			dTxtCols.Width = 55;
			dTxtCols.Name = "P5";// 対称点値
			dTxtCols.ReadOnly = false;
			dTxtCols.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "交X";
			dTxtCols.Width = 60;
			dTxtCols.Name = "X4";
			dTxtCols.ReadOnly = true;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "交Y";
			dTxtCols.Width = 60;
			dTxtCols.Name = "Y4";
			dTxtCols.ReadOnly = true;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "対X";
			dTxtCols.Width = 60;
			dTxtCols.Name = "X5";
			dTxtCols.ReadOnly = true;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "対Y";
			dTxtCols.Width = 60;
			dTxtCols.ReadOnly = true;
			dTxtCols.Name = "Y5";
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "X1";
			dTxtCols.Width = 60;
			dTxtCols.Name = "X1";
			// The hidden columns keep the three input points of each row as text, so printing, CSV
			// and coordinate output can rebuild every row even though the arrays hold only the
			// latest calculation.
			dTxtCols.Visible = false;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "Y1";
			dTxtCols.Width = 60;
			dTxtCols.Name = "Y1";
			dTxtCols.Visible = false;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "X2";
			dTxtCols.Width = 60;
			dTxtCols.Name = "X2";
			dTxtCols.Visible = false;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "Y2";
			dTxtCols.Width = 60;
			dTxtCols.Name = "Y2";
			dTxtCols.Visible = false;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "X3";
			dTxtCols.Width = 60;
			dTxtCols.Name = "X3";
			dTxtCols.Visible = false;
			dGridView.Columns.Add(dTxtCols);
			dTxtCols = new DataGridViewTextBoxColumn();
			dTxtCols.HeaderText = "Y3";
			dTxtCols.Width = 60;
			dTxtCols.Name = "Y3";
			dTxtCols.Visible = false;
			dGridView.Columns.Add(dTxtCols);

			// The name frames are the only editable ones (last argument false); the distance and
			// coordinate frames are read-only displays.
			Color cBack = Color.BurlyWood;
			Color cCBack = Color.BlanchedAlmond;
			UCGrpSet(ref uccKNZahyo, ref groupBox3, 15, 10, 105, 22, 35, cBack, cCBack, "点名", HorizontalAlignment.Center, 3, 2, false);
			UCGrpSet(ref uccKLZahyo, ref groupBox3, 38, 10, 105, 22, 35, cBack, cCBack, "距離", HorizontalAlignment.Center, 3, 2, true);
			UCGrpSet(ref uccKXZahyo, ref groupBox3, 61, 10, 105, 22, 25, cBack, cCBack, "X", HorizontalAlignment.Right, 3, 0, true);
			UCGrpSet(ref uccKYZahyo, ref groupBox3, 84, 10, 105, 22, 25, cBack, cCBack, "Y", HorizontalAlignment.Right, 3, 0, true);
			UCGrpSet(ref uccTNZahyo, ref groupBox4, 15, 10, 105, 22, 35, cBack, cCBack, "点名", HorizontalAlignment.Center, 3, 2, false);
			UCGrpSet(ref uccTXZahyo, ref groupBox4, 38, 10, 105, 22, 25, cBack, cCBack, "X", HorizontalAlignment.Right, 3, 0, true);
			UCGrpSet(ref uccTYZahyo, ref groupBox4, 61, 10, 105, 22, 25, cBack, cCBack, "Y", HorizontalAlignment.Right, 3, 0, true);

			// ボタンイベントハンドラ登録
			btnClsP.Click += new EventHandler(BtnClearAllOnClicked);
			btnGCls.Click += new EventHandler(BtnGClsOnClicked);
			btnSuiAdd.Click += new EventHandler(BtnAddSuiOnClicked);
			btnToroTai.Click += new EventHandler(BtnAddTaiOnClicked);
			chkLine.Click += new EventHandler(ChkLineOnChecked);
			chkPnt.Click += new EventHandler(ChkPntOnChecked);
			// 無効にしておくボタンおよびChkBox
			chkLine.Enabled = false;
			chkPnt.Enabled = false;
			// All three text boxes are empty at startup, so this call disables both checkboxes and
			// leaves bCalc false, and no calculation runs yet.
			ChkEnaValueSet();	// ボタン初期化
			iInpType = 0;
		}

		/// <summary>
		/// コントロール初期化に使用ループごく少コード記述
		/// </summary>
		private void UCGrpSet(ref uccTextZahyo ucTZ, ref GroupBox gBox, int iTop, int iLeft, int iWidth, int iHeight, int iCWidth, Color cBack, Color cCBack,
							  string sCaps, HorizontalAlignment hAlign, int iKet, int iType, bool bRead)
		{
			// Applies position, size, colours, caption and display options to one frame and
			// parents it in the group box; the ref parameters are only read, so the instance held
			// in the field is the one configured.
			ucTZ.Parent = gBox;
			ucTZ.Top = iTop;
			ucTZ.Left = iLeft;
			ucTZ.Height = iHeight;
			ucTZ.Width = iWidth;
			ucTZ.CaptionWidth = iCWidth;
			ucTZ.BackColor = cBack;
			ucTZ.CaptionBackColor = cCBack;
			ucTZ.ZahyoCaption = sCaps;
			ucTZ.HyojiAlign = hAlign;
			ucTZ.Ketasu = iKet;
			ucTZ.HyojiType = iType;
			ucTZ.TextReadOnly = bRead;
		}

		/// <summary>
		/// 入力値の有無により、ボタンの実行条件設定
		/// </summary>
		private void ChkEnaValueSet()
		{
			// The line checkbox is usable only when both line points are named, and the point
			// checkbox only when point 3 is named; when a condition fails the box is also
			// unchecked, which ends that fixed mode.
			if (txtP1.Text != "" && txtP2.Text != "") chkLine.Enabled = true;
			else { chkLine.Checked = false; chkLine.Enabled = false; }
			if (txtP3.Text != "") chkPnt.Enabled = true;
			else { chkPnt.Checked = false; chkPnt.Enabled = false; }
			// bCalc is set here before Calcuration, which resets it and sets it true again only on
			// success.
			if (txtP1.Text != "" && txtP2.Text != "" && txtP3.Text != "") bCalc = true;
			else bCalc = false;
			// 数字が３つ揃ったら、自動で計算
			if (bCalc) Calcuration();
		}

		/// <summary>
		///  交点、対称点計算
		/// </summary>
		private void Calcuration()
		{
			// P1 and P2 (slots 0 and 1) form the line and P3 (slot 2) is the given point; the
			// results are dX4 and dY4 for the foot, dX3 and dY3 for the mirror point, and dLL for
			// the distance from P3 to the foot. Vertical and horizontal lines are handled
			// separately, so neither the slope nor its negative reciprocal is ever divided by
			// zero.
			double UA, UB, UBA, UBB, UAX, UBY, UPX, UPY;
			string str1;

			UA = 0.0;
			UB = 0.0;
			UBA = 0.0;
			UBB = 0.0;
			UAX = dPointAX[0];
			UBY = dPointAY[0];
			UPX = dPointAX[1];
			UPY = dPointAY[1];

			// 指示点、交点、対称点座標余白確保
			double dX3, dY3, dX4, dY4, dLL;
			dX3 = dY3 = dX4 = dY4 = dLL = 0.0;
			str1 = "";
			// Starting false means any path that does not reach a result leaves the displays,
			// graph and grid untouched.
			bCalc = false;
			// 直線が垂直の時
			if (UAX == UPX)
			{
				// When P1 and P2 coincide there is no line; bCalc stays false and the method
				// returns before anything shown is changed.
				if (UBY == UPY)	// 点1，点2が重複する時
				{
					str1 = "計測不能";
				}
				else
				{
					// For the vertical line x = UAX, the foot keeps P3's Y and the mirror X is
					// 2·UAX − P3.X; e.g. the line through (5,0) and (5,10) with P3 (8,3) gives
					// foot (5,3), mirror (2,3) and distance 3.
					dX4 = UAX;
					dY4 = dPointAY[2];
					dX3 = UAX + (UAX - dPointAX[2]);
					dY3 = dPointAY[2];
					dLL = Math.Abs(UAX - dPointAX[2]);
					bCalc = true;
				}
			}
			else
			{
				// 直線が水平の時
				if (UBY == UPY)
				{
					// For the horizontal line y = UBY, the foot keeps P3's X; e.g. the line
					// through (0,4) and (10,4) with P3 (3,1) gives foot (3,4), mirror (3,7) and
					// distance 3.
					dX4 = dPointAX[2];
					dY4 = UBY;
					dX3 = dPointAX[2];
					dY3 = UBY + (UBY - dPointAY[2]);
					dLL = Math.Abs(UBY - dPointAY[2]);
					bCalc = true;
				}
				else
				{
					// 一般式を求める
					UA = (UBY - UPY) / (UAX - UPX);
					// UA is the slope of the line and UB the slope of the perpendicular; UBA and
					// UBB are their intercepts through P1 and through P3.
					UB = -1 / UA;
					UBA = UBY - UA * UAX;
					UBB = dPointAY[2] - UB * dPointAX[2];

					// Setting the two line equations equal gives the foot; e.g. P1 (0,0), P2
					// (2,2), P3 (2,0) give UA 1, UB −1, UBA 0 and UBB 2, so X = (2 − 0)/(1 + 1) =
					// 1 and Y = 1, the mirror point is (0,1) and the distance is √2 ≈ 1.414.
					dX4 = ((UBB - UBA) / (UA - UB));	// 交点Ｘ
					dY4 = UA * dX4 + UBA; // 交点Ｙ

					// 対称点
					dX3 = dX4 + (dX4 - dPointAX[2]);	// 対称点Ｘ
					// The mirror point is the foot pushed the same offset again, which reflects P3
					// through the foot.
					dY3 = dY4 + (dY4 - dPointAY[2]);	// 対称点Ｙ

					// 交点と指示点までの距離
					dLL = Math.Sqrt(Math.Pow(dX4 - dPointAX[2], 2) + Math.Pow(dY4 - dPointAY[2], 2));

					bCalc = true;
				}
			}
			// 失敗したらなにもしない
			if (!bCalc) return;

			// 座標設定、新しい所に着いたら、計算で切り替え
			uccKNZahyo.KakudoString = str1;
			// Every frame is cleared before the graph is reloaded, and the name frames end up
			// empty, so a name has to be typed in before registering.
			uccKXZahyo.KakudoString = "";
			uccKYZahyo.KakudoString = "";
			uccKLZahyo.KakudoString = "";
			uccTNZahyo.KakudoString = str1;
			uccTXZahyo.KakudoString = "";
			uccTYZahyo.KakudoString = "";
			// Xドキュメントを得る
			pXmlDocGet();
			// The parent form's current XML is drawn first and the numeric frames are filled after
			// it; CalcResultToPanelXml then replaces the panel's XML with the drawing of this
			// calculation.
			uccPanel.GraphXml = ppDoc;
			uccPanel.Refresh();
			uccPanel.Enabled = false;
			// 交点
			uccKXZahyo.ZahyoValue = dX4;
			uccKYZahyo.ZahyoValue = dY4;
			uccKLZahyo.ZahyoValue = dLL;
			uccKNZahyo.KakudoString = "";
			// 対称点
			uccTXZahyo.ZahyoValue = dX3;
			uccTYZahyo.ZahyoValue = dY3;
			uccTNZahyo.KakudoString = "";
			uccPanel.Enabled = true;
			// ppDoc carried the parent's document only for the draw above, and it is dropped
			// before CalcResultToPanelXml builds a new one.
			ppDoc = null;

			// 計算結果のXMLをここで作成
			CalcResultToPanelXml(dX3, dY3, dX4, dY4, dLL, str1);

			// 計算結果Gridの更新
			CalcResultToGrid();
		}

		/// <summary>
		/// 計算結果をXMLドキュメントへ
		/// </summary>
		private void CalcResultToPanelXml(double dX4, double dY4, double dX5, double dY5, double dLL, string sMes)
		{
			// The parameter names are shifted against the caller: dX4 and dY4 receive the mirror
			// point and dX5 and dY5 the foot, so the red lines run from P1 and from P3 to the
			// foot, the yellow line is the input line, and the green line joins the mirror point
			// to the foot. Each item is opened with MakeItems(name), given attributes and inner
			// text, and closed with MakeItems().
			ppDoc = new XmlDocument();
			clsXmlDocMake cXml = new clsXmlDocMake();

			// XMLの宣言
			cXml.MakeDeclaration();
			// Rootエレメントは、グラフの場合、”msgazo”
			cXml.MakeRootElement("msgazo");
			// itemsエレメントは、グラフの種類が入る
			cXml.MakeItems("line");
			// itemsエレメント属性
			cXml.AddAttribute("color", "Red");
			cXml.AddAttribute("width", "1");
			// itemsエレメント要素
			string str1 = dPointAX[0] + "," + dPointAY[0] + ";" + dX5 + "," + dY5;
			// Line items take two points as "x,y;x,y", while point and text items take one "x,y"
			// and carry the label in the txt attribute.
			cXml.AddInnerText(str1);
			// itemsエレメントの終了はNullを渡す
			cXml.MakeItems();

			// itemsエレメント2本目
			cXml.MakeItems("line");
			// itemsエレメント属性
			cXml.AddAttribute("color", "Red");
			cXml.AddAttribute("width", "1");
			// itemsエレメント要素
			str1 = dPointAX[2] + "," + dPointAY[2] + ";" + dX5 + "," + dY5;
			cXml.AddInnerText(str1);
			// itemsエレメントの終了はNullを渡す
			cXml.MakeItems();

			// 交点の文字
			cXml.MakeItems("text");
			cXml.AddAttribute("color", "White");
			cXml.AddAttribute("font", "ＭＳ ゴシック");
			cXml.AddAttribute("size", "10");
			cXml.AddAttribute("txt", "交点");
			// The 交点 label is placed at the foot and the 対称 label at the mirror point.
			str1 = dX5 + "," + dY5;
			cXml.AddInnerText(str1);
			cXml.MakeItems();

			// 対称の文字
			cXml.MakeItems("text");
			cXml.AddAttribute("color", "White");
			cXml.AddAttribute("font", "ＭＳ ゴシック");
			cXml.AddAttribute("size", "10");
			cXml.AddAttribute("txt", "対称");
			str1 = dX4 + "," + dY4;
			cXml.AddInnerText(str1);
			cXml.MakeItems();


			//-------------------
			//Pan2に入力時の直線
			//-------------------

			// itemsエレメント
			cXml.MakeItems("line");
			// itemsエレメント属性
			cXml.AddAttribute("color", "Yellow");
			cXml.AddAttribute("width", "2");	// 線は太くしようね
			// itemsエレメント要素
			str1 = dPointAX[0] + "," + dPointAY[0] + ";" + dPointAX[1] + "," + dPointAY[1];
			cXml.AddInnerText(str1);
			// itemsエレメントの終了はNullを渡す
			cXml.MakeItems();

			//----------------------
			// Pan2に計算時の計算線
			//----------------------

			cXml.MakeItems("line");
			// itemsエレメント属性
			cXml.AddAttribute("color", "Green");
			cXml.AddAttribute("width", "1");
			// itemsエレメント要素
			str1 = dX4 + "," + dY4 + ";" + dX5 + "," + dY5;
			cXml.AddInnerText(str1);
			// itemsエレメントの終了はNullを渡す
			cXml.MakeItems();

			// 点1、点2、指示点の計算点

			for (int i = 0; i < 3; i++)
			{
				// Each input point gets one cyan point and one cyan name label at the same
				// coordinates, with the label taken from the matching text box txtP1, txtP2 or
				// txtP3.
				cXml.MakeItems("point");
				cXml.AddAttribute("color", "Cyan");
				// itemsエレメント要素
				str1 = dPointAX[i] + "," + dPointAY[i];
				cXml.AddInnerText(str1);
				// itemsエレメントの終了はNullを渡す
				cXml.MakeItems();

				// 計算で出された点の名前
				cXml.MakeItems("text");
				cXml.AddAttribute("color", "Cyan");
				cXml.AddAttribute("font", "ＭＳ ゴシック");
				cXml.AddAttribute("size", "10");
				string sPntName = "";
				switch (i)
				{
					case 0:
						sPntName = txtP1.Text;
						break;
					case 1:
						sPntName = txtP2.Text;
						break;
					case 2:
						sPntName = txtP3.Text;
						break;
				}
				cXml.AddAttribute("txt", sPntName);
				// itemsエレメント要素
				cXml.AddInnerText(str1);
				// itemsエレメントの終了はNullを渡す
				cXml.MakeItems();
			}

			// Rootエレメントを閉じる
			cXml.MakeRootElement();

			// ここまでで完成…後はおなじみのコード
			uccPanel.GraphXml = cXml.XDocument;
			// The panel receives the finished document from clsXmlDocMake and is redrawn with it.
			uccPanel.Refresh();
			cXml = null;
		}

		/// <summary>
		/// 計算結果の新規をＤａｔａＧｒｉｄＶｉｅｗへ
		/// </summary>
		private void CalcResultToGrid()
		{
			// Appends one row per successful calculation; the names and input coordinates come
			// from the text boxes and arrays, while X4 to Y5 copy the frames' display text, so
			// this must run after Calcuration has set their ZahyoValue.
			dGridView.Rows.Add();

			int idx = dGridView.Rows.Count;
			int iPnt = idx - 1;

			// Default names use the 1-based row count with three digits, so the first row gets
			// 交001 and 対001 and the twelfth 交012 and 対012; after the grid is cleared, numbering
			// restarts at 001.
			string saMei = "交" + idx.ToString("000");
			string stMei = "対" + idx.ToString("000");

			dGridView["P1", iPnt].Value = txtP1.Text;
			dGridView["P2", iPnt].Value = txtP2.Text;
			dGridView["P3", iPnt].Value = txtP3.Text;
			dGridView["P4", iPnt].Value = saMei;
			dGridView["P5", iPnt].Value = stMei;
			// Input coordinates are stored with three decimals, so 12.5 becomes "12.500"; later
			// distance and azimuth figures are computed from these rounded strings.
			dGridView["X1", iPnt].Value = dPointAX[0].ToString("0.000");
			dGridView["Y1", iPnt].Value = dPointAY[0].ToString("0.000");
			dGridView["X2", iPnt].Value = dPointAX[1].ToString("0.000");
			dGridView["Y2", iPnt].Value = dPointAY[1].ToString("0.000");
			dGridView["X3", iPnt].Value = dPointAX[2].ToString("0.000");
			dGridView["Y3", iPnt].Value = dPointAY[2].ToString("0.000");
			dGridView["X4", iPnt].Value = uccKXZahyo.KakudoString;
			dGridView["Y4", iPnt].Value = uccKYZahyo.KakudoString;
			dGridView["X5", iPnt].Value = uccTXZahyo.KakudoString;
			dGridView["Y5", iPnt].Value = uccTYZahyo.KakudoString;
		}

		//---------------------------------------
		// 残ページとしてXmlドキュメントの作成
		//---------------------------------------

		/// <summary>
		/// 画面表示用にドキュメント取得
		/// </summary>
		private void pXmlDocGet()
		{
			// The explicit cast throws if the hosting form is not a frmCalcData, and the property
			// access fails with a null reference if the control is not on a form.
			frmCalcData frmMae = (frmCalcData)(this.ParentForm);
			ppDoc = frmMae.ZXDocument;
			frmMae = null;
		}

		/// <summary>
		/// 印刷ウィンドウへ転送用Xml作成ドキュメントpPrnに入力
		/// </summary>
		public PrintDocument ResultPrintDocumentGet()
		{
			// Builds one printed page per grid row as chohyo XML and returns the PrintDocument
			// that PrinDocMake makes from it; with an empty grid it returns a new PrintDocument
			// and leaves pxPrn and sDocumentName unchanged. bSetKan[3] adds the date, bSetKan[4]
			// the time and bSetKan[5] the per-page graph, and the array set through KankyoSentai
			// must have at least six entries.
			PrintDocument pDocument = new PrintDocument();
			clsXmlDocMake cXml = new clsXmlDocMake();
			PrinDocMake cPri = new PrinDocMake();
			string sdocName = "";
			string sPageMei = "";
			string sPage = "";
			string sHiduke = "";
			string[] sMei = { "", "", "", "", "", "", "", "", "", "" };
			int iPage = 0;

			sPageMei = "垂　線　対　称　点　計　算　書";
			// 日付の設定があれば
			if (bSetKan[3]) sHiduke = System.DateTime.Now.ToLongDateString();
			// 時間の設定があれば
			if (bSetKan[4]) sHiduke = sHiduke + "  " + System.DateTime.Now.ToLongTimeString();

			// Gridがあれば
			if (dGridView.Rows.Count > 0)
			{
				// Xmlの作成
				cXml.MakeDeclaration();
				// The root is opened here and closed only after the last page, following
				// MakeItems(true).
				cXml.MakeRootElement("chohyo");
				cXml.MakeVersion("2.0");
				cXml.MakeSettings("A4", "true", "false", "default", "1", "false");

				// 計算点数だけのループ
				iPage = 0;
				// Pages are numbered from 1 in grid order, so row 0 prints "Page :  1".
				for (int i = 0; i < dGridView.Rows.Count; i++)
				{
					iPage++;
					sPage = "Page :  " + iPage;

					// 印刷ページのヘッダ部分作成
					PrnPageHead(cXml, 27, sPageMei, sPage, sHiduke);
					// ページ毎の内容
					cXml.AddItems("text", dGridView[0, i].Value.ToString(), "48,40;30,7", "");
					cXml.AddItems("text", dGridView[1, i].Value.ToString(), "48,48;30,7", "");
					cXml.AddItems("text", dGridView[2, i].Value.ToString(), "48,56;30,7", "");
					// Only the editable name cells P4 and P5 are null-checked; CalcResultToGrid
					// filled every other cell.
					if (dGridView[3, i].Value != null)
						cXml.AddItems("text", dGridView[3, i].Value.ToString(), "190,70;30,7", "");
					if (dGridView[4, i].Value != null)
						cXml.AddItems("text", dGridView[4, i].Value.ToString(), "190,120;30,7", "");
					// sMei maps grid columns 5–14: sMei[0] to sMei[3] are the foot X, Y and the
					// mirror X, Y, and sMei[4] to sMei[9] are X1, Y1, X2, Y2, X3, Y3.
					for (int j = 0; j < 10; j++)
						sMei[j] = dGridView[j + 5, i].Value.ToString();

					// 座標数値
					cXml.AddItems("textformat", "far,,");
					cXml.AddItems("text", sMei[0], "205,80;25,7", "");
					cXml.AddItems("text", sMei[1], "245,80;25,7", "");
					cXml.AddItems("text", sMei[2], "205,130;25,7", "");
					cXml.AddItems("text", sMei[3], "245,130;25,7", "");
					cXml.AddItems("text", sMei[4], "90,40;25,7", "");
					cXml.AddItems("text", sMei[5], "125,40;25,7", "");
					cXml.AddItems("text", sMei[6], "90,48;25,7", "");
					cXml.AddItems("text", sMei[7], "125,48;25,7", "");
					cXml.AddItems("text", sMei[8], "90,56;25,7", "");
					cXml.AddItems("text", sMei[9], "125,56;25,7", "");
					// The azimuth and length from P1 to P2 go into the slots that PrnPageHead
					// labels 方向角 and 長さ.
					cXml.AddItems("text", ChokusenHokokak(sMei[4], sMei[5], sMei[6], sMei[7]), "180,48;40,7", "");
					cXml.AddItems("text", TenkaraKyori(sMei[4], sMei[5], sMei[6], sMei[7]), "235,48;40,7", "");
					// Distances and azimuths from the foot (sMei[0], sMei[1]) to P1, P2 and P3,
					// then from the mirror point (sMei[2], sMei[3]) to the same points, match the
					// header rows placed at heights 90, 98, 106 and 140, 148, 156.
					cXml.AddItems("text", TenkaraKyori(sMei[0], sMei[1], sMei[4], sMei[5]), "195,90;35,7", "");
					cXml.AddItems("text", TenkaraKyori(sMei[0], sMei[1], sMei[6], sMei[7]), "195,98;35,7", "");
					cXml.AddItems("text", TenkaraKyori(sMei[0], sMei[1], sMei[8], sMei[9]), "195,106;35,7", "");
					cXml.AddItems("text", TenkaraKyori(sMei[2], sMei[3], sMei[4], sMei[5]), "195,140;35,7", "");
					cXml.AddItems("text", TenkaraKyori(sMei[2], sMei[3], sMei[6], sMei[7]), "195,148;35,7", "");
					cXml.AddItems("text", TenkaraKyori(sMei[2], sMei[3], sMei[8], sMei[9]), "195,156;35,7", "");
					cXml.AddItems("text", ChokusenHokokak(sMei[0], sMei[1], sMei[4], sMei[5]), "250,90;25,7", "");
					cXml.AddItems("text", ChokusenHokokak(sMei[0], sMei[1], sMei[6], sMei[7]), "250,98;25,7", "");
					cXml.AddItems("text", ChokusenHokokak(sMei[0], sMei[1], sMei[8], sMei[9]), "250,106;25,7", "");
					cXml.AddItems("text", ChokusenHokokak(sMei[2], sMei[3], sMei[4], sMei[5]), "250,140;25,7", "");
					cXml.AddItems("text", ChokusenHokokak(sMei[2], sMei[3], sMei[6], sMei[7]), "250,148;25,7", "");
					cXml.AddItems("text", ChokusenHokokak(sMei[2], sMei[3], sMei[8], sMei[9]), "250,156;25,7", "");

					// グラフの作成
					if (bSetKan[5])
					{
						// The graph is drawn only when bSetKan[5] is true, and it reads the same
						// grid row i.
						PrnGraphMake(cXml, i);
					}

					// 最後以外、改ページ
					if (i < dGridView.Rows.Count - 1) cXml.NewPageMake();
				}

				// ファイル格納用ラベル
				sdocName = sdocName + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString("00")
						 + System.DateTime.Now.Day.ToString("00") + System.DateTime.Now.Hour.ToString("00")
						 + System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00");

				// ページ作成を完了のメソッド
				cXml.MakeItems(true);

				// 印刷ウィンドウ実行クラスGet
				cXml.MakeRootElement();
				// The root is closed before the document is handed over; PrinDocMake then builds
				// the PrintDocument that is read back from PDocument.
				cPri.XDocument = cXml.XDocument;
				cPri.DocumentName = sdocName;
				cPri.ReturnPrintDocument();
				pDocument = cPri.PDocument;
				// PrinDocMakeで使用する生成文字、XmlDocument
				pxPrn = cXml.XDocument;		// 結果Grid用のドキュメント
				// pxPrn and sDocumentName are stored together for InsatsuUseXmlDocument and
				// InsatsuUseDocumentName; the name is a four-digit year followed by two-digit
				// month, day, hour, minute and second.
				sDocumentName = sdocName;	// 対応するヘッダービューのドキュメント

				cXml = null;
				cPri = null;
			}

			return pDocument;
		}

		/// <summary>
		/// 印刷ページのヘッダ部分作成クラス
		/// </summary>
		/// <param name="cXml">
		/// ドキュメント
		/// </param>
		/// <param name="iGyoNum">
		/// 開始行番号
		/// </param>
		/// <param name="sTitle">
		/// タイトル文字
		/// </param>
		/// <param name="sPage">
		/// ページ文字
		/// </param>
		/// <param name="sHiduke">
		/// 日付文字
		/// </param>
		private void PrnPageHead(clsXmlDocMake cXml, int iGyoNum, string sTitle, string sPage, string sHiduke)
		{
			// ページ作成期日文字
			cXml.MakeItems(false);

			// 表題文字の作成
			cXml.AddItems("font", "ＭＳ ゴシック, 15, 2,");
			// Writes the fixed part of each page (title, page number, date text and every label)
			// after the MakeItems(false) call made once per page; the values placed by
			// ResultPrintDocumentGet share the same rows, e.g. the label "X =" at 85,40 sits just
			// before P1's X at 90,40. The page and date texts are skipped when empty.
			cXml.AddItems("textformat", "center,center,false");
			cXml.AddItems("text", sTitle, "80,24;130,9", "");

			// ページと日付
			cXml.AddItems("font", ", 10, 1,");
			cXml.AddItems("textformat", "far,,");
			if (sPage != "") cXml.AddItems("text", sPage, "220,10;65,6", "");
			if (sHiduke != "") cXml.AddItems("text", sHiduke, "200,17;85,7", "");

			// 表内容部分
			cXml.AddItems("textformat", "near,,");
			cXml.AddItems("text", "直 線", "15,40;20,7", "");
			cXml.AddItems("text", "点１：", "35,40;20,7", "");
			cXml.AddItems("text", "X =", "85,40;20,7", "");
			cXml.AddItems("text", "Y =", "120,40;20,7", "");
			cXml.AddItems("text", "点２：", "35,48;20,7", "");
			cXml.AddItems("text", "X =", "85,48;20,7", "");
			cXml.AddItems("text", "Y =", "120,48;20,7", "");
			cXml.AddItems("text", "方向角", "180,48;20,7", "");
			cXml.AddItems("text", "長さ", "240,48;20,7", "");
			cXml.AddItems("text", "指示点", "15,56;20,7", "");
			cXml.AddItems("text", "点３：", "35,56;20,7", "");
			cXml.AddItems("text", "X =", "85,56;20,7", "");
			cXml.AddItems("text", "Y =", "120,56;20,7", "");
			cXml.AddItems("text", "交　点：", "170,70;25,7", "");
			cXml.AddItems("text", "X =", "200,80;20,7", "");
			cXml.AddItems("text", "Y =", "240,80;20,7", "");
			cXml.AddItems("text", "点１までの距離", "180,90;30,7", "");
			cXml.AddItems("text", "点２までの距離", "180,98;30,7", "");
			cXml.AddItems("text", "点３までの距離", "180,106;30,7", "");
			cXml.AddItems("text", "方向角", "240,90;20,7", "");
			cXml.AddItems("text", "方向角", "240,98;20,7", "");
			cXml.AddItems("text", "方向角", "240,106;20,7", "");
			cXml.AddItems("text", "対称点：", "170,120;25,7", "");
			cXml.AddItems("text", "X =", "200,130;20,7", "");
			cXml.AddItems("text", "Y =", "240,130;20,7", "");
			cXml.AddItems("text", "点１までの距離", "180,140;30,7", "");
			cXml.AddItems("text", "点２までの距離", "180,148;30,7", "");
			cXml.AddItems("text", "点３までの距離", "180,156;30,7", "");
			cXml.AddItems("text", "方向角", "240,140;20,7", "");
			cXml.AddItems("text", "方向角", "240,148;20,7", "");
			cXml.AddItems("text", "方向角", "240,156;20,7", "");
		}

		/// <summary>
		/// 印刷ページのグラフ部分作成クラス
		/// </summary>
		/// <param name="cXml">
		/// ドキュメント
		/// </param>
		/// <param name="iCnt">
		/// 開始行番号
		/// </param>
		private void PrnGraphMake(clsXmlDocMake cXml, int iCnt)
		{
			// Draws a small plan of one grid row: labels for P1, P2, P3, the foot and the mirror
			// point, green lines from P1 to the foot and from P3 to the mirror point, and a black
			// line from P1 to P2, with each point mapped through the centre and scale from
			// PrnGraphUseCenterCalc.
			double dCentX = 0.0;
			double dCentY = 0.0;
			double dWari = 0.0;
			double dXB = 0.0;
			double dYB = 0.0;
			string sX = "";
			string sY = "";
			string sPntName = "";
			string sBaseX = "";
			string sBaseY = "";

			// グラフ中心座標作成
			PrnGraphUseCenterCalc(ref dCentX, ref dCentY, ref dWari, iCnt);

			// ページのビューポート指定
			double dGraphX = 135.0;
			// Mapping rule: the first number is (Y − centY)/dWari + 80 and the second is 135 − (X
			// − centX)/dWari, written Y first, so a larger X gives a smaller second number; with
			// the scale chosen by PrnGraphUseCenterCalc the values stay within about 17.5–142.5
			// and 87.5–182.5.
			double dGraphY = 80.0;

			// 点１
			cXml.AddItems("font", ", 10, 1,");
			cXml.AddItems("textformat", "near,,");
			dXB = System.Convert.ToDouble(dGridView["X1", iCnt].Value);
			dYB = System.Convert.ToDouble(dGridView["Y1", iCnt].Value);
			dXB = -(dXB - dCentX) / dWari + dGraphX;
			dYB = (dYB - dCentY) / dWari + dGraphY;
			sX = dYB.ToString() + "," + dXB.ToString();
			sPntName = dGridView["P1", iCnt].Value.ToString();
			cXml.AddItems("text", sPntName, sX + ";26,5", "");
			// 点２
			dXB = System.Convert.ToDouble(dGridView["X2", iCnt].Value);
			dYB = System.Convert.ToDouble(dGridView["Y2", iCnt].Value);
			dXB = -(dXB - dCentX) / dWari + dGraphX;
			dYB = (dYB - dCentY) / dWari + dGraphY;
			// sY becomes "P1,P2" for the black line, and sBaseX starts with P1 for the green line
			// to the foot.
			sY = sX + "," + dYB.ToString() + "," + dXB.ToString();
			sBaseX = sX + ",";
			sX = dYB.ToString() + "," + dXB.ToString();
			sPntName = dGridView["P2", iCnt].Value.ToString();
			cXml.AddItems("text", sPntName, sX + ";26,5", "");
			// 点３
			dXB = System.Convert.ToDouble(dGridView["X3", iCnt].Value);
			dYB = System.Convert.ToDouble(dGridView["Y3", iCnt].Value);
			dXB = -(dXB - dCentX) / dWari + dGraphX;
			dYB = (dYB - dCentY) / dWari + dGraphY;
			sX = dYB.ToString() + "," + dXB.ToString();
			sPntName = dGridView["P3", iCnt].Value.ToString();
			cXml.AddItems("text", sPntName, sX + ";26,5", "");
			// 交点
			dXB = System.Convert.ToDouble(dGridView["X4", iCnt].Value);
			dYB = System.Convert.ToDouble(dGridView["Y4", iCnt].Value);
			dXB = -(dXB - dCentX) / dWari + dGraphX;
			dYB = (dYB - dCentY) / dWari + dGraphY;
			// sX still holds P3 at this point, so sBaseY starts the line from P3 to the mirror
			// point, while sBaseX gains the foot.
			sBaseY = sX + ",";
			sX = dYB.ToString() + "," + dXB.ToString();
			sBaseX = sBaseX + sX;
			// A null name cell falls back to a fixed label.
			if (dGridView["P4", iCnt].Value == null) sPntName = "交点";
			else sPntName = dGridView["P4", iCnt].Value.ToString();
			cXml.AddItems("text", sPntName, sX + ";26,5", "");
			// 対称
			dXB = System.Convert.ToDouble(dGridView["X5", iCnt].Value);
			dYB = System.Convert.ToDouble(dGridView["Y5", iCnt].Value);
			dXB = -(dXB - dCentX) / dWari + dGraphX;
			dYB = (dYB - dCentY) / dWari + dGraphY;
			sX = dYB.ToString() + "," + dXB.ToString();
			sBaseY = sBaseY + sX;
			if (dGridView["P5", iCnt].Value == null) sPntName = "対称点";
			else sPntName = dGridView["P5", iCnt].Value.ToString();
			cXml.AddItems("text", sPntName, sX + ";26,5", "");

			cXml.AddItems("lineset", "green,,0.1");
			// 指示線
			cXml.AddItems("line", sBaseX);
			// 対称線
			cXml.AddItems("line", sBaseY);
			// ライン初期化
			cXml.AddItems("lineset", "black,,0.3");
			// 点を線で結ぶ
			cXml.AddItems("line", sY);
		}

		/// <summary>
		/// Gridにある座標を読み取って、相対値の変換に使用
		/// </summary>
		private void PrnGraphUseCenterCalc(ref double dCentX, ref double dCentY, ref double dWari, int iCnt)
		{
			// Finds the bounding box of the five points in row iCnt and returns its centre and a
			// scale dWari that fits the box into 95 units of X and 125 units of Y; e.g. X from 100
			// to 290 and Y from 50 to 150 give centre (195,100), 190/95 = 2 and 100/125 = 0.8, so
			// dWari = 2.
			double dMaxX = 0.0;
			double dMaxY = 0.0;
			double dMinX = 0.0;
			double dMinY = 0.0;
			double dX = 0.0;
			double dY = 0.0;

			// 交点、対称点より開始
			dMaxX = System.Convert.ToDouble(dGridView["X4", iCnt].Value);
			dMaxY = System.Convert.ToDouble(dGridView["Y4", iCnt].Value);
			dMinX = dMaxX;
			dMinY = dMaxY;
			int k;
			// j = 3 to 6 gives k = 7, 9, 11, 13, which are the X columns X5, X1, X2 and X3, with
			// each Y in k + 1; X4 and Y4 seeded the box above.
			for (int j = 3; j <= 6; j++)
			{
				// 反プラスの２はＸＹ座標軸
				k = (j * 2) + 1;
				dX = System.Convert.ToDouble(dGridView[k, iCnt].Value);
				dY = System.Convert.ToDouble(dGridView[k + 1, iCnt].Value);
				dMaxX = System.Math.Max(dMaxX, dX);
				dMaxY = System.Math.Max(dMaxY, dY);
				dMinX = System.Math.Min(dMinX, dX);
				dMinY = System.Math.Min(dMinY, dY);
			}
			// 中心値を算出
			dCentX = (dMaxX + dMinX) / 2;
			dCentY = (dMaxY + dMinY) / 2;
			// 座標軸頂点をピッタリに表示するURCorner,LLCorner
			dX = (dMaxX - dMinX) / 95;
			dY = (dMaxY - dMinY) / 125;
			// The larger ratio is kept so that both extents fit.
			dWari = System.Math.Max(dX, dY);

			// 範囲が０の場合は１にする
			if (dWari == 0) dWari = 1;
		}

		/// <summary>
		/// 交点、対称点間又は、指示点までの平面距離計算
		/// </summary>
		private string TenkaraKyori(string sX1, string sY1, string sX2, string sY2)
		{
			double X1, Y1, X2, Y2;
			double x, y;

			X1 = System.Convert.ToDouble(sX1);
			Y1 = System.Convert.ToDouble(sY1);
			X2 = System.Convert.ToDouble(sX2);
			Y2 = System.Convert.ToDouble(sY2);
			x = X1 - X2;
			y = Y1 - Y2;
			return System.Math.Sqrt(x * x + y * y).ToString("0.000");
		}

		/// <summary>
		/// 交点、対称点間又は、指示点までの平面方向角計算
		/// </summary>
		/// <param name="sX1">
		/// 始点のＸ
		/// </param>
		/// <param name="sY1">
		/// 始点のＹ
		/// </param>
		/// <param name="sX2">
		/// 終点のＸ
		/// </param>
		/// <param name="sY2">
		/// 終点のＹ
		/// </param>
		/// <returns></returns>
		private string ChokusenHokokak(string sX1, string sY1, string sX2, string sY2)
		{
			// Returns the azimuth from point 1 to point 2 as "D-MM-SS" text, measured from the +X
			// axis turning toward +Y.
			double X1, Y1, X2, Y2;
			double x, y, z;
			int iDo, iHun;
			string stp;

			X1 = System.Convert.ToDouble(sX1);
			Y1 = System.Convert.ToDouble(sY1);
			X2 = System.Convert.ToDouble(sX2);
			Y2 = System.Convert.ToDouble(sY2);
			x = X2 - X1;
			y = Y2 - Y1;

			// Atan2 with x as the first argument is 90° for a step along +X and 0° along +Y, so z
			// maps +X → 0, +Y → 90, −X → 180 and −Y → −90, which the next line turns into 270.
			z = 90 - Math.Atan2(x, y) * 180 / Math.PI;
			// ０以下なら、３６０足す
			if (z < 0) z += 360;
			// 数値列が０では、全然おかしいので０にしちゃえ
			if (x == 0 && y == 0) z = 0;
			// Degrees, minutes and seconds are split by formatting and cutting digits: 123.456 →
			// "0123.4560" gives 123, the remainder 0.456 × 60 = 27.36 → "27.3600" gives 27, and
			// 0.36 × 60 = 21.6 rounds to 22 seconds, giving "123-27-22".
			stp = z.ToString("0000.0000");
			iDo = System.Convert.ToInt32(stp.Substring(0, 4));
			// 度を引く
			z = z - iDo;
			// 分に換算
			z = z * 60;
			stp = z.ToString("00.0000");
			iHun = System.Convert.ToInt32(stp.Substring(0, 2));
			z = z - System.Convert.ToDouble(iHun);
			// 秒に換算
			z = z * 60;
			int iByo = System.Convert.ToInt32(z);
			// Rounding can give 60 seconds, which carry into the minutes, and 60 minutes carry
			// into the degrees, so 10-14-60 becomes 10-15-00.
			if (iByo == 60) { iByo = 0; iHun++; }
			if (iHun == 60) { iHun = 0; iDo++; }
			return iDo + "-" + iHun.ToString("00") + "-" + iByo.ToString("00");
		}

		/// <summary>
		/// 印刷するときの環境を設定してもらう
		/// </summary>
		public void KankyoSentai(bool[] bSet)
		{ bSetKan = bSet; }

		/// <summary>
		/// CSVファイルへ出力する、XmlDocumentを作る
		/// </summary>
		public XmlDocument CsvUseDocumentMake()
		{
			// Builds a csvuse document: one header row of six fields, then eleven rows per grid
			// row that list the line points, the given point, and the foot and mirror point, each
			// with its azimuth and distance to P1, P2 and P3; sData holds grid columns 5–14 in the
			// same layout as in printing.
			string[] sData = { "", "", "", "", "", "", "", "", "", "" };
			string stMei = "";
			string saMei = "";
			pxDoc = new XmlDocument();
			clsXmlDocMake cxml = new clsXmlDocMake();
			cxml.MakeDeclaration();
			cxml.MakeRootElement("csvuse");

			// 先ずはタイトルを追加
			cxml.AddItem1("row", "項目,名称等,Ｘ座標,Ｙ座標,角度,長さ");

			// 座標のループ
			for (int iRow = 0; iRow < dGridView.Rows.Count; iRow++)
			{
				// 他のファイルと違うので、わざわざ一から取り出しなおし
				for (int j = 0; j < 10; j++)
					sData[j] = dGridView[j + 5, iRow].Value.ToString();
				// Point names pass through SokutenCommaEscape so a comma in a name cannot split
				// the row, and each row keeps six fields, left empty at the end where no angle or
				// length applies.
				cxml.AddItem1("row", "直線　点１," + SokutenCommaEscape(dGridView[0, iRow].Value.ToString(), "_") + "," + sData[4] + "," + sData[5] + ",,");
				cxml.AddItem1("row", "　　　点２," + SokutenCommaEscape(dGridView[1, iRow].Value.ToString(), "_") + "," + sData[6] + "," + sData[7] + ","
									 + ChokusenHokokak(sData[4], sData[5], sData[6], sData[7]) + ","
									 + TenkaraKyori(sData[4], sData[5], sData[6], sData[7]));
				cxml.AddItem1("row", "指示　点３," + SokutenCommaEscape(dGridView[2, iRow].Value.ToString(), "_") + "," + sData[8] + "," + sData[9] + ",,");
				// When a name cell is null, the item field stays empty and the name field shows
				// the bracketed placeholder before the coordinates.
				stMei = ",(交点)";
				saMei = ",(対称)";
				if (dGridView[3, iRow].Value != null) stMei = "交点," + dGridView[3, iRow].Value.ToString();
				if (dGridView[4, iRow].Value != null) saMei = "対称点," + dGridView[4, iRow].Value.ToString();
				cxml.AddItem1("row", stMei + "," + sData[0] + "," + sData[1] + ",,");
				cxml.AddItem1("row", ",点１の方向と距離,,," + ChokusenHokokak(sData[0], sData[1], sData[4], sData[5]) + "," + TenkaraKyori(sData[0], sData[1], sData[4], sData[5]));
				cxml.AddItem1("row", ",点２の方向と距離,,," + ChokusenHokokak(sData[0], sData[1], sData[6], sData[7]) + "," + TenkaraKyori(sData[0], sData[1], sData[6], sData[7]));
				cxml.AddItem1("row", ",点３の方向と距離,,," + ChokusenHokokak(sData[0], sData[1], sData[8], sData[9]) + "," + TenkaraKyori(sData[0], sData[1], sData[8], sData[9]));
				cxml.AddItem1("row", saMei + "," + sData[2] + "," + sData[3] + ",,");
				cxml.AddItem1("row", ",点１の方向と距離,,," + ChokusenHokokak(sData[2], sData[3], sData[4], sData[5]) + "," + TenkaraKyori(sData[2], sData[3], sData[4], sData[5]));
				cxml.AddItem1("row", ",点２の方向と距離,,," + ChokusenHokokak(sData[2], sData[3], sData[6], sData[7]) + "," + TenkaraKyori(sData[2], sData[3], sData[6], sData[7]));
				cxml.AddItem1("row", ",点３の方向と距離,,," + ChokusenHokokak(sData[2], sData[3], sData[8], sData[9]) + "," + TenkaraKyori(sData[2], sData[3], sData[8], sData[9]));
			}
			cxml.MakeRootElement();
			pxDoc = cxml.XDocument;
			cxml = null;
			return pxDoc;
		}

		/// <summary>
		/// 座標算出ファイルへ出力する、XmlDocumentを作る
		/// </summary>
		public XmlDocument SfcUseDocumentMake()
		{
			// Builds an sfcuse document of rows that start with LA, LG, LE or LF, one group per
			// grid row; the distances from the foot to P1 (dt1ykyori), P2 (dt2ykyori) and P3
			// (dt3ykyori) and the P1–P2 length (dtenzure) decide which LA and LG rows are written,
			// and five point rows always follow.
			string[] sData = { "", "", "", "", "", "", "", "", "", "" };
			double dtenzure = 0.0, dt1ykyori = 0.0, dt2ykyori = 0.0, dt3ykyori = 0.0, dkykyori = 0.0;
			string sSfcLine = "";
			pxSfc = new XmlDocument();
			clsXmlDocMake cxml = new clsXmlDocMake();
			cxml.MakeDeclaration();
			cxml.MakeRootElement("sfcuse");

			// 座標のループ
			for (int iRow = 0; iRow < dGridView.Rows.Count; iRow++)
			{
				// 他のファイルと違うので、わざわざ一から取り出しなおし
				for (int j = 0; j < 10; j++)
					sData[j] = dGridView[j + 5, iRow].Value.ToString();
				dtenzure = System.Convert.ToDouble(TenkaraKyori(sData[4], sData[5], sData[6], sData[7]));
				dt1ykyori = System.Convert.ToDouble(TenkaraKyori(sData[0], sData[1], sData[4], sData[5]));
				dt2ykyori = System.Convert.ToDouble(TenkaraKyori(sData[0], sData[1], sData[6], sData[7]));
				dt3ykyori = System.Convert.ToDouble(TenkaraKyori(sData[0], sData[1], sData[8], sData[9]));
				// If the foot lies between P1 and P2, the two partial distances add up to the line
				// length; e.g. with P1 (0,0) and P2 (10,0), foot (4,0) gives 4 + 6 = 10 and takes
				// the first branch, while foot (12,0) gives 12 + 2 = 14 and takes the else branch.
				dkykyori = dt1ykyori + dt2ykyori;
				// 直線上になった場合は、LA――LG
				if (System.Math.Abs(dtenzure - dkykyori) < 0.0015)	// 0.001 単位に丸めた距離の和なので、丸めの差は同じとみなす
				{
					// When the foot is on the segment, the rows run foot (LA), mirror point, then
					// P3, and they are written only when P3 is off the line.
					if (dt3ykyori > 0)
					{
						// 始点
						sSfcLine = "LA,," + sData[0] + "," + sData[1];
						cxml.AddItem1("row", sSfcLine);
						// 交点
						sSfcLine = "LG,," + sData[2] + "," + sData[3];
						cxml.AddItem1("row", sSfcLine);
						// 指示点
						sSfcLine = "LG,," + sData[8] + "," + sData[9];
						cxml.AddItem1("row", sSfcLine);
					}
				}
				else
				{
					// When the foot is outside the segment, an LG row goes to whichever of P1 and
					// P2 is nearer the foot and is skipped if that distance is zero; e.g. foot
					// (12,0) is 2 from P2 and 12 from P1, so P2 is written. P3 and the mirror
					// point follow only when P3 is off the line.
					if (dt3ykyori > 0)
					{
						// 始点
						sSfcLine = "LA,," + sData[0] + "," + sData[1];
						cxml.AddItem1("row", sSfcLine);
						// 対称(交点にも使う)
						if (dt1ykyori > dt2ykyori)
						{
							if (dt2ykyori > 0)
							{
								sSfcLine = "LG,," + sData[6] + "," + sData[7];
								cxml.AddItem1("row", sSfcLine);
							}
						}
						else
						{
							if (dt1ykyori > 0)
							{
								sSfcLine = "LG,," + sData[4] + "," + sData[5];
								cxml.AddItem1("row", sSfcLine);
							}
						}
						// 指示点
						sSfcLine = "LG,," + sData[8] + "," + sData[9];
						cxml.AddItem1("row", sSfcLine);
						sSfcLine = "LG,," + sData[2] + "," + sData[3];
						cxml.AddItem1("row", sSfcLine);
					}
					else
					{
						// 始点
						sSfcLine = "LA,," + sData[0] + "," + sData[1];
						cxml.AddItem1("row", sSfcLine);
						// 対称(交点にも使う)
						if (dt1ykyori > dt2ykyori)
						{
							if (dt2ykyori > 0)
							{
								sSfcLine = "LG,," + sData[6] + "," + sData[7];
								cxml.AddItem1("row", sSfcLine);
							}
						}
						else
						{
							if (dt1ykyori > 0)
							{
								sSfcLine = "LG,," + sData[4] + "," + sData[5];
								cxml.AddItem1("row", sSfcLine);
							}
						}
					}
				}
				// アウトプットする点はそのＭ点だけにすればいい
				// 原点置きますねん
				sSfcLine = "LE," + dGridView[0, iRow].Value.ToString() + "," + sData[4] + "," + sData[5];
				// P1, P3, the foot and the mirror point are written as LE rows and P2 as an LF
				// row; names come from the grid, with bracketed placeholders when the foot or
				// mirror name cell is null.
				cxml.AddItem1("row", sSfcLine);
				// 移動機械点置きますねん
				sSfcLine = "LF," + dGridView[1, iRow].Value.ToString() + "," + sData[6] + "," + sData[7];
				cxml.AddItem1("row", sSfcLine);
				// 指示点置きますねん
				sSfcLine = "LE," + dGridView[2, iRow].Value.ToString() + "," + sData[8] + "," + sData[9];
				cxml.AddItem1("row", sSfcLine);
				// 交点置きますねん
				if (dGridView[3, iRow].Value != null)
					sSfcLine = "LE," + dGridView[3, iRow].Value.ToString() + "," + sData[0] + "," + sData[1];
				else
					sSfcLine = "LE,(交点)," + sData[0] + "," + sData[1];
				cxml.AddItem1("row", sSfcLine);
				// 対称点置きますねん
				if (dGridView[4, iRow].Value != null)
					sSfcLine = "LE," + dGridView[4, iRow].Value.ToString() + "," + sData[2] + "," + sData[3];
				else
					sSfcLine = "LE,(対称点)," + sData[2] + "," + sData[3];
				cxml.AddItem1("row", sSfcLine);
			}
			cxml.MakeRootElement();
			pxSfc = cxml.XDocument;
			cxml = null;
			return pxSfc;
		}

		/// <summary>
		/// 付属文字列ながらファイルで編集情報として使用不可能な文字をエスケープ文字に変換
		/// </summary>
		private string SokutenCommaEscape(string sData, string sEscChr)
		{
			// Replaces every ASCII comma and full-width comma with sEscChr, one character at a
			// time, so "A,1" with "_" gives "A_1" and an empty string returns empty.
			string sBack = "";
			for (int i = 0; i < sData.Length; i++)
				if (sData.Substring(i, 1) == "," || sData.Substring(i, 1) == "，")
					sBack += sEscChr;
				else sBack += sData.Substring(i, 1);
			return sBack;
		}

		/// <summary>
		/// クリアーボタンにイベント(点情報も忘れた）
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="ea"></param>
		private void BtnClearAllOnClicked(object obj, EventArgs ea)
		{
			// Clears the three names, both checkboxes and all frames and returns to slot 0, so the
			// next pick is point 1; the grid, the stored coordinates and the graph are left as
			// they are, and since ChkEnaValueSet is not called, no calculation follows.
			chkLine.Checked = false;
			chkPnt.Checked = false;
			txtP1.Text = "";
			txtP2.Text = "";
			txtP3.Text = "";
			uccKLZahyo.KakudoString = "";
			uccKNZahyo.KakudoString = "";
			uccKXZahyo.KakudoString = "";
			uccKYZahyo.KakudoString = "";
			uccTNZahyo.KakudoString = "";
			uccTXZahyo.KakudoString = "";
			uccTYZahyo.KakudoString = "";
			iInpType = 0;
			bCalc = false;
		}

		/// <summary>
		/// Gridクリアボタンにイベント
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="ea"></param>
		private void BtnGClsOnClicked(object obj, EventArgs ea)
		{
			// Removing all rows also restarts the default names at 001, because those names come
			// from the row count; the current inputs and frames are not touched.
			dGridView.Rows.Clear();
			bCalc = false;
		}

		/// <summary>
		/// 交点登録ボタンにイベント
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="ea"></param>
		private void BtnAddSuiOnClicked(object obj, EventArgs ea)
		{
			// Registration needs a name typed into the foot's name frame, which Calcuration leaves
			// empty; the name and the foot coordinates go to the parent form through RetZahyo with
			// 0.0 as the last argument, and the name then replaces P4 of the last grid row, so
			// 交003 becomes the typed name.
			if (uccKNZahyo.KakudoString == "") return;
			// 残ページファイルへ
			frmCalcData frmMae = (frmCalcData)(this.ParentForm);
			frmMae.RetZahyo(uccKNZahyo.KakudoString, uccKXZahyo.ZahyoValue, uccKYZahyo.ZahyoValue, 0.0);
			frmMae = null;
			// グリッドビューのデータへ
			int idx = dGridView.Rows.Count - 1;
			if (idx >= 0) dGridView["P4", idx].Value = uccKNZahyo.KakudoString;
		}

		/// <summary>
		/// 対称登録ボタンにイベント
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="ea"></param>
		private void BtnAddTaiOnClicked(object obj, EventArgs ea)
		{
			// Follows the same flow for the mirror point: it needs a typed name in the mirror name
			// frame, sends that name with the mirror coordinates, and writes it into P5 of the
			// last row.
			if (uccTNZahyo.KakudoString == "") return;
			// 残ページファイルへ
			frmCalcData frmMae = (frmCalcData)(this.ParentForm);
			frmMae.RetZahyo(uccTNZahyo.KakudoString, uccTXZahyo.ZahyoValue, uccTYZahyo.ZahyoValue, 0.0);
			frmMae = null;
			// グリッドビューのデータへ
			int idx = dGridView.Rows.Count - 1;
			if (idx >= 0) dGridView["P5", idx].Value = uccTNZahyo.KakudoString;
		}

		/// <summary>
		/// 直線チェックボックスにイベント
		/// </summary>
		private void ChkLineOnChecked(object obj, EventArgs ea)
		{
			// Fixing the line jumps to slot 2 from slot 0 or 1, so every following pick replaces
			// only point 3; point fixing is switched off because both modes steer the same slot
			// counter.
			if (chkLine.Checked)
			{
				if (iInpType <= 1) iInpType = 2;
				chkPnt.Checked = false;
			}
		}

		/// <summary>
		/// ポイントチェックボックスにイベント
		/// </summary>
		private void ChkPntOnChecked(object obj, EventArgs ea)
		{
			// Fixing the point returns to slot 0, so the next two picks redefine the line while
			// point 3 stays, and line fixing is switched off at the same time.
			if (chkPnt.Checked)
			{
				if (iInpType > 0) iInpType = 0;
				chkLine.Checked = false;
			}
		}
	}
}
