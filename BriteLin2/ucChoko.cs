/*
 * Computes where two straight lines cross. Each line is given by two points, and the host form
 * sends the points one at a time through ZahyoX, ZahyoY and then ZahyoName, while iInpType counts
 * the four entries. Naming the second point of a line shows that line's direction angle and
 * length. Naming the fourth point runs Calcuration, which shows the intersection, draws it on
 * uccPanel and appends a row to dGridView. That grid is the shared store: the print, CSV and SFC
 * builders read its cells by column name and by position, so the column order set in StartUp must
 * be kept. The control expects to sit on a frmCalcData, which supplies the background drawing and
 * receives registered coordinates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace BriteLin
{
	/// <summary>
	///		ucChoko の概要の説明です。
	/// </summary>
	public class ucChoko : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dGridView;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtP3;
		private System.Windows.Forms.TextBox txtP2;
		private System.Windows.Forms.TextBox txtP1;
		private System.Windows.Forms.TextBox txtP4;
		private System.Windows.Forms.Button btnToro;
		private System.Windows.Forms.Button btnCls;
		private System.Windows.Forms.Button btnGCls;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblLine1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblLength2;
		private System.Windows.Forms.Label lblLine2;
		private System.Windows.Forms.Label lblLength1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Drawing area docked into panel2. It first gets the parent form's XML as a background
		/// and, after a successful calculation, the intersection sketch.
		/// </summary>
		private uccZahyoPanel uccPanel = new uccZahyoPanel();
		/// <summary>
		/// Result boxes: UcTxP5X and UcTxP5Y show the intersection coordinates, and UcTxP5N holds
		/// either an error message or the name the user types before registering.
		/// </summary>
		private uccTextZahyo UcTxP5X = new uccTextZahyo();
		private uccTextZahyo UcTxP5Y = new uccTextZahyo();
		private uccTextZahyo UcTxP5N = new uccTextZahyo();
		/// <summary>
		/// Set false whenever a point name arrives and true when a direction/length is shown or an
		/// intersection is found. GridDataClear sets it false again, and KeisanShimashitayo exposes
		/// it.
		/// </summary>
		private bool bCalc = false;
		private int iInpType = 0;
		private string spointName = "";
		/// <summary>
		/// Receive coordinates only when iInpType is outside 0–3, so values sent after a finished
		/// calculation land here instead of in the point arrays.
		/// </summary>
		private double dpointX = 0;
		private double dpointY = 0;
		private double[] dpointAX = new double[4];
		private double[] dpointAY = new double[4];
		private XmlDocument pxDoc = new XmlDocument();
		/// <summary>
		/// Drawing handed to uccPanel: whatever the parent form's ZXDocument returns, replaced by
		/// an empty document after a successful calculation.
		/// </summary>
		private XmlDocument ppDoc = new XmlDocument();
		private XmlDocument pxSfc = new XmlDocument();
		/// <summary>
		/// Last print document, exposed through InsatsuUseXmlDocument; it stays an empty document
		/// until ResultPrintDocumentGet runs with at least one grid row.
		/// </summary>
		private XmlDocument pxPrn = new XmlDocument();
		/// <summary>
		/// Output options, replaced as a whole by KankyoSentai; index 3 enables the printed date, 4
		/// the printed time, and 5 the sketch on each page.
		/// </summary>
		private bool[] bSetKan = {true, true, true, true, true, true};
		private string sDocumentName = "";

		public ucChoko()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			// StartUp must come after InitializeComponent because it configures the panels,
			// buttons and grid the designer code creates.
			StartUp();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.dGridView = new System.Windows.Forms.DataGridView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnGCls = new System.Windows.Forms.Button();
			this.btnCls = new System.Windows.Forms.Button();
			this.btnToro = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtP4 = new System.Windows.Forms.TextBox();
			this.txtP3 = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtP2 = new System.Windows.Forms.TextBox();
			this.txtP1 = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblLine1 = new System.Windows.Forms.Label();
			this.lblLength1 = new System.Windows.Forms.Label();
			this.lblLine2 = new System.Windows.Forms.Label();
			this.lblLength2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).BeginInit();
			this.panel3.SuspendLayout();
			this.groupBox3.SuspendLayout();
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
			this.panel1.Padding = new System.Windows.Forms.Padding(3);
			this.panel1.Size = new System.Drawing.Size(555, 182);
			this.panel1.TabIndex = 0;
			// 
			// dGridView
			// 
			this.dGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGridView.Location = new System.Drawing.Point(263, 3);
			this.dGridView.Name = "dGridView";
			this.dGridView.RowTemplate.Height = 21;
			this.dGridView.Size = new System.Drawing.Size(285, 172);
			this.dGridView.TabIndex = 5;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.groupBox3);
			this.panel3.Controls.Add(this.groupBox2);
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(260, 172);
			this.panel3.TabIndex = 4;
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.AntiqueWhite;
			this.groupBox3.Controls.Add(this.btnGCls);
			this.groupBox3.Controls.Add(this.btnCls);
			this.groupBox3.Controls.Add(this.btnToro);
			this.groupBox3.Location = new System.Drawing.Point(4, 103);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(252, 69);
			this.groupBox3.TabIndex = 8;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "交点";
			// 
			// btnGCls
			// 
			this.btnGCls.BackColor = System.Drawing.Color.Yellow;
			this.btnGCls.Location = new System.Drawing.Point(202, 9);
			this.btnGCls.Name = "btnGCls";
			this.btnGCls.Size = new System.Drawing.Size(46, 28);
			this.btnGCls.TabIndex = 2;
			this.btnGCls.Text = "GC";
			this.btnGCls.UseVisualStyleBackColor = false;
			// 
			// btnCls
			// 
			this.btnCls.BackColor = System.Drawing.Color.Tan;
			this.btnCls.Location = new System.Drawing.Point(110, 9);
			this.btnCls.Name = "btnCls";
			this.btnCls.Size = new System.Drawing.Size(46, 28);
			this.btnCls.TabIndex = 1;
			this.btnCls.Text = "クリア";
			this.btnCls.UseVisualStyleBackColor = false;
			// 
			// btnToro
			// 
			this.btnToro.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.btnToro.Location = new System.Drawing.Point(156, 9);
			this.btnToro.Name = "btnToro";
			this.btnToro.Size = new System.Drawing.Size(46, 28);
			this.btnToro.TabIndex = 0;
			this.btnToro.Text = "登録";
			this.btnToro.UseVisualStyleBackColor = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblLength2);
			this.groupBox2.Controls.Add(this.lblLine2);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtP4);
			this.groupBox2.Controls.Add(this.txtP3);
			this.groupBox2.Location = new System.Drawing.Point(132, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(124, 94);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "直線２";
			// 
			// txtP4
			// 
			this.txtP4.Location = new System.Drawing.Point(48, 34);
			this.txtP4.Name = "txtP4";
			this.txtP4.Size = new System.Drawing.Size(72, 19);
			this.txtP4.TabIndex = 3;
			// 
			// txtP3
			// 
			this.txtP3.Location = new System.Drawing.Point(48, 12);
			this.txtP3.Name = "txtP3";
			this.txtP3.Size = new System.Drawing.Size(72, 19);
			this.txtP3.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblLength1);
			this.groupBox1.Controls.Add(this.lblLine1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txtP2);
			this.groupBox1.Controls.Add(this.txtP1);
			this.groupBox1.Location = new System.Drawing.Point(4, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(124, 94);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "直線１";
			// 
			// txtP2
			// 
			this.txtP2.Location = new System.Drawing.Point(48, 34);
			this.txtP2.Name = "txtP2";
			this.txtP2.Size = new System.Drawing.Size(72, 19);
			this.txtP2.TabIndex = 3;
			// 
			// txtP1
			// 
			this.txtP1.Location = new System.Drawing.Point(48, 12);
			this.txtP1.Name = "txtP1";
			this.txtP1.Size = new System.Drawing.Size(72, 19);
			this.txtP1.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 185);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(3);
			this.panel2.Size = new System.Drawing.Size(555, 241);
			this.panel2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "点３";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(25, 12);
			this.label2.TabIndex = 5;
			this.label2.Text = "点４";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 17);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(25, 12);
			this.label3.TabIndex = 5;
			this.label3.Text = "点１";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(19, 37);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(25, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "点２";
			// 
			// lblLine1
			// 
			this.lblLine1.Location = new System.Drawing.Point(6, 58);
			this.lblLine1.Name = "lblLine1";
			this.lblLine1.Size = new System.Drawing.Size(114, 12);
			this.lblLine1.TabIndex = 7;
			this.lblLine1.Text = "方向角：";
			// 
			// lblLength1
			// 
			this.lblLength1.Location = new System.Drawing.Point(21, 75);
			this.lblLength1.Name = "lblLength1";
			this.lblLength1.Size = new System.Drawing.Size(99, 12);
			this.lblLength1.TabIndex = 8;
			this.lblLength1.Text = "長さ：";
			// 
			// lblLine2
			// 
			this.lblLine2.Location = new System.Drawing.Point(6, 58);
			this.lblLine2.Name = "lblLine2";
			this.lblLine2.Size = new System.Drawing.Size(114, 12);
			this.lblLine2.TabIndex = 8;
			this.lblLine2.Text = "方向角：";
			// 
			// lblLength2
			// 
			this.lblLength2.Location = new System.Drawing.Point(21, 75);
			this.lblLength2.Name = "lblLength2";
			this.lblLength2.Size = new System.Drawing.Size(97, 12);
			this.lblLength2.TabIndex = 9;
			this.lblLength2.Text = "長さ：";
			// 
			// ucChoko
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "ucChoko";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(561, 429);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).EndInit();
			this.panel3.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writing this changes which slot the next ZahyoX/ZahyoY values go to and which text box
		/// the next ZahyoName fills.
		/// </summary>
		public int InputType
		{
			get
			{
				return iInpType;
			}
			set
			{
				iInpType = value;
			}
		}
		/// <summary>
		/// Must be set before ZahyoName for the same point, because ZahyoName advances the step;
		/// steps 0–3 write into dpointAX, and any other step writes into dpointX.
		/// </summary>
		public double ZahyoX
		{
			set
			{
				switch(iInpType)
				{
					case 0:
					case 1:
					case 2:
					case 3:
						dpointAX[iInpType] = value;
						break;
					default:
						dpointX = value;
						break;
				}
			}
		}
		public double ZahyoY
		{
			set
			{
				switch(iInpType)
				{
					case 0:
					case 1:
					case 2:
					case 3:
						dpointAY[iInpType] = value;
						break;
					default:
						dpointY = value;
						break;
				}
			}
		}
		/// <summary>
		/// Fills the text box for the current step, then advances the step. For the second point of
		/// a line, a name equal to the first point's name leaves the step where it was, so that
		/// point is entered again; otherwise the line's angle and length are shown. Step 4 triggers
		/// the intersection; names after that only raise the step further.
		/// </summary>
		public string ZahyoName
		{
			set
			{
				spointName = value;
				bCalc = false;
				switch(iInpType)
				{
					case 0:
						txtP1.Text = spointName;
						break;
					case 1:
						// The decrement cancels the increment below, so the next point again goes
						// to slot 1 and txtP2.
						if(txtP1.Text == spointName)
							iInpType--;
						else
						{
							txtP2.Text = spointName;
							// KakLengCalc reads slots iInpType-1 and iInpType, so it has to run
							// before the increment.
							KakLengCalc();
						}
						break;
					case 2:
						txtP3.Text = spointName;
						break;
					case 3:
						if(txtP3.Text == spointName)
							iInpType--;
						else
						{
							txtP4.Text = spointName;
							KakLengCalc();
						}
						break;
				}
				iInpType++;
				// Only the exact value 4 calculates; once the step is past 4, no calculation
				// happens until the step is reset.
				if(iInpType == 4)
					Calcuration();
			}
		}
		public string InsatsuUseDocumentName
		{
			get
			{
				return sDocumentName;
			}
		}
		public bool KeisanShimashitayo
		{
			get
			{
				return bCalc;
			}
		}
		/// <summary>
		/// Returns the document built by the last ResultPrintDocumentGet that had rows to print.
		/// </summary>
		public XmlDocument InsatsuUseXmlDocument
		{
			get
			{
				return pxPrn;
			}
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　画面の初期設定　　　　　　　　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void StartUp()
		{
			panel1.BackColor = System.Drawing.Color.Khaki;
			panel2.BackColor = System.Drawing.Color.LightPink;
			this.BackColor = System.Drawing.Color.Ivory;
			System.Drawing.Color clBack = System.Drawing.Color.BurlyWood;
			System.Drawing.Color clCBack = System.Drawing.Color.BlanchedAlmond;
			// Only the name box is editable (last argument false); the X and Y boxes are read-only
			// and are filled by Calcuration.
			UCPaneSet(ref UcTxP5N, ref groupBox3,  15,   5, 104, 22, 30, clBack, clCBack,  "点５",  HorizontalAlignment.Center, 3, 2, false);
			UCPaneSet(ref UcTxP5X, ref groupBox3,  40,   5, 120, 22, 24, clBack, clCBack,   "X",  HorizontalAlignment.Right, 3, 0, true);
			UCPaneSet(ref UcTxP5Y, ref groupBox3,  40, 128, 120, 22, 24, clBack, clCBack,   "Y",  HorizontalAlignment.Right, 3, 0, true);

			uccPanel.Parent = panel2;
			uccPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			uccPanel.UcBackColor = Color.SandyBrown;
			uccPanel.PnlBackColor = Color.SlateBlue;
			// The panel stays disabled until a calculation succeeds.
			uccPanel.Enabled = false;
			btnCls.Click += new EventHandler(TxtpointClear);
			btnToro.Click += new EventHandler(ResultToroku);
			btnGCls.Click += new EventHandler(GridDataClear);
			iInpType = 0;
			dGridView.BackgroundColor = Color.LightSkyBlue;
			dGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGridView.DefaultCellStyle.BackColor = Color.BlanchedAlmond;
			dGridView.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
			dGridView.GridColor = Color.Navy;
			// Rows come only from Calcuration, one per successful intersection.
			dGridView.AllowUserToAddRows = false;
			dGridView.RowHeadersWidth = 30;
			// Column order matters because the output builders read cells by index: P1–P4 are 0–3,
			// P5 is 4, X5/Y5 are 5–6, X1 through Y4 are 7–14, and ETC is 15.
			DataGridViewTextBoxColumn gCol = new DataGridViewTextBoxColumn();
			//gCol.HeaderText に指定する文字列の改行は vbLF とする
			gCol.HeaderText = "点１";
			gCol.Width = 50;
			gCol.Name = "P1";
			gCol.ReadOnly = true;
			gCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "点２";
			gCol.Width = 50;
			gCol.Name = "P2";
			gCol.ReadOnly = true;
			gCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "点３";
			gCol.Width = 50;
			gCol.Name = "P3";
			gCol.ReadOnly = true;
			gCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "点４";
			gCol.Width = 50;
			gCol.Name = "P4";
			gCol.ReadOnly = true;
			gCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "交点";
			gCol.Width = 55;
			gCol.Name = "P5";
			// The intersection name is the only editable visible column. ResultToroku also writes
			// it, and it can stay null, which every builder checks for.
			gCol.ReadOnly = false;
			gCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "X";
			gCol.Width = 60;
			gCol.Name = "X5";
			gCol.ReadOnly = true;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "Y";
			gCol.Width = 60;
			gCol.Name = "Y5";
			gCol.ReadOnly = true;
			dGridView.Columns.Add(gCol);

			// Hidden columns keep the input coordinates as three-decimal strings for the print,
			// CSV and SFC builders.
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "X1";
			gCol.Width = 60;
			gCol.Name = "X1";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "Y1";
			gCol.Width = 60;
			gCol.Name = "Y1";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "X2";
			gCol.Width = 60;
			gCol.Name = "X2";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "Y2";
			gCol.Width = 60;
			gCol.Name = "Y2";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "X3";
			gCol.Width = 60;
			gCol.Name = "X3";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "Y3";
			gCol.Width = 60;
			gCol.Name = "Y3";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "X4";
			gCol.Width = 60;
			gCol.Name = "X4";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "Y4";
			gCol.Width = 60;
			gCol.Name = "Y4";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			// ETC holds eight comma-separated values written by Calcuration: angle 1, length 1,
			// angle 2, length 2, then k1, h1, k2, h2.
			gCol = new DataGridViewTextBoxColumn();
			gCol.HeaderText = "ETC";
			gCol.Name = "ETC";
			gCol.Visible = false;
			dGridView.Columns.Add(gCol);
			ToolTip tTip = new ToolTip();
			tTip.SetToolTip(btnGCls,"グリッドのクリア");
			tTip.SetToolTip(btnCls,"計算のクリア");
			tTip.SetToolTip(btnToro,"座標の登録(点名が必要)");
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　計算『ＵＣＣＴＥＸＴＺＡＨＹＯ』プロパティ設定　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void UCPaneSet(ref uccTextZahyo ucTZ, ref GroupBox gBox, int iTop, int iLeft, int iWidth, int iHeight,int iCWidth, Color cBack,Color cCBack, string sCaps, HorizontalAlignment hAlign, int iKet, int iType, bool bRead)
		{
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

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　計算の処理　　　　　　　　　　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void Calcuration()
		{
			double k1 = 0;
			double k2 = 0;
			double h1 = 0;
			double h2 = 0;
			double dax = dpointAX[0];
			double day = dpointAY[0];
			double dbx = dpointAX[1];
			double dby = dpointAY[1];
			double dcx = dpointAX[2];
			double dcy = dpointAY[2];
			double ddx = dpointAX[3];
			double ddy = dpointAY[3];
			double dKoux, dKouy;
			int iType = 0;

			dKoux = 0;
			dKouy = 0;
			string sMsg = "";
			// Cleared first so that every unsolvable case leaves bCalc false.
			bCalc = false;
			if (dax == dbx)
			{
				//直線１、二つの頂点が垂直
				if (day == dby)
				{
					//一つの頂点を指示
					iType =  10;
				}
				else
				{
					iType =  20;
				}
			}
			else
			{
				if (day == dby)
				{
					iType =  30;
					h1 = day;
				}
				else
				{
					iType =  40;
					k1 = (day - dby) / (dax - dbx);
					h1 = day - k1 * dax;
				}
			}
			if (dcx == ddx)
			{
				//直線２、二つの頂点が垂直
				if (dcy == ddy)
				{
					//一つの頂点を指示
					iType++;
				}
				else
				{
					iType += 2;
				}
			}
			else
			{
				//直線２、一つの頂点が水平
				if (dcy == ddy)
				{
					iType += 3;
					h2 = dcy;
				}
				else
				{
					iType += 4;
					k2 = (dcy - ddy) / (dcx - ddx);
					h2 = dcy - k2 * dcx;
				}
			}
			// All sixteen codes are handled: any code containing 1 cannot be solved, 22 and 33 are
			// parallel, and the mixed cases put the constant coordinate of one line into the other
			// line's equation.
			switch(iType)
			{
				case 11:
				case 12:
				case 13:
				case 14:
				case 21:
				case 31:
				case 41:
					//計算不能
					sMsg = "計測不能";
					break;
				case 22:
				case 33:
					//平行
					sMsg = "平行線";
					break;
				case 23:
					dKoux = dax;
					dKouy = dcy;
					bCalc = true;
					break;
				case 32:
					dKoux = dcx;
					dKouy = day;
					bCalc = true;
					break;
				case 24:
					dKoux = dax;
					dKouy = dax * k2 + h2;
					bCalc = true;
					break;
				case 34:
					dKoux = (day - h2) / k2;
					dKouy = day;
					bCalc = true;
					break;
				case 42:
					dKoux = dcx;
					dKouy = dcx * k1 + h1;
					bCalc = true;
					break;
				case 43:
					dKoux = (dcy - h1) / k1;
					dKouy = dcy;
					bCalc = true;
					break;
				case 44:
					// Equal slopes, identical lines included, are reported as parallel.
					if(k1 == k2)
						sMsg = "平行線";
					else
					{
						dKoux = (h2 - h1) / (k1 - k2);
						dKouy = k1 * dKoux + h1;
						bCalc = true;
					}
					break;
			}
			// The name box shows the error text (empty on success), and both coordinate boxes are
			// blanked before the outcome is used.
			UcTxP5N.KakudoString = sMsg;
			UcTxP5X.KakudoString = "";
			UcTxP5Y.KakudoString = "";
			//uccPanelの背景図を作成
			pXmlDocGet();
			uccPanel.GraphXml = ppDoc;
			uccPanel.Refresh();
			uccPanel.Enabled = false;
			// On failure no grid row is added and only the message remains visible.
			if(!bCalc)
				return;
			UcTxP5X.ZahyoValue = dKoux;
			UcTxP5Y.ZahyoValue = dKouy;
			// Clearing the name box leaves it ready for the user to type the intersection name
			// before registering.
			UcTxP5N.KakudoString = "";
			//uccPanelにグラフ画像を表示する
			uccPanel.Enabled = true;
			// ppDoc is replaced with an empty document; the sketch reaches the panel directly from
			// xmake below.
			ppDoc = null;
			ppDoc = new XmlDocument();
			//作図XMLを作成する
			clsXmlDocMake xmake = new clsXmlDocMake();
			xmake.MakeDeclaration();
			xmake.MakeRootElement("msgazo");
			//直線１
			xmake.MakeItems("line");
			xmake.AddAttribute("color", "Red");
			xmake.AddAttribute("width", "1");
			string st = dpointAX[0].ToString() + "," + dpointAY[0].ToString() + ";" + dKoux.ToString() + "," + dKouy.ToString();
			xmake.AddInnerText(st);
			xmake.MakeItems();
			//直線２
			xmake.MakeItems("line");
			xmake.AddAttribute("color", "Red");
			xmake.AddAttribute("width", "1");
			st = dpointAX[2].ToString() + "," + dpointAY[2].ToString() + ";" + dKoux.ToString() + "," + dKouy.ToString();
			xmake.AddInnerText(st);
			xmake.MakeItems();
			//交点
			xmake.MakeItems("text");
			xmake.AddAttribute("color", "White");
			xmake.AddAttribute("font", "");
			xmake.AddAttribute("size", "10");
			xmake.AddAttribute("txt", "交点");
			st = dKoux.ToString() + "," + dKouy.ToString();
			xmake.AddInnerText(st);
			xmake.MakeItems();
			//直線１
			xmake.MakeItems("line");
			xmake.AddAttribute("color", "Yellow");
			xmake.AddAttribute("width", "2");
			st = dpointAX[0].ToString() + "," + dpointAY[0].ToString() + ";" + dpointAX[1].ToString() + "," + dpointAY[1].ToString();
			xmake.AddInnerText(st);
			xmake.MakeItems();
			//直線２
			xmake.MakeItems("line");
			xmake.AddAttribute("color", "Yellow");
			xmake.AddAttribute("width", "2");
			st = dpointAX[2].ToString() + "," + dpointAY[2].ToString() + ";" + dpointAX[3].ToString() + "," + dpointAY[3].ToString();
			xmake.AddInnerText(st);
			xmake.MakeItems();
			//各点
			//pointと序数の取得
			for(int li = 0; li < 4; li++)
			{
				xmake.MakeItems("point");
				xmake.AddAttribute("color", "Cyan");
				st = dpointAX[li].ToString() + "," + dpointAY[li].ToString();
				xmake.AddInnerText(st);
				xmake.MakeItems();
				xmake.MakeItems("text");
				xmake.AddAttribute("color", "Cyan");
				xmake.AddAttribute("font", "");
				xmake.AddAttribute("size", "10");
				string sp = "";
				switch(li)
				{
					case 0:
						sp = txtP1.Text;
						break;
					case 1:
						sp = txtP2.Text;
						break;
					case 2:
						sp = txtP3.Text;
						break;
					case 3:
						sp = txtP4.Text;
						break;
				}
				xmake.AddAttribute("txt", sp);
				// The name label uses the same coordinates as its point.
				xmake.AddInnerText(st);
				xmake.MakeItems();
			}
			xmake.MakeRootElement();
			uccPanel.GraphXml = xmake.XDocument;
			uccPanel.Refresh();

			xmake = null;

			//値を各グリッドにセットしてゆく
			int iGyoNum = 0;
			// Each successful calculation appends exactly one row, and iGyoNum is that new last
			// row.
			dGridView.Rows.Add();
			iGyoNum = dGridView.Rows.Count-1;
			dGridView["P1",iGyoNum].Value = txtP1.Text;
			dGridView["P2",iGyoNum].Value = txtP2.Text;
			dGridView["P3",iGyoNum].Value = txtP3.Text;
			dGridView["P4",iGyoNum].Value = txtP4.Text;
			dGridView["X1",iGyoNum].Value = (dpointAX[0]).ToString("0.000");
			dGridView["Y1",iGyoNum].Value = (dpointAY[0]).ToString("0.000");
			dGridView["X2",iGyoNum].Value = (dpointAX[1]).ToString("0.000");
			dGridView["Y2",iGyoNum].Value = (dpointAY[1]).ToString("0.000");
			dGridView["X3",iGyoNum].Value = (dpointAX[2]).ToString("0.000");
			dGridView["Y3",iGyoNum].Value = (dpointAY[2]).ToString("0.000");
			dGridView["X4",iGyoNum].Value = (dpointAX[3]).ToString("0.000");
			dGridView["Y4",iGyoNum].Value = (dpointAY[3]).ToString("0.000");
			// X5 and Y5 take the result boxes' text rather than dKoux/dKouy, so the grid stores
			// what the boxes display after ZahyoValue was set.
			dGridView["X5",iGyoNum].Value = UcTxP5X.KakudoString;
			dGridView["Y5",iGyoNum].Value = UcTxP5Y.KakudoString;
			string sEtc;
			// The Substring calls rely on KakLengCalc having written both labels, which the normal
			// input sequence does before step 4. They skip the five-character angle prefix and the
			// four-character length prefix and drop the trailing "m".
			sEtc = lblLine1.Text.Substring(5) + "," + lblLength1.Text.Substring(4,lblLength1.Text.Length-5) + "," + lblLine2.Text.Substring(5) + "," + lblLength2.Text.Substring(4,lblLength2.Text.Length-5) + ","
						+ k1.ToString() + "," + h1.ToString() + "," + k2.ToString() + "," + h2.ToString();
			dGridView["ETC",iGyoNum].Value = sEtc;		// 各，条件，直線１直線２の長さ，方向角
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　親画面にある自身のXmlDocumentをコピー　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void pXmlDocGet()
		{
			// The host form must be a frmCalcData, and ppDoc takes whatever document its
			// ZXDocument returns.
			frmCalcData oDoc = (frmCalcData)this.ParentForm;
			ppDoc = oDoc.ZXDocument;
			oDoc = null;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　直線の２点から長さ方向角（度分秒のラベル表示を）　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void KakLengCalc()
		{
			double x1 = dpointAX[iInpType-1];
			double y1 = dpointAY[iInpType-1];
			double x2 = dpointAX[iInpType];
			double y2 = dpointAY[iInpType];
			double dx = x2 - x1;
			double dy = y2 - y1;

			double length = Math.Sqrt(dx * dx + dy * dy);
			// Angle from the +X axis toward +Y in degrees: Atan2 gets (dx, dy), and 90 minus that
			// equals the usual atan2(dy, dx). Example: dx=1, dy=-1 gives 90-135 = -45, which is
			// shifted to 315.
			double kaku = 90 - (Math.Atan2(dx,dy) * 180 / Math.PI);
			if(kaku < 0)
				kaku += 360;
			// Coincident points have no direction, so 0 is reported instead of the 90 the formula
			// would give.
			if(dx == 0 && dy == 0) kaku = 0;
			// Degrees, minutes and seconds are split off through fixed-width strings. Example:
			// 45.5125 gives kakD 45; 0.5125·60 = 30.75 gives kakF 30; 0.75·60 = 45 gives kakB 45,
			// shown as 45-30-45.
			string sKaku = kaku.ToString("0000.0000");
			int kakD = Convert.ToInt32(sKaku.Substring(0,4));
			double ddd = kaku - Convert.ToDouble(kakD);
			ddd *= 60;
			sKaku = ddd.ToString("00.0000");
			int kakF = Convert.ToInt32(sKaku.Substring(0,2));
			ddd -= Convert.ToDouble(kakF);
			ddd *= 60;
			int kakB = Convert.ToInt32(ddd);
			// Convert.ToInt32 rounds, so the seconds can come out as 60; these two checks carry
			// that into minutes and then degrees.
			if(kakB == 60) { kakB = 0; kakF++; }
			if(kakF == 60) { kakF = 0; kakD++; }
			if(iInpType == 1)
			{
				lblLine1.Text = "方向角： " + kakD + "-" + kakF.ToString("00") + "-" + kakB.ToString("00");
				lblLength1.Text = "長さ： " + length.ToString("0.000") + " m";
			}
			else
			{
				lblLine2.Text = "方向角： " + kakD + "-" + kakF.ToString("00") + "-" + kakB.ToString("00");
				lblLength2.Text = "長さ： " + length.ToString("0.000") + " m";
			}
			// Lets KeisanShimashitayo report true as soon as one line's measurement is shown.
			bCalc = true;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　印刷文章作成クラスの呼び出し　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		public System.Drawing.Printing.PrintDocument ResultPrintDocumentGet()
		{
			// With an empty grid, this fresh PrintDocument is returned unchanged, and pxPrn and
			// sDocumentName keep their earlier values.
			System.Drawing.Printing.PrintDocument pDoc = new System.Drawing.Printing.PrintDocument();
			clsXmlDocMake xmake = new clsXmlDocMake();
			PrinDocMake pMake = new PrinDocMake();
			string docNames = "";
			string sPage = "";
			string sTitle = "";
			string sHiduke = "";
			string[] prnData = { "", "", "", "", "", "", "", "", "", "" };
			int iPage = 0;

			sTitle = "直　線　交　点　計　算　書";
			if(bSetKan[3])
				sHiduke = DateTime.Now.ToLongDateString();
			if(bSetKan[4])
				sHiduke = sHiduke + "  " + DateTime.Now.ToLongTimeString();
			if(dGridView.Rows.Count > 0)
			{
				xmake.MakeDeclaration();
				xmake.MakeRootElement("chohyo");
				xmake.MakeVersion("2.0");
				xmake.MakeSettings("A4","true","false","default","1","false");
				iPage = 0;
				// Each grid row becomes one page: the shared header, the row's values at fixed
				// positions, and the sketch if enabled. A page break goes between rows but not
				// after the last one.
				for(int li = 0; li < dGridView.Rows.Count; li++)
				{
					iPage++;
					sPage = "Page :  " + iPage.ToString();
					PrnPageHead(xmake, 27, sTitle, sPage, sHiduke);
					xmake.AddItems("text", dGridView[0,li].Value.ToString(),"48,40;30,7","");
					xmake.AddItems("text", dGridView[1,li].Value.ToString(),"48,48;30,7","");
					xmake.AddItems("text", dGridView[2,li].Value.ToString(),"48,56;30,7","");
					xmake.AddItems("text", dGridView[3,li].Value.ToString(),"48,64;30,7","");
					// The intersection name is optional, and a null P5 cell is simply not printed.
					if(dGridView[4,li].Value != null)
						xmake.AddItems("text", dGridView[4,li].Value.ToString(),"190,105;30,7","");
					// Column indexes 5–14 give prnData[0..1] = X5, Y5 and prnData[2..9] = X1, Y1
					// through X4, Y4.
					for(int lj = 0; lj < 10; lj++)
						prnData[lj] = dGridView[lj+5,li].Value.ToString();
					xmake.AddItems("textformat","far,,");
					xmake.AddItems("text", prnData[0],"205,125;25,7","");
					xmake.AddItems("text", prnData[1],"245,125;25,7","");
					xmake.AddItems("text", prnData[2],"90,40;25,7","");
					xmake.AddItems("text", prnData[3],"125,40;25,7","");
					xmake.AddItems("text", prnData[4],"90,48;25,7","");
					xmake.AddItems("text", prnData[5],"125,48;25,7","");
					xmake.AddItems("text", prnData[6],"90,56;25,7","");
					xmake.AddItems("text", prnData[7],"125,56;25,7","");
					xmake.AddItems("text", prnData[8],"90,64;25,7","");
					xmake.AddItems("text", prnData[9],"125,64;25,7","");
					string[] pdd;
					// ETC splits into angle 1, length 1, angle 2, length 2 and the coefficients
					// k1, h1, k2, h2. The coefficients land beside the "y = … x + …" captions from
					// PrnPageHead.
					pdd = dGridView[15,li].Value.ToString().Split(new char[] {','});
					xmake.AddItems("text", pdd[0],"195,48;25,7","");
					xmake.AddItems("text", pdd[1],"245,48;25,7","");
					xmake.AddItems("text", pdd[2],"195,64;25,7","");
					xmake.AddItems("text", pdd[3],"245,64;25,7","");
					xmake.AddItems("text", pdd[4],"180,85;40,7","");
					xmake.AddItems("text", pdd[5],"235,85;40,7","");
					xmake.AddItems("text", pdd[6],"180,95;40,7","");
					xmake.AddItems("text", pdd[7],"235,95;40,7","");
					// Distance from the intersection to each input point, computed from the grid's
					// three-decimal strings.
					xmake.AddItems("text", TenkaraKyori(prnData[0],prnData[1],prnData[2],prnData[3]),"205,136;35,7","");
					xmake.AddItems("text", TenkaraKyori(prnData[0],prnData[1],prnData[4],prnData[5]),"205,144;35,7","");
					xmake.AddItems("text", TenkaraKyori(prnData[0],prnData[1],prnData[6],prnData[7]),"205,152;35,7","");
					xmake.AddItems("text", TenkaraKyori(prnData[0],prnData[1],prnData[8],prnData[9]),"205,160;35,7","");
					if(bSetKan[5])
					{
						//図面作成だよ
						PrnGraphMake(xmake, li);
					}
					if(li < dGridView.Rows.Count - 1)
						xmake.NewPageMake();
				}
				xmake.MakeItems(true);
				// prnData is reused for the name parts. docNames is still empty here, so the name
				// is the year, two-digit month, day, hour, minute and second run together.
				prnData = new string[] {docNames
											,DateTime.Now.Year.ToString()
											,DateTime.Now.Month.ToString("00") 
											,DateTime.Now.Day.ToString("00")
											,DateTime.Now.Hour.ToString("00")
											,DateTime.Now.Minute.ToString("00")
											,DateTime.Now.Second.ToString("00")
									   };
				docNames = prnData[0] + prnData[1] + prnData[2] + prnData[3] + prnData[4] + prnData[5] + prnData[6];
				xmake.MakeRootElement();
				pMake.XDocument = xmake.XDocument;
				pMake.DocumentName = docNames;
				pMake.ReturnPrintDocument();
				pDoc = pMake.PDocument;
				// Kept so that InsatsuUseXmlDocument and InsatsuUseDocumentName return the same
				// document and name later.
				pxPrn = xmake.XDocument;
				sDocumentName = docNames;
				xmake = null;
				pMake = null;
			}
			return pDoc;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　印刷文章のヘッダー部分　　　　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void PrnPageHead(clsXmlDocMake cXml, int iGyoNum, string sTitle, string sPage, string sHiduke)
		{
			//基礎とベース
			cXml.MakeItems(false);
			// The frame is the same on every page: the title, the optional page number and date,
			// and the captions whose values ResultPrintDocumentGet places at matching positions.
			cXml.AddItems("font", "ＭＳ ゴシック, 15, 2,");
			cXml.AddItems("textformat", "center,center,false");
			cXml.AddItems("text", sTitle,"80,24;130,9","");
			cXml.AddItems("font", ", 10, 1,");
			cXml.AddItems("textformat", "far,,");
			// An empty page or date string is left off the page.
			if(sPage != "")
				cXml.AddItems("text",sPage,"220,10;65,6","");
			if(sHiduke != "")
				cXml.AddItems("text",sHiduke,"200,17;85,7","");
			cXml.AddItems("textformat", "near,,");
			cXml.AddItems("text", "直線１","15,40;20,7","");
			cXml.AddItems("text", "点１：","35,40;20,7","");
			cXml.AddItems("text", "X =","85,40;20,7","");
			cXml.AddItems("text", "Y =","120,40;20,7","");
			cXml.AddItems("text", "点２：","35,48;20,7","");
			cXml.AddItems("text", "X =","85,48;20,7","");
			cXml.AddItems("text", "Y =","120,48;20,7","");
			cXml.AddItems("text", "方向角","180,48;20,7","");
			cXml.AddItems("text", "長さ","240,48;20,7","");
			cXml.AddItems("text", "直線２","15,56;20,7","");
			cXml.AddItems("text", "点３：","35,56;20,7","");
			cXml.AddItems("text", "X =","85,56;20,7","");
			cXml.AddItems("text", "Y =","120,56;20,7","");
			cXml.AddItems("text", "点４：","35,64;30,7","");
			cXml.AddItems("text", "X =","85,64;20,7","");
			cXml.AddItems("text", "Y =","120,64;20,7","");
			cXml.AddItems("text", "方向角","180,64;20,7","");
			cXml.AddItems("text", "長さ","240,64;20,7","");
			cXml.AddItems("text", "交点：","175,117;20,7","");
			cXml.AddItems("text", "X =","200,125;20,7","");
			cXml.AddItems("text", "Y =","240,125;20,7","");
			// A large brace groups the two line equations printed beside it.
			cXml.AddItems("font", "ＭＳ 明朝, 50, 1,");
			cXml.AddItems("text", "{","156,85;20,20","");
			cXml.AddItems("font", "ＭＳ ゴシック, 10, 1,");
			cXml.AddItems("text", "ｙ =","170,85;12,7","");
			cXml.AddItems("text", "ｙ =","170,95;12,7","");
			cXml.AddItems("text", "ｘ ＋","222,85;18,7","");
			cXml.AddItems("text", "ｘ ＋","222,95;18,7","");
			cXml.AddItems("text", "点１からの距離","190,136;40,7","");
			cXml.AddItems("text", "点２からの距離","190,144;40,7","");
			cXml.AddItems("text", "点３からの距離","190,152;40,7","");
			cXml.AddItems("text", "点４からの距離","190,160;40,7","");
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　印刷文章の図面部分　　　　　　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void PrnGraphMake(clsXmlDocMake cXml, int iCnt)
		{
			double ddx, ddy;
			double dWari;
			double dBasX, dBasY, dVX, dVY;
			string sKood1, sKood2, sKooTxt, sKood3, sKood4, sKooTxt1;

			// The centre and scale come from the bounding box of the row's five points.
			PrnGraphUseCenterCalc(out ddx, out ddy, out dWari, iCnt);
			dBasX = 135;
			dBasY = 80;
			cXml.AddItems("font", ", 10, 1,");
			cXml.AddItems("textformat", "near,,");
			dVX = Convert.ToDouble(dGridView["X1",iCnt].Value);
			dVY = Convert.ToDouble(dGridView["Y1",iCnt].Value);
			// Maps a grid point onto the page: Y becomes the first printed coordinate and negated
			// X the second, scaled by dWari around (80, 135) in printed order. Example: centre
			// (100, 200), dWari 1, X=110, Y=205 gives dVX 125 and dVY 85, printed as "85,125".
			dVX = -(dVX - ddx)/ dWari + dBasX;
			dVY = (dVY - ddy)/ dWari + dBasY;
			sKooTxt = dVY.ToString() + "," + dVX.ToString();
			cXml.AddItems("text", dGridView["P1",iCnt].Value.ToString(), sKooTxt + ";26,5","");
			dVX = Convert.ToDouble(dGridView["X2",iCnt].Value);
			dVY = Convert.ToDouble(dGridView["Y2",iCnt].Value);
			dVX = -(dVX - ddx)/ dWari + dBasX;
			dVY = (dVY - ddy)/ dWari + dBasY;
			// sKood1 becomes the segment from point 1 to point 2; sKood3 starts at point 1 and is
			// completed with the intersection further down.
			sKood1 = sKooTxt + "," + dVY.ToString()+ "," + dVX.ToString();
			sKood3 = sKooTxt + ",";
			sKooTxt = dVY.ToString() + "," + dVX.ToString();
			cXml.AddItems("text", dGridView["P2",iCnt].Value.ToString(), sKooTxt + ";26,5","");
			dVX = Convert.ToDouble(dGridView["X3",iCnt].Value);
			dVY = Convert.ToDouble(dGridView["Y3",iCnt].Value);
			dVX = -(dVX - ddx)/ dWari + dBasX;
			dVY = (dVY - ddy)/ dWari + dBasY;
			sKooTxt = dVY.ToString() + "," + dVX.ToString();
			cXml.AddItems("text", dGridView["P3",iCnt].Value.ToString(), sKooTxt + ";26,5","");
			dVX = Convert.ToDouble(dGridView["X4",iCnt].Value);
			dVY = Convert.ToDouble(dGridView["Y4",iCnt].Value);
			dVX = -(dVX - ddx)/ dWari + dBasX;
			dVY = (dVY - ddy)/ dWari + dBasY;
			// sKood2 becomes the segment from point 3 to point 4; sKood4 starts at point 3 and
			// also ends at the intersection.
			sKood2 = sKooTxt + "," + dVY.ToString()+ "," + dVX.ToString();
			sKood4 = sKooTxt + ",";
			sKooTxt = dVY.ToString() + "," + dVX.ToString();
			cXml.AddItems("text", dGridView["P4",iCnt].Value.ToString(), sKooTxt + ";26,5","");
			dVX = Convert.ToDouble(dGridView["X5",iCnt].Value);
			dVY = Convert.ToDouble(dGridView["Y5",iCnt].Value);
			dVX = -(dVX - ddx)/ dWari + dBasX;
			dVY = (dVY - ddy)/ dWari + dBasY;
			sKooTxt = dVY.ToString() + "," + dVX.ToString();
			sKood3 = sKood3 + sKooTxt;
			sKood4 = sKood4 + sKooTxt;
			// An unnamed intersection is labelled with the default caption.
			if(dGridView["P5",iCnt].Value == null)
				sKooTxt1 = "交点";
			else
				sKooTxt1 = dGridView["P5",iCnt].Value.ToString();
			cXml.AddItems("text", sKooTxt1, sKooTxt + ";26,5","");
			// Thin green lines join point 1 and point 3 to the intersection, and thicker black
			// lines draw the two input segments.
			cXml.AddItems("lineset", "green,,0.1");
			cXml.AddItems("line", sKood3);
			cXml.AddItems("line", sKood4);
			cXml.AddItems("lineset", "black,,0.3");
			cXml.AddItems("line", sKood1);
			cXml.AddItems("line", sKood2);
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　印刷文章の座標縮小尺比計算　　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void PrnGraphUseCenterCalc(out double dCentX, out double dCentY, out double dWari, int iCnt)
		{
			// Finds the bounding box of the intersection (X5, Y5) and the four input points;
			// li·2+1 and li·2+2 for li 3–6 reach columns 7–14.
			double dMaxX, dMaxY, dMinX, dMinY, dSX, dSY;

			dMaxX = Convert.ToDouble(dGridView["X5",iCnt].Value);
			dMaxY = Convert.ToDouble(dGridView["Y5",iCnt].Value);
			dMinX = dMaxX;
			dMinY = dMaxY;
			for(int li = 3; li <= 6; li++)
			{
				dSX = Convert.ToDouble(dGridView[li * 2 + 1,iCnt].Value);
				dSY = Convert.ToDouble(dGridView[li * 2 + 2,iCnt].Value);
				dMaxX = Math.Max(dMaxX, dSX);
				dMaxY = Math.Max(dMaxY, dSY);
				dMinX = Math.Min(dMinX, dSX);
				dMinY = Math.Min(dMinY, dSY);
			}
			dCentX = (dMaxX + dMinX)/2;
			dCentY = (dMaxY + dMinY)/2;
			// Scale is the larger of X span/95 and Y span/125, so X fits in 95 page units and Y in
			// 125. Example: spans 190 and 100 give 2 and 0.8, so dWari = 2. If all five points
			// coincide, both spans are zero and 1 prevents a division by zero.
			dSX = (dMaxX - dMinX)/ 95;
			dSY = (dMaxY - dMinY)/ 125;
			dWari = Math.Max(dSX, dSY);
			if(dWari == 0)
				dWari = 1;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　環境設定の格納　　　　　　　　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		public void KankyoSentai(bool[] bSet)
		{
			// Keeps the caller's array itself, so later changes by the caller show up here; it
			// needs at least six entries because index 5 is read.
			bSetKan = bSet;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　角度の変換は、引数と状況により取扱いを変える　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//　　dKak:変更の対象の値
		//　　iType: 1：文字　2：真北ラジアン　0：その他
		private double KakudoValueChange(double dKak,int iType)
		{
			// Converts between decimal degrees and a packed degrees.minutes-seconds number
			// (D.MMSS), with the direction chosen by iType.
			double dJoji;
			double ddFun,ddByo;
			double dm;
			string sBuf;

			switch(iType)
			{
				// Unpacks D.MMSS: 45.3015 formats as "00045.3015", giving 45 + 30/60 + 15/3600 ≈
				// 45.5042.
				case 1:
					sBuf = dKak.ToString("00000.0000");
					dJoji = Convert.ToDouble(sBuf.Substring(0, 5));
					dJoji += Convert.ToDouble(sBuf.Substring(6, 2)) / 60;
					dJoji += Convert.ToDouble(sBuf.Substring(8, 2)) / 3600;
					break;
				case 2:
					// Only one 360 shift is applied in either direction before packing.
					dm = dKak;
					if(dm > 360)
						dm = dm - 360;
					if(dm < 0)
						dm = dm + 360;
					dJoji = Math.Floor(dm);
					// The fraction is rounded to whole seconds. Example: 45.5125 gives 1845 s,
					// split into 1800 (30 min) and 45 s, packed as 45 + 0.30 + 0.0045 = 45.3045. A
					// full 3600 s becomes the next whole degree.
					ddFun = Math.Round((dm - dJoji) * 3600, 0);
					if(ddFun == 3600)
					{
						dJoji++;
					}
					else
					{
						ddByo = ddFun % 60;
						ddFun = ddFun - ddByo;
						dJoji = dJoji + ddFun / 6000;
						dJoji = dJoji + ddByo / 10000;
					}
					break;
				default:
					//0
					dJoji = Math.Floor(dKak);
					ddFun = Math.Round((dKak - dJoji) * 3600,0);
					if(ddFun == 3600)
					{
						dJoji++;
					}
					else
					{
						// Same packing as case 2: whole minutes over 100 plus the remaining
						// seconds over 10000.
						dJoji = dJoji + Math.Floor(ddFun / 60) / 100;
						dJoji = dJoji + (ddFun % 60) / 10000;
					}
					break;
			}
			return dJoji;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　二点間の距離を求める　　　　　　　　　　　　　　　　　　　　 　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private string TenkaraKyori(string sX1, string sY1, string sX2, string sY2)
		{
			double dX1, dY1, dX2, dY2, dKyo;
			double xsa, ysa;

			// Parses with the current culture, and a non-numeric string throws; callers pass the
			// grid's formatted coordinates.
			dX1 = Convert.ToDouble(sX1);
			dY1 = Convert.ToDouble(sY1);
			dX2 = Convert.ToDouble(sX2);
			dY2 = Convert.ToDouble(sY2);
			xsa = dX1 - dX2;
			ysa = dY1 - dY2;
			dKyo = Math.Sqrt(xsa * xsa + ysa * ysa);
			// Rounded to three decimals, the same precision as the stored coordinates.
			return dKyo.ToString("0.000");
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　ＣＳＶ出力用のＸｍｌＤｏｃｕｍｅｎｔを作成する　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		public XmlDocument CsvUseDocumentMake()
		{
			string[] sDt = {"", "", "", "", "", "", "", "", "", ""};
			string sCoo;
			clsXmlDocMake txmake;
			string[] sCe;

			// Rebuilt from the grid on every call. The first row is the header, and each grid row
			// adds eleven rows of six comma-separated fields.
			pxDoc = new XmlDocument();
			txmake = new clsXmlDocMake();
			txmake.MakeDeclaration();
			txmake.MakeRootElement("csvuse");
			txmake.AddItem1("row","項目,名称等,Ｘ座標,Ｙ座標,角度,長さ");
			for(int li = 0; li < dGridView.Rows.Count; li++)
			{
				// Without a P5 name, "(交点)" goes into the name field; with one, the typed name is
				// used.
				sCoo = ",(交点),";
				if(dGridView[4,li].Value != null)
					sCoo = "交点," + dGridView[4,li].Value.ToString() + ",";
				sCe = dGridView[15,li].Value.ToString().Split(new char[] {','});
				for(int lj = 0; lj < 10; lj++)
					sDt[lj] = dGridView[lj+5,li].Value.ToString();
				txmake.AddItem1("row", "直線１　点１," + dGridView[0,li].Value.ToString() + "," + sDt[2] + "," + sDt[3] + ",,");
				txmake.AddItem1("row", "　　　　点２," + dGridView[1,li].Value.ToString() + "," + sDt[4] + "," + sDt[5] + "," + sCe[0] + "," + sCe[1]);
				txmake.AddItem1("row", "直線２　点３," + dGridView[2,li].Value.ToString() + "," + sDt[6] + "," + sDt[7] + ",,");
				txmake.AddItem1("row", "　　　　点４," + dGridView[3,li].Value.ToString() + "," + sDt[8] + "," + sDt[9] + "," + sCe[2] + "," + sCe[3]);
				txmake.AddItem1("row", sCoo + sDt[0] + "," + sDt[1] + ",,");
				txmake.AddItem1("row", ",点１からの距離,,,," + TenkaraKyori(sDt[0],sDt[1],sDt[2],sDt[3]));
				txmake.AddItem1("row", ",点２からの距離,,,," + TenkaraKyori(sDt[0],sDt[1],sDt[4],sDt[5]));
				txmake.AddItem1("row", ",点３からの距離,,,," + TenkaraKyori(sDt[0],sDt[1],sDt[6],sDt[7]));
				txmake.AddItem1("row", ",点４からの距離,,,," + TenkaraKyori(sDt[0],sDt[1],sDt[8],sDt[9]));
				// sCe[4..7] are k1, h1, k2, h2, written as the two line equations.
				txmake.AddItem1("row", ",直線式　ｙ＝ " + sCe[4] + " ｘ　＋ " + sCe[5] +",,,,");
				txmake.AddItem1("row", ",　　　　ｙ＝ " + sCe[6] + " ｘ　＋ " + sCe[7] +",,,,");
			}
			txmake.MakeRootElement();
			pxDoc = txmake.XDocument;
			txmake = null;
			return pxDoc;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　SFC出力用のＸｍｌＤｏｃｕｍｅｎｔを作成する　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		public XmlDocument SfcUseDocumentMake()
		{
			string[] sDt = {"", "", "", "", "", "", "", "", "", ""};
			double dA, dF;
			string sSfcLine;
			clsXmlDocMake txmake;

			// Rebuilt from the grid on each call. For each line of a row, an LA/LG pair runs from
			// the intersection to the nearer input point, followed by LE/LF rows for the four
			// named points and an LE row for the intersection.
			pxSfc = new XmlDocument();
			txmake = new clsXmlDocMake();
			txmake.MakeDeclaration();
			txmake.MakeRootElement("sfcuse");
			for(int li = 0; li < dGridView.Rows.Count; li++)
			{
				for(int lj = 0; lj < 10; lj++)
					sDt[lj] = dGridView[lj+5,li].Value.ToString();
				dA = Convert.ToDouble(TenkaraKyori(sDt[0],sDt[1],sDt[2],sDt[3]));
				dF = Convert.ToDouble(TenkaraKyori(sDt[0],sDt[1],sDt[4],sDt[5]));
				// dA and dF are the distances from the intersection to point 1 and point 2, after
				// three-decimal rounding. The pair goes to the nearer point (point 1 on a tie) and
				// is left out when that distance is 0.
				if(dA > dF)
				{
					if(dF > 0)
					{
						sSfcLine = "LA,," + sDt[0] + "," + sDt[1];
						txmake.AddItem1("row", sSfcLine);
						sSfcLine = "LG,," + sDt[4] + "," + sDt[5];
						txmake.AddItem1("row", sSfcLine);
					}
				}
				else
				{
					if(dA > 0)
					{
						sSfcLine = "LA,," + sDt[0] + "," + sDt[1];
						txmake.AddItem1("row", sSfcLine);
						sSfcLine = "LG,," + sDt[2] + "," + sDt[3];
						txmake.AddItem1("row", sSfcLine);
					}
				}
				dA = Convert.ToDouble(TenkaraKyori(sDt[0],sDt[1],sDt[6],sDt[7]));
				dF = Convert.ToDouble(TenkaraKyori(sDt[0],sDt[1],sDt[8],sDt[9]));
				if(dA > dF)
				{
					if(dF > 0)
					{
						sSfcLine = "LA,," + sDt[0] + "," + sDt[1];
						txmake.AddItem1("row", sSfcLine);
						sSfcLine = "LG,," + sDt[8] + "," + sDt[9];
						txmake.AddItem1("row", sSfcLine);
					}
				}
				else
				{
					if(dA > 0)
					{
						sSfcLine = "LA,," + sDt[0] + "," + sDt[1];
						txmake.AddItem1("row", sSfcLine);
						sSfcLine = "LG,," + sDt[6] + "," + sDt[7];
						txmake.AddItem1("row", sSfcLine);
					}
				}
				sSfcLine = "LE," + dGridView[0,li].Value.ToString() + "," + sDt[2] + "," + sDt[3];
				txmake.AddItem1("row", sSfcLine);
				sSfcLine = "LF," + dGridView[1,li].Value.ToString() + "," + sDt[4] + "," + sDt[5];
				txmake.AddItem1("row", sSfcLine);
				sSfcLine = "LE," + dGridView[2,li].Value.ToString() + "," + sDt[6] + "," + sDt[7];
				txmake.AddItem1("row", sSfcLine);
				sSfcLine = "LF," + dGridView[3,li].Value.ToString() + "," + sDt[8] + "," + sDt[9];
				txmake.AddItem1("row", sSfcLine);
				// A null P5 writes "(交点)" as the intersection name.
				if(dGridView[4,li].Value != null)
					sSfcLine = "LE," + dGridView[4,li].Value.ToString() + "," + sDt[0] + "," + sDt[1];
				else
					sSfcLine = "LE,(交点)," + sDt[0] + "," + sDt[1];
				txmake.AddItem1("row", sSfcLine);
			}
			txmake.MakeRootElement();
			pxSfc = txmake.XDocument;
			txmake = null;
			return pxSfc;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　クリアボタンのクリック時に座標テキストを消去　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void TxtpointClear(object obj, EventArgs ea)
		{
			// Resets the input sequence for a new pair of lines; the grid and bCalc are left as
			// they are.
			txtP1.Text = "";
			txtP2.Text = "";
			txtP3.Text = "";
			txtP4.Text = "";
			UcTxP5N.KakudoString = "";
			UcTxP5X.KakudoString = "";
			UcTxP5Y.KakudoString = "";
			// These short texts differ from KakLengCalc's format, but KakLengCalc overwrites them
			// before Calcuration parses the labels.
			lblLength1.Text = "長さ:";
			lblLength2.Text = "長さ:";
			lblLine1.Text = "方向角:";
			lblLine2.Text = "方向角:";
			iInpType = 0;
			// Restores the parent form's drawing as the panel background and disables the panel.
			pXmlDocGet();
			uccPanel.GraphXml = ppDoc;
			uccPanel.Enabled = false;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　計算時の座標値をＸＭＬに登録する　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void ResultToroku(object obj, EventArgs ea)
		{
			// Registration needs a typed name and both coordinates; after a failed calculation X
			// and Y are blank, so nothing is sent.
			if(UcTxP5N.KakudoString == "")
				return;
			if(UcTxP5X.KakudoString == "")
				return;
			if(UcTxP5Y.KakudoString == "")
				return;
			frmCalcData oForm = (frmCalcData)ParentForm;
			// Sends the name and coordinates to the parent form, with 0 as the last argument.
			oForm.RetZahyo(UcTxP5N.KakudoString,
							UcTxP5X.ZahyoValue,
							UcTxP5Y.ZahyoValue,
							0);
			oForm = null;
			// The registered name is also written into the most recently appended grid row, if
			// there is one, so it reaches the print and export output.
			int iGyoNum = dGridView.Rows.Count - 1;
			if(iGyoNum >= 0)
				dGridView["P5",iGyoNum].Value = UcTxP5N.KakudoString;
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//＊　グリッド及び計算のクリア　　　　　　　　　　　　　　　　　　　　　
		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		private void GridDataClear(object obj, EventArgs ea)
		{
			// Removes every result row, so later print, CSV and SFC builds start empty; the input
			// points and result boxes stay as they are.
			dGridView.Rows.Clear();
			bCalc = false;
		}
	}
}
