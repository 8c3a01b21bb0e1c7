/*
 * Finds where two circles meet. Each circle is given in one of three ways: center and a point on
 * it, center and a typed radius, or three points on it. Points come from the parent frmCalcData
 * through the ZahyoName, ZahyoX and ZahyoY setters. Setting ZahyoY places the point into a
 * seven-row grid, which is the only store of inputs and results. The calculate button sorts the
 * two circles into one of six cases kept in iResultType, writes any touch or crossing points to
 * the last grid row and draws the circles on an embedded graph panel. The grid is then read back
 * to build XML for printing, CSV and SFC output, and the register button sends the found points
 * back to the parent form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Printing;

namespace BriteLin
{
	/// <summary>
	/// Summary description for ucEnEnKoten.
	/// </summary>
	public class ucEnEnKoten : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Graph panel that StartUP docks into panel2. PannZaAddFromGrid redraws it from the XML it
		/// builds, and it stays disabled until the first calculation.
		/// </summary>
		private uccZahyoPanel uccPanel = new uccZahyoPanel();
		private XmlDocument pxDoc = new XmlDocument();//XmlDocument型のpxDoc。CSVファイルの書き出しへ
		private XmlDocument ppDoc = new XmlDocument();//XmlDocument型のppDoc。計算に使用する座標データ
		private XmlDocument pxSfc = new XmlDocument();//XmlDocument型のpxSfc。点状.sfcの書き出しへ
		private XmlDocument pxPrn = new XmlDocument();//印刷に使用するためのもの

        /// <summary>
        /// Output options set by KankyoSentai. Element 3 adds the date to the printed header,
        /// element 4 adds the time, and element 5 adds the scaled drawing to the printout; other
        /// elements are not read in this class.
        /// </summary>
        private bool[] bSetKan = new bool[] { true, true, true, true, true, true };

		private double dPointX = 0.0;//計算処理画面から受け取る、座標 X。
		private double dPointY = 0.0;//計算処理画面から受け取る、座標 Y。
		private string sPointN = "";//計算処理画面から受け取る、点名。
		/// <summary>
		/// Radius of circle 1 from ResultRange, kept to 15 decimals. CalcOnClicked prefers it over
		/// the 3-decimal grid text. Clearing circle 1 empties it, so a typed radius is read from
		/// the grid again.
		/// </summary>
		private string sRange1 = "";
		/// <summary>
		/// Same as sRange1, for circle 2.
		/// </summary>
		private string sRange2 = "";
        private string sDocumentName = "";
		/// <summary>
		/// Number of points already placed for the circle being entered. InputType sets it,
		/// ZahyoHanei increments it after each point and ClearGrid resets it to 0. It picks the
		/// target row; in three-point mode, for example, 0, 1 and 2 go to rows 3, 4 and 5.
		/// </summary>
		int iType = 0;
		int iResultType = 0;//参照型。処理結果により、計算分岐指示に当たるもの。0--->未処理、1--->円は離れている、2--->円は外接する、3--->円は異なる２点で交わる、4--->円は内接する、5--->円は内側に位置し離れている、6--->同心円
		/// <summary>
		/// Input modes of both circles packed as two digits: tens for circle 1, ones for circle 2.
		/// Each digit is 1 for center and circumference point, 2 for center and radius, 3 for three
		/// points. The default 11 matches the radio buttons checked in StartUP.
		/// </summary>
		int iCalcType = 0;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dGridView1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdoPR1;
		private System.Windows.Forms.RadioButton rdoPP1;
		private System.Windows.Forms.RadioButton rdoRL1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdoRL2;
		private System.Windows.Forms.RadioButton rdoPR2;
		private System.Windows.Forms.RadioButton rdoPP2;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.RadioButton rdoCL2;
		private System.Windows.Forms.RadioButton rdoCL1;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.Button btnToroku;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		// 基本のメソッド

        public ucEnEnKoten()
        {
            // InitializeComponent must run first because StartUP works on the grid, panels and
            // buttons it creates.
            InitializeComponent();
			StartUP();
		}
		/// <summary>
		/// Write property.
		/// 入力済みの点の数を設定します
		/// </summary>
		public int InputType
		{
			// Lets the parent set the slot counter directly; ZahyoHanei still increments it after
			// every point it receives.
			set { iType = value; }
		}
		/// <summary>
		/// Write property.
		/// frmCalcDataから点名設定を送られてきます。
		/// </summary>
		public string ZahyoName
		{
			set { sPointN = value; }
		}
		/// <summary>
		/// Write property.
		/// frmCalcDataから座標Ｘを送られてきます。
		/// </summary>
		public double ZahyoX
		{
			set { dPointX = value; }
		}
		/// <summary>
		/// Write property.
		/// frmCalcDataから座標Ｙを送られてきます。
		/// </summary>
		public double ZahyoY
		{
			// Setting Y is what stores the point. ZahyoHanei runs here and also reads sPointN and
			// dPointX, so the parent must set ZahyoName and ZahyoX before ZahyoY.
			set { dPointY = value; ZahyoHanei(); }
		}
		public string InsatsuUseDocumentName
		{
			// Empty until ResultPrintDocumentGet has built a printout; after that, the timestamp
			// name given to that printout.
			get { return sDocumentName; }
		}
		public bool KeisanShimashitayo
		{
			get
			{
				// True for any case 1–6, including cases with no crossing point. The clear button
				// and ClearGrid set it back to false by resetting iResultType.
				if (iResultType == 0) return false; else return true;
				
			}
		}
		/// <summary>
		/// read property.
		/// 印刷処理で使用するXmlDocumentを送る
		/// </summary>
		public XmlDocument InsatsuUseXmlDocument
		{
			// XML of the last printout built by ResultPrintDocumentGet; before that, an empty
			// XmlDocument.
			get { return pxPrn; }
		}
		
		/// <summary>
		/// Builds the fixed layout once and then sets defaults and wires handlers. The seven
		/// columns are the label, then name/X/Y for circle 1 and name/X/Y for circle 2. The seven
		/// rows are center, circumference point, radius, three circumference points and result.
		/// </summary>
		private void StartUP()
		{
			uccPanel.Parent = panel2;
			uccPanel.Dock = DockStyle.Fill;
			uccPanel.UcBackColor = Color.SandyBrown;
			uccPanel.PnlBackColor = Color.SlateBlue;
			// Stays disabled until CalcOnClicked hands it graph XML.
			uccPanel.Enabled = false;

			dGridView1.BackgroundColor = Color.LightSkyBlue;
			dGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGridView1.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView1.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
			dGridView1.GridColor = Color.Navy;
			dGridView1.AllowUserToAddRows = false;
			dGridView1.RowHeadersVisible = false;
			dGridView1.RowTemplate.Height = 19;

			// Column order matters because other methods address cells by index: 1–3 for circle 1
			// and 4–6 for circle 2. This is why ResultCircleToGrid's iEno*3-2 to iEno*3 land on
			// N1/X1/Y1 for iEno 1 and on N2/X2/Y2 for iEno 2.
			GridColumnAdd(dGridView1, "P", " 項目", 60, DataGridViewContentAlignment.MiddleCenter, DataGridViewColumnSortMode.NotSortable, true);
			GridColumnAdd(dGridView1, "N1", " 点名1", 50, DataGridViewContentAlignment.MiddleCenter, DataGridViewColumnSortMode.NotSortable, true);
			GridColumnAdd(dGridView1, "X1", "　Ｘ1 (径)", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);
			GridColumnAdd(dGridView1, "Y1", "　Ｙ1", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);
			GridColumnAdd(dGridView1, "N2", " 点名2", 50, DataGridViewContentAlignment.MiddleCenter, DataGridViewColumnSortMode.NotSortable, true);
			GridColumnAdd(dGridView1, "X2", "　Ｘ2 (径)", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);
			GridColumnAdd(dGridView1, "Y2", "　Ｙ2", 70, DataGridViewContentAlignment.MiddleRight, DataGridViewColumnSortMode.NotSortable, true);

			// Every pattern makes all cells read-only; see GridRowAdd for the colors. In the
			// radius row, X1 and X2 get the same Thistle as the input cells, and RdoEnOnClicked
			// unlocks them when a typed radius is wanted.
			GridRowAdd("3111111", "中　心");
			GridRowAdd("3111111", "円周点");
			GridRowAdd("3212212", "半　径");
			GridRowAdd("3111111", "周上１");
			GridRowAdd("3111111", "周上２");
			GridRowAdd("3111111", "周上３");
			GridRowAdd("3211211", "交　点");

			ToolTip toolTip1 = new ToolTip();
			toolTip1.SetToolTip(btnCalc, "計算");
			toolTip1.SetToolTip(btnClear, "計算のクリア");
			toolTip1.SetToolTip(btnToroku, "結果をグリッドに登録");

			
			//デフォルト設
			rdoCL1.Checked = true;
			// These defaults correspond to iCalcType 11 set below. The Click handlers are attached
			// only afterwards, so RdoEnOnClicked does not run for them.
			rdoPP1.Checked = true;
			rdoPP2.Checked = true;
			iCalcType = 11;

			// Every data cell starts as an empty string rather than null, because later code calls
			// Value.ToString() and compares the result with an empty string. Column 0 keeps its
			// labels.
			for (int i = 0; i < 7; i++)
			{
				for (int j = 1; j < 7; j++) dGridView1[j, i].Value = "";
			}
			// デリゲート
			rdoCL1.Click += new EventHandler(RdoEnOnClicked);
			rdoCL2.Click += new EventHandler(RdoEnOnClicked);
			rdoPP1.Click += new EventHandler(RdoEnOnClicked);
			rdoPP2.Click += new EventHandler(RdoEnOnClicked);
			rdoPR1.Click += new EventHandler(RdoEnOnClicked);
			rdoPR2.Click += new EventHandler(RdoEnOnClicked);
			rdoRL1.Click += new EventHandler(RdoEnOnClicked);
			rdoRL2.Click += new EventHandler(RdoEnOnClicked);

			btnClear.Click += new EventHandler(BtnClearOnClicked);
			btnCalc.Click += new EventHandler(CalcOnClicked);
			btnToroku.Click += new EventHandler(BtnTorokuOnClick);

			// Attached after the blanking loop, so those initial writes do not pass through the
			// radius formatter.
			dGridView1.CellValueChanged += new DataGridViewCellEventHandler(GridCellValueOnChanged);

			// Enabled only when a calculation yields at least one point.
			btnToroku.Enabled = false;
		}

		/// <summary>
		/// Adds one unbound text column. The name given here is the key used later, as in
		/// dGridView1["X1", row].
		/// </summary>
		private void GridColumnAdd(DataGridView dGrid, string sName, string sHead, int iWidth,
										DataGridViewContentAlignment dcAlign, DataGridViewColumnSortMode dgSort, bool bVisi)
		{
			DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
			col.Name = sName;
			col.HeaderText = sHead;
			col.Width = iWidth;
			col.DefaultCellStyle.Alignment = dcAlign;
			col.SortMode = dgSort;
			col.Visible = bVisi;

			dGrid.Columns.Add(col);
		}

		/// <summary>
		/// Appends a row, writes its label in column P and applies one pattern character per
		/// column. A 1 gives Thistle, a 2 Goldenrod and a 3 SteelBlue, each read-only; any other
		/// character leaves the cell editable. For example, "3211211" makes the label SteelBlue,
		/// both name cells Goldenrod and the X/Y cells Thistle.
		/// </summary>
		private void GridRowAdd(string sROnly, string sPoin)
		{
			dGridView1.Rows.Add();
			// Index of the row just added, since rows are only ever appended.
			int i = dGridView1.Rows.Count - 1;

			if (sPoin != "") dGridView1["P", i].Value = sPoin;
			
			for (int j = 0; j < sROnly.Length; j++)
			{
				if (sROnly.Substring(j, 1) == "1")
				{
					dGridView1[j, i].ReadOnly = true;
					dGridView1[j, i].Style.BackColor = Color.Thistle;
				}
				if (sROnly.Substring(j, 1) == "2")
				{
					dGridView1[j, i].ReadOnly = true;
					dGridView1[j, i].Style.BackColor = Color.Goldenrod;
				}
				if (sROnly.Substring(j, 1) == "3")
				{
					dGridView1[j, i].ReadOnly = true;
					dGridView1[j, i].Style.BackColor = Color.SteelBlue;
				}
			}
		}

		/// <summary>
		/// Copies the parent form's ZXDocument into ppDoc. The cast requires the control to be
		/// hosted by frmCalcData and throws InvalidCastException under any other form type.
		/// </summary>
		private void pXmlDocGet()
		{
			frmCalcData fCalc = (frmCalcData)ParentForm;
			ppDoc = fCalc.ZXDocument;
			fCalc = null;
		}
		//	値展開
		private void ZahyoHanei()
		{
			// Routes the incoming point to the circle chosen by rdoCL1 or rdoCL2, and within that
			// circle to the row given by iType and the circle's mode. Points beyond what a mode
			// expects are not stored.
			if (rdoCL1.Checked == true)
			{
				if(rdoPP1.Checked ==true )
				{
					switch (iType)
					{
						case 0://座標
							DGridDataHyoji(1, 0);
							break;
						case 1://距離
							DGridDataHyoji(1, 1);
							// Second point in center-and-point mode. The radius row gets this
							// point's distance from the center already in row 0; for example,
							// center (0,0) and point (3,4) give 5.000.
							dGridView1["X1", 2].Value = ResultRange(1);
							break;
						default:
							break;
					}
				}
				if (rdoPR1.Checked == true)
				{
					// Center-and-radius mode accepts only the center; the radius is typed into the
					// unlocked X1 cell of row 2.
					if (iType == 0) DGridDataHyoji(1, 0);
				}
				if (rdoRL1.Checked == true)
				{
					// Three-point mode fills rows 3, 4 and 5 for iType 0, 1 and 2. Right after the
					// third point, ResultCircleToGrid derives the center and radius.
					if (iType < 3) DGridDataHyoji(1, (iType + 3));
					if (iType == 2) ResultCircleToGrid(1);
				}
			}
			else
			{
				// Circle 2 follows the same rules as circle 1, writing to columns 4–6.
				if (rdoPP2.Checked == true)
				{
					switch (iType)
					{
						case 0://座標
							DGridDataHyoji(4, 0);
							break;
						case 1://距離
							DGridDataHyoji(4, 1);
							dGridView1["X2", 2].Value = ResultRange(2);
							break;
						default:
							break;
					}
				}
				if (rdoPR2.Checked == true)
				{
					//座標のみ使用可能
					if (iType == 0) DGridDataHyoji(4,0);
				}
				if (rdoRL2.Checked == true)
				{
					if (iType < 3) DGridDataHyoji(4, (iType + 3));
					if (iType == 2) ResultCircleToGrid(2);
				}
			}

			// Advances even when a point was not stored. A second point in center-and-radius mode
			// or a fourth in three-point mode is dropped, as is every later point, until ClearGrid
			// resets the counter.
			iType++;

		}

		/// <summary>
		/// Writes the name, X and Y of the current point into three adjacent cells starting at iCol
		/// (1 for circle 1, 4 for circle 2), with coordinates shown to three decimals.
		/// </summary>
		private void DGridDataHyoji(int iCol, int iRow)
		{
			dGridView1[iCol, iRow].Value = sPointN;
			dGridView1[iCol + 1, iRow].Value = dPointX.ToString("0.000");
			dGridView1[iCol + 2, iRow].Value = dPointY.ToString("0.000");
		}
		/// <summary>
		/// Returns the distance from the circle's center in row 0 to the current point as a
		/// 3-decimal string. It also keeps a 15-decimal copy in sRange1 or sRange2 for the
		/// calculation. The center is read back from the grid, so it must already be stored.
		/// </summary>
		private string ResultRange(int iEno)
		{
			string sRs = "";
			double x1=0.0, y1 = 0.0, x2 = 0.0, y2 = 0.0, dRng = 0.0;

			if (iEno == 1)
			{
				x1 = Convert.ToDouble(dGridView1["X1", 0].Value);
				y1 = Convert.ToDouble(dGridView1["Y1", 0].Value);
			}
			else
			{
				x1 = Convert.ToDouble(dGridView1["X2", 0].Value);
				y1 = Convert.ToDouble(dGridView1["Y2", 0].Value);
			}
			x2 = x1 - dPointX;
			y2 = y1 - dPointY;
			dRng = Math.Sqrt((x2 * x2) + (y2 * y2));
			sRs = dRng.ToString("0.000");
			if (iEno == 1) sRange1 = dRng.ToString("0.000000000000000");
			else sRange2 = dRng.ToString("0.000000000000000");
			return sRs;
		}
		/// <summary>
		/// Derives a circle from the three points in rows 3–5 as the crossing of the perpendicular
		/// bisectors of P1P2 and P1P3. It writes the center to row 0 and the radius, taken as the
		/// distance to P1, to row 2. A zero side difference turns a bisector into a horizontal or
		/// vertical line, which has its own branch. When points coincide or the bisectors never
		/// cross, an error text goes into the center's name and X cells instead.
		/// </summary>
		private void ResultCircleToGrid(int iEno)
		{
			double dX1 = 0, dX2 = 0, dX3 = 0, dY1 = 0, dCy = 0;
			double dY2 = 0, dY3 = 0, dGx = 0, dGy = 0, dHx = 0, dHy = 0, dLx = 0;
			double dNx = 0, dOx = 0, dPx = 0, dPy = 0, dQx = 0, dQy = 0, dRx = 0, dRy = 0;
			double dMsnX = 0, dMsnY = 0, dHankei = 0, dCx = 0;
			string sRsN = "";

			sRsN = "中心" + iEno.ToString();
			// Columns iEno*3-1 and iEno*3 hold X and Y of that circle: 2 and 3 for circle 1, 5 and
			// 6 for circle 2.
			dX1 = Convert.ToDouble(dGridView1[iEno * 3 - 1, 3].Value);
			dY1 = Convert.ToDouble(dGridView1[iEno * 3, 3].Value);
			dX2 = Convert.ToDouble(dGridView1[iEno * 3 - 1, 4].Value);
			dY2 = Convert.ToDouble(dGridView1[iEno * 3, 4].Value);
			dX3 = Convert.ToDouble(dGridView1[iEno * 3 - 1, 5].Value);
			dY3 = Convert.ToDouble(dGridView1[iEno * 3, 5].Value);

			//中点Ｘ、Ｙ計算
			dGx = (dX1 + dX2) / 2.0;
			// G and H are the midpoints of P1P2 and P1P3; each bisector passes through its
			// midpoint.
			dGy = (dY1 + dY2) / 2.0;
			dHx = (dX1 + dX3) / 2.0;
			dHy = (dY1 + dY3) / 2.0;

			//差X,Y計算
			dPx = dX1 - dX2;
			// P and Q are the differences P1−P2 and P1−P3. The bisector of P1P2 is the set of
			// points with Px·(x−Gx) + Py·(y−Gy) = 0, and likewise for Q with H.
			dPy = dY1 - dY2;
			dQx = dX1 - dX3;
			dQy = dY1 - dY3;

			// P1 and P2 share X, so their bisector is y = Gy and only the center's X must come
			// from the other bisector. If they also share Y, the two points coincide and no circle
			// is formed.
			if (dPx == 0)//dPx＝０か調査=同一点
			{
				if (dPy == 0)
				{
					dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
					dGridView1[iEno * 3 - 1, 0].Value = "同一点あり";
				}
				else
				{
					// P2 and P3 both share X with P1, so all three points lie on one line and no
					// circle exists.
					if (dQx == 0)
					{
						dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
						dGridView1[iEno * 3 - 1, 0].Value = "平行直線";
					}
					else
					{
						//dQx != 0
						if (dQy == 0)
						{
							// P3 shares Y with P1, so its bisector is x = Hx and the center is
							// simply (Hx, Gy).
							dGridView1[iEno * 3 - 1, 0].Value = dHx.ToString("0.000");
							dGridView1[iEno * 3, 0].Value = dGy.ToString("0.000");
							//中心と原点間で半径確認　計算
							dMsnX = dHx - dX1;
							dMsnY = dGy - dY1;
							dHankei= Math.Sqrt((dMsnX * dMsnX) + (dMsnY * dMsnY));
							dGridView1[iEno * 3 - 1, 2].Value = dHankei.ToString("0.000");
							dGridView1[iEno * 3 - 2,0].Value =sRsN;
						}
						else
						{
							// Writes the bisector of P1P3 as x = Rx·y + Ox with Rx = −Qy/Qx and
							// evaluates it at y = Gy to get the center's X.
							dRx = -dQy / dQx;
							dOx = dHx - dRx * dHy;
							dNx = dRx * dGy + dOx;
							dGridView1[iEno * 3 - 1, 0].Value = dNx.ToString("0.000");
							dGridView1[iEno * 3, 0].Value = dGy.ToString("0.000");
							//中心と原点間で半径確認　計算
							dMsnX = dNx - dX1;
							dMsnY = dGy - dY1;
							dHankei = Math.Sqrt((dMsnX * dMsnX) + (dMsnY * dMsnY));
							dGridView1[iEno * 3 - 1, 2].Value = dHankei.ToString("0.000");
							dGridView1[iEno * 3 - 2, 0].Value =sRsN;
						}
					}
				}
			}
			else
			{
				// P1 and P2 share Y, so their bisector is x = Gx and the center's X is fixed.
				if(dPy==0)
				{
					if (dQx == 0)
					{
						if (dQy == 0)
						{
							dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
							dGridView1[iEno * 3 - 1, 0].Value = "同一点あり";
						}
						else
						{
							// P3 shares X with P1, so its bisector is y = Hy and the center is
							// (Gx, Hy).
							dGridView1[iEno * 3 - 1, 0].Value = dGx.ToString("0.000");
							dGridView1[iEno * 3, 0].Value = dHy.ToString("0.000");
							//中心と原点間で半径確認　計算
							dMsnX = dGx - dX1;
							dMsnY = dHy - dY1;
							dHankei = Math.Sqrt((dMsnX * dMsnX) + (dMsnY * dMsnY));
							dGridView1[iEno * 3 - 1, 2].Value = dHankei.ToString("0.000");
							dGridView1[iEno * 3 - 2, 0].Value =sRsN;
						}
					}
					else
					{
						// All three points share Y, so they lie on one line and no circle exists.
						if (dQy == 0)
						{
							dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
							dGridView1[iEno * 3 - 1, 0].Value = "平行直線";
						}
						else
						{
							// Solves Gx = Rx·y + Ox for y on the bisector of P1P3; dNx holds that
							// Y value, not an X.
							dRx = -dQy / dQx;
							dOx = dHx - dRx * dHy;
							dNx = (dGx - dOx) / dRx;
							dGridView1[iEno * 3 - 1, 0].Value = dGx.ToString("0.000");
							dGridView1[iEno * 3, 0].Value = dNx.ToString("0.000");
							//中心と原点間で半径確認　計算
							dMsnX = dGx - dX1;
							dMsnY = dNx - dY1;
							dHankei = Math.Sqrt((dMsnX * dMsnX) + (dMsnY * dMsnY));
							dGridView1[iEno * 3 - 1, 2].Value = dHankei.ToString("0.000");
							dGridView1[iEno * 3 - 2, 0].Value =sRsN;
						}
					}
				}
				else //dPy != 0
				{
					if (dQx == 0)
					{
						if (dQy == 0)
						{
							dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
							dGridView1[iEno * 3 - 1, 0].Value = "同一点あり";
						}
						else
						{
							// Only P3 shares X with P1. The center's Y is therefore Hy, and its X
							// comes from P1P2's bisector x = Rx·y + Ox.
							dRx = -dPy / dPx;
							dOx = dGx - dRx * dGy;
							dNx = dRx * dHy + dOx;
							dGridView1[iEno * 3 - 1, 0].Value = dNx.ToString("0.000");
							dGridView1[iEno * 3, 0].Value = dHy.ToString("0.000");
							//中心と原点間で半径確認　計算
							dMsnX = dNx - dX1;
							dMsnY = dHy - dY1;
							dHankei = Math.Sqrt((dMsnX * dMsnX) + (dMsnY * dMsnY));
							dGridView1[iEno * 3 - 1, 2].Value = dHankei.ToString("0.000");
							dGridView1[iEno * 3 - 2, 0].Value =sRsN;
						}
					}
					else
					{
						//dQx != 0
						if (dQy == 0)
						{
							// Only P3 shares Y with P1. The center's X is therefore Hx, and its Y
							// is solved from P1P2's bisector.
							dRx = -dPy / dPx;
							dOx = dGx - dRx * dGy;
							dNx = (dHx - dOx) / dRx;
							dGridView1[iEno * 3 - 1, 0].Value = dHx.ToString("0.000");
							dGridView1[iEno * 3, 0].Value = dNx.ToString("0.000");
							//中心と原点間で半径確認　計算
							dMsnX = dHx - dX1;
							dMsnY = dNx - dY1;
							dHankei = Math.Sqrt((dMsnX * dMsnX) + (dMsnY * dMsnY));
							dGridView1[iEno * 3 - 1, 2].Value = dHankei.ToString("0.000");
							dGridView1[iEno * 3 - 2, 0].Value =sRsN;
						}
						else
						{
							// General case with both bisectors written as x = R·y + constant.
							// Equal slopes mean parallel bisectors, i.e. points on one line, and
							// the method stops after writing the error text.
							dRx = -dPy / dPx;
							dRy = -dQy / dQx;
							if (dRx == dRy)
							{
								dGridView1[iEno * 3 - 2, 0].Value = "ダメ";
								dGridView1[iEno * 3 - 1, 0].Value = "平行直線";
								return;
							}
							// The crossing satisfies Rx·y + Lx = Ry·y + Ox, so y = (Ox − Lx)/(Rx −
							// Ry). For example, P1 (0,0), P2 (2,2) and P3 (2,−2) give Rx = −1, Ry
							// = 1 and Lx = Ox = 2, so y = 0, x = 2 and the radius is 2.
							dLx = -dRx * dGy + dGx;
							dOx = -dRy * dHy + dHx;
							dCy = (dOx - dLx) / (dRx - dRy);
							dCx = dRx * dCy + dLx;
							dGridView1[iEno * 3 - 1, 0].Value = dCx.ToString("0.000");
							dGridView1[iEno * 3, 0].Value = dCy.ToString("0.000");
							//中心と原点間で半径確認　計算
							dMsnX = dCx - dX1;
							dMsnY = dCy - dY1;
							dHankei = Math.Sqrt((dMsnX * dMsnX) + (dMsnY * dMsnY));
							dGridView1[iEno * 3 - 1, 2].Value = dHankei.ToString("0.000");
							dGridView1[iEno * 3 - 2, 0].Value =sRsN;
						}
					}
				}
			}
		}
		//////////////////////////////////////////////////////////////////
		// 決まった値渡し　外から内へ
		/// <summary>
		/// KankyoSentai
		/// 環境設定で選択した内容を設定する
		/// </summary>
		/// <param name="bSet"></param>
        public void KankyoSentai(bool[] bSet)
        {
            // Stores the caller's array reference itself. Indices 3 to 5 must exist because
            // ResultPrintDocumentGet and its helpers read them.
            bSetKan = bSet;
        }
		/// <summary>
		/// ResultPrintDocumentGet
		/// 印刷に使用するドキュメントを返す
		/// </summary>
		/// <returns></returns>
        public PrintDocument ResultPrintDocumentGet()
		{
            // Returned with no content when nothing has been calculated yet.
            PrintDocument preDoc = new PrintDocument();
            PrinDocMake xmlDoc = new PrinDocMake();
            string sPageN = "", sTitle = "", sDate = "";
            string sFname = "";
            //ドキュメント印刷に作り始めます。

            clsXmlDocMake paXml = new clsXmlDocMake();

            sTitle = "円と円の交点";
            // Header date text: the date when option 3 is set, with the time appended when option
            // 4 is set; empty when both are off.
            if (bSetKan[3]) sDate = System.DateTime.Now.ToLongDateString();
            if (bSetKan[4]) sDate += ("  " + System.DateTime.Now.ToLongTimeString());

            int iType1, iType2;

            // Builds the report as layout items placed at positions on an A4 page. Every value is
            // read back from the grid, so the printed numbers match the 3-decimal grid display.
            if (iResultType > 0)//計算していないのは飛ばして
            {
                paXml.MakeDeclaration();
                paXml.MakeRootElement("chohyo");
                paXml.MakeVersion("2.0");
                paXml.MakeSettings("A4", "false", "false", "default", "1", "false");

                sPageN = "";
                this.PrnPageHead(paXml, 0, 0, sTitle, sPageN, sDate);
                // Both centers go on the first data line and both radii on the next. The
                // textformat items between groups change the alignment setting used by the texts
                // that follow.
                paXml.AddItems("text", dGridView1["N1", 0].Value.ToString(),
                    "50,66;14,6", "");
                paXml.AddItems("text", dGridView1["N2", 0].Value.ToString(),
                    "135,66;14,6", "");
                paXml.AddItems("textformat", "far,,");
                paXml.AddItems("text", dGridView1["X1", 0].Value.ToString(),
                    "64,66;24,6", "");
                paXml.AddItems("text", dGridView1["Y1", 0].Value.ToString(),
                    "88,66;24,6", "");
                paXml.AddItems("text", dGridView1["X2", 0].Value.ToString(),
                    "149,66;24,6", "");
                paXml.AddItems("text", dGridView1["Y2", 0].Value.ToString(),
                    "173,66;24,6", "");

                paXml.AddItems("text", dGridView1["X1", 2].Value.ToString(),
                    "64,73;24,6", "");
                paXml.AddItems("text", dGridView1["X2", 2].Value.ToString(),
                    "149,73;24,6", "");

                // Splits the mode code; for example, 31 gives 3 for circle 1 (three points) and 1
                // for circle 2 (center and point).
                iType1 = iCalcType / 10;
                iType2 = iCalcType % 10;

                // For each mode, an ellipse marks the chosen option beside the header list, and
                // that mode's extra points are printed. Center-and-radius mode adds no extra rows.
                switch (iType1)
                {
                    case 1://Ｐ　-　Ｐ
                        paXml.AddItems("ellipse", "1;32,44,7,7");//チェック記号印刷
                        paXml.AddItems("text", dGridView1["X1", 1].Value.ToString(),
                            "64,80;24,6", "");
                        paXml.AddItems("text", dGridView1["Y1", 1].Value.ToString(),
                            "88,80;24,6", "");
                        paXml.AddItems("textformat", "near,,");
                        paXml.AddItems("text", dGridView1["N1", 1].Value.ToString(),
                            "50,80;14,6", "");
                        break;
                    case 2://Ｐ　-　Ｒ
                        paXml.AddItems("ellipse", "1;32,51,7,7");//チェック記号印刷
                        break;
                    case 3://Ｒ　-　Ｒ
                        paXml.AddItems("ellipse", "1;32,58,7,7");//チェック記号印刷
                        paXml.AddItems("text", dGridView1["X1", 3].Value.ToString(),
                            "64,80;24,6", "");
                        paXml.AddItems("text", dGridView1["Y1", 3].Value.ToString(),
                            "88,80;24,6", "");
                        paXml.AddItems("text", dGridView1["X1", 4].Value.ToString(),
                            "64,87;24,6", "");
                        paXml.AddItems("text", dGridView1["Y1", 4].Value.ToString(),
                            "88,87;24,6", "");
                        paXml.AddItems("text", dGridView1["X1", 5].Value.ToString(),
                            "64,94;24,6", "");
                        paXml.AddItems("text", dGridView1["Y1", 5].Value.ToString(),
                            "88,94;24,6", "");
                        paXml.AddItems("textformat", "near,,");
                        paXml.AddItems("text", dGridView1["N1", 3].Value.ToString(),
                            "50,80;14,6", "");
                        paXml.AddItems("text", dGridView1["N1", 4].Value.ToString(),
                            "50,87;14,6", "");
                        paXml.AddItems("text", dGridView1["N1", 5].Value.ToString(),
                            "50,94;14,6", "");
                        break;
                }
                paXml.AddItems("textformat", "far,,");
                switch (iType2)
                {
                    case 1://Ｐ　-　Ｐ
                        paXml.AddItems("ellipse", "1;117,44,7,7");//チェック記号印刷
                        paXml.AddItems("text", dGridView1["X2", 1].Value.ToString(),
                            "149,80;24,6", "");
                        paXml.AddItems("text", dGridView1["Y2", 1].Value.ToString(),
                            "173,80;24,6", "");
                        paXml.AddItems("textformat", "near,,");
                        paXml.AddItems("text", dGridView1["N2", 1].Value.ToString(),
                            "135,80;14,6", "");
                        break;
                    case 2://Ｐ　-　Ｒ
                        paXml.AddItems("ellipse", "1;117,51,7,7");//チェック記号印刷
                        break;
                    case 3://Ｒ　-　Ｒ
                        paXml.AddItems("ellipse", "1;117,58,7,7");//チェック記号印刷
                        paXml.AddItems("text", dGridView1["X2", 3].Value.ToString(),
                            "149,80;24,6", "");
                        paXml.AddItems("text", dGridView1["Y2", 3].Value.ToString(),
                            "173,80;24,6", "");
                        paXml.AddItems("text", dGridView1["X2", 4].Value.ToString(),
                            "149,87;24,6", "");
                        paXml.AddItems("text", dGridView1["Y2", 4].Value.ToString(),
                            "173,87;24,6", "");
                        paXml.AddItems("text", dGridView1["X2", 5].Value.ToString(),
                            "149,94;24,6", "");
                        paXml.AddItems("text", dGridView1["Y2", 5].Value.ToString(),
                            "173,94;24,6", "");
                        paXml.AddItems("textformat", "near,,");
                        paXml.AddItems("text", dGridView1["N2", 3].Value.ToString(),
                            "135,80;14,6", "");
                        paXml.AddItems("text", dGridView1["N2", 4].Value.ToString(),
                            "135,87;14,6", "");
                        paXml.AddItems("text", dGridView1["N2", 5].Value.ToString(),
                            "135,94;14,6", "");
                        break;
                }
                paXml.AddItems("textformat", "far,,");
                // Marks the result case in the list and fills the two crossing-point lines,
                // writing a placeholder text where the case yields fewer points.
                switch (iResultType)
                {
                    case 1:
                        paXml.AddItems("ellipse", "1;34,113,7,7");//離れている
                        paXml.AddItems("text", "な　し", "135,114;24,6", "");
                        paXml.AddItems("text", "な　し", "135,121;24,6", "");
                        break;
                    case 2:
                        paXml.AddItems("ellipse", "1;34,120,7,7");//外接する
                        paXml.AddItems("text", dGridView1["X1", 6].Value.ToString(),
                            "135,114;24,6", "");
                        paXml.AddItems("text", dGridView1["Y1", 6].Value.ToString(),
                            "160,114;24,6", "");
                        paXml.AddItems("text", "な　し", "135,121;24,6", "");
                        break;
                    case 3:
                        paXml.AddItems("ellipse", "1;34,127,7,7");//二点で交わる
                        paXml.AddItems("text", dGridView1["X1", 6].Value.ToString(),
                            "135,114;24,6", "");
                        paXml.AddItems("text", dGridView1["Y1", 6].Value.ToString(),
                            "160,114;24,6", "");
                        paXml.AddItems("text", dGridView1["X2", 6].Value.ToString(),
                            "135,121;24,6", "");
                        paXml.AddItems("text", dGridView1["Y2", 6].Value.ToString(),
                            "160,121;24,6", "");
                        break;
                    case 4:
                        paXml.AddItems("ellipse", "1;34,134,7,7");//内接する
                        paXml.AddItems("text", dGridView1["X1", 6].Value.ToString(),
                            "135,114;24,6", "");
                        paXml.AddItems("text", dGridView1["Y1", 6].Value.ToString(),
                            "160,114;24,6", "");
                        paXml.AddItems("text", "な　し", "135,121;24,6", "");
                        break;
                    case 5:
                        paXml.AddItems("ellipse", "1;34,141,7,7");//内側に
                        paXml.AddItems("text", "な　し", "135,114;24,6", "");
                        paXml.AddItems("text", "な　し", "135,121;24,6", "");
                        break;
                    case 6:
                        paXml.AddItems("ellipse", "1;34,148,7,7");//同心円
                        paXml.AddItems("text", "な　し", "135,114;24,6", "");
                        paXml.AddItems("text", "な　し", "135,121;24,6", "");
                        break;
                }

                // Optional drawing of both circles, controlled by option 5.
                if (bSetKan[5])//グラフ印刷
                {
                    this.PrnGraphMake(paXml);
                }

                paXml.MakeItems(true);
                // The document name is the current time packed as year, month, day, hour, minute
                // and second digits, each part after the year padded to two digits.
                sFname += (System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString("00") +
                    System.DateTime.Now.Day.ToString("00") + System.DateTime.Now.Hour.ToString("00") +
                    System.DateTime.Now.Minute.ToString("00") + System.DateTime.Now.Second.ToString("00"));

                paXml.MakeRootElement();

                // The finished XML and name are handed to PrinDocMake, and its PDocument becomes
                // the result. The same XML and name are kept for InsatsuUseXmlDocument and
                // InsatsuUseDocumentName.
                xmlDoc.XDocument = paXml.XDocument;
                xmlDoc.DocumentName = sFname;
                xmlDoc.ReturnPrintDocument();
                preDoc = xmlDoc.PDocument;

                pxPrn = paXml.XDocument;
                sDocumentName = sFname;

                paXml = null;
                xmlDoc = null;
            }

			return preDoc;
		}
        /// <summary>
        /// Writes the fixed parts of the report: frame and rule lines, title, optional page and
        /// date text, and the three mode choices and row labels for each circle. It also writes the
        /// six result cases with two crossing-point labels. The positions line up with the values
        /// added by ResultPrintDocumentGet; for example, its mode marks at 44, 51 and 58 sit beside
        /// the labels at 45, 52 and 59.
        /// </summary>
        private void PrnPageHead(clsXmlDocMake cXml, int iKaishi, int iGyoNum, string sTitle,
            string sPage, string sHiduke)
        {
            // Paired with the MakeItems(true) call that ResultPrintDocumentGet makes after all its
            // items are added.
            cXml.MakeItems(false);
            cXml.AddItems("lineset", "black,,0.5");//外枠
            cXml.AddItems("box", "1;28,36,170,64");

            cXml.AddItems("lineset", ",,0.3");
            cXml.AddItems("line", "28,44,198,44");
            cXml.AddItems("line", "113,36,113,100");

            cXml.AddItems("lineset", ",,0.13");
            cXml.AddItems("line", "28,65,198,65");
            cXml.AddItems("line", "28,79,198,79");

            cXml.AddItems("line", "100,119,190,119");
            cXml.AddItems("line", "100,126,190,126");

            cXml.AddItems("lineset", ",,0.3");
            cXml.AddItems("font", "ＭＳ ゴシック, 15, 2,");
            cXml.AddItems("textformat", "center,center,false");
            cXml.AddItems("text", sTitle, "45,20;130,9", "");

            cXml.AddItems("font", ", 10, 1,");
            cXml.AddItems("textformat", "far,,");
            if (sPage != "") cXml.AddItems("text", sPage, "135,10;65,6", "");
            if (sHiduke != "") cXml.AddItems("text", sHiduke, "115,28;85,7", "");

            cXml.AddItems("font", ", 12,,");
            cXml.AddItems("textformat", "center,center,");
            cXml.AddItems("text", "円　１　の　設　定", "30,37;80,7", "");
            cXml.AddItems("text", "円　２　の　設　定", "115,37;80,7", "");

            cXml.AddItems("font", ", 10,,");
            cXml.AddItems("textformat", "near,,");

            //１つ目の円の設定
            cXml.AddItems("text", "１．中心と円周上の１点", "33,45;50,6", "");
            cXml.AddItems("text", "２．中心と半径", "33,52;50,6", "");
            cXml.AddItems("text", "３．円周上の３点", "33,59;50,6", "");
            cXml.AddItems("text", "中　心", "32,66;45,6", "");
            cXml.AddItems("text", "半　径", "32,73;45,6", "");
            cXml.AddItems("text", "周上１", "32,80;45,6", "");
            cXml.AddItems("text", "周上２", "32,87;45,6", "");
            cXml.AddItems("text", "周上３", "32,94;45,6", "");

            //２つ目の円の設定
            cXml.AddItems("text", "１．中心と円周上の１点", "118,45;50,6", "");
            cXml.AddItems("text", "２．中心と半径", "118,52;50,6", "");
            cXml.AddItems("text", "３．円周上の３点", "118,59;50,6", "");
            cXml.AddItems("text", "中　心", "117,66;45,6", "");
            cXml.AddItems("text", "半　径", "117,73;45,6", "");
            cXml.AddItems("text", "周上１", "117,80;45,6", "");
            cXml.AddItems("text", "周上２", "117,87;45,6", "");
            cXml.AddItems("text", "周上３", "117,94;45,6", "");

            //結果
            cXml.AddItems("font", ", 12,,");
            cXml.AddItems("text", "【 計 算 結 果 】", "30,105;50,6", "");
            cXml.AddItems("font", ", 10,,");
            cXml.AddItems("text", "１．離れている", "35,114;50,6", "");
            cXml.AddItems("text", "２．外 接 す る", "35,121;50,6", "");
            cXml.AddItems("text", "３．二点で交わる", "35,128;50,6", "");
            cXml.AddItems("text", "４．内 接 す る", "35,135;50,6", "");
            cXml.AddItems("text", "５．内側に含まれる", "35,142;50,6", "");
            cXml.AddItems("text", "６．同　心　円", "35,149;50,6", "");

            cXml.AddItems("text", "交　点　１", "105,114;50,6", "");
            cXml.AddItems("text", "交　点　２", "105,121;50,6", "");

        }
		/// <summary>
		/// 印刷用のグラフを作成する
		/// </summary>
		/// <param name="cXml"></param>		
        private void PrnGraphMake(clsXmlDocMake cXml)
        {
            // Draws both circles and their labels into the printout, scaled to fit a fixed area.
            // Survey X is negated and becomes the vertical position around 215, and survey Y
            // becomes the horizontal position around 110. Each point string is written Y first; at
            // scale 1 with the box middle at (10,20), a center at X 10, Y 20 is plotted at
            // "110,215".
            double dXc = 0.0, dYc = 0.0, dCentX = 0.0, dCentY = 0.0;
            double dWari = 0.0;
            double dXk = 0.0, dYk = 0.0, dWRg = 0.0, dWRg2 = 0.0;
            double dCrcRng = 0.0, dCrcRng2 = 0.0;
            string sCrcXY = "", sKouXY = "";
            string sChc = "", sChc2="";
            string sChcKou = "",sChcKou2="";
            string sChc3 = "";
            string sChcKou3 = "";

            // Gets the middle of the box enclosing both circles and the scale factor that makes
            // both fit.
            this.PrnGraphUseCenterCalc(ref dCentX, ref dCentY, ref dWari);
            dXc = 215;
            dYc = 110;
            dWRg = Convert.ToDouble(dGridView1["X1", 2].Value);
            dWRg2 = Convert.ToDouble(dGridView1["X2", 2].Value);
            dCrcRng = Convert.ToDouble(dGridView1["X1", 0].Value);
            dCrcRng2 = Convert.ToDouble(dGridView1["Y1", 0].Value);

            // The ellipse corner uses X + r, which maps to the top because X is negated, and Y −
            // r, which maps to the left. At scale 1 with the box middle at (10,20), a circle at X
            // 10, Y 20 with r 5 has its corner at "105,210".
            dXk = dCrcRng + dWRg;
            dYk = dCrcRng2 - dWRg;
            dCrcRng = -(dCrcRng - dCentX) / dWari + dXc;
            dCrcRng2 = (dCrcRng2 - dCentY) / dWari + dYc;
            sCrcXY = dCrcRng2.ToString() + "," + dCrcRng.ToString();

            dXk = -(dXk - dCentX) / dWari + dXc;
            dYk = (dYk - dCentY) / dWari + dYc;
            sChcKou = dYk.ToString() + "," + dXk.ToString();

            dCrcRng = Convert.ToDouble(dGridView1["X2", 0].Value);
            dCrcRng2 = Convert.ToDouble(dGridView1["Y2", 0].Value);
            dXk = dCrcRng + dWRg2;
            dYk = dCrcRng2 - dWRg2;
            dCrcRng = -(dCrcRng - dCentX) / dWari + dXc;
            dCrcRng2 = (dCrcRng2 - dCentY) / dWari + dYc;
            sKouXY = dCrcRng2.ToString() + "," + dCrcRng.ToString();

            dXk = -(dXk - dCentX) / dWari + dXc;
            dYk = (dYk - dCentY) / dWari + dYc;
            sChc3 = dYk.ToString() + "," + dXk.ToString();

            sChc = dGridView1["N1", 0].Value.ToString();
            sChc2 = dGridView1["N2", 0].Value.ToString();

            // The ellipse size is the diameter in plot units; for example, r = 5 at scale 1 gives
            // 10.
            dWRg *= 2.0;
            dWRg2 *= 2.0;
            dWRg /= dWari;
            dWRg2 /= dWari;

            cXml.AddItems("textformat", "near,near,");
            cXml.AddItems("font", ", 10, 1,");
            // The center names are written at each center's plotted position.
            cXml.AddItems("text", sChc, sCrcXY + ";26,5", "");
            cXml.AddItems("text", sChc2, sKouXY + ";26,5", "");

            //1case
            if (iResultType == 2 || iResultType == 3 || iResultType == 4)
            {
                dCrcRng = Convert.ToDouble(dGridView1["X1", 6].Value);
                dCrcRng2 = Convert.ToDouble(dGridView1["Y1", 6].Value);
                dCrcRng = -(dCrcRng - dCentX) / dWari + dXc;
                dCrcRng2 = (dCrcRng2 - dCentY) / dWari + dYc;

                sChcKou3 = dCrcRng2.ToString() + "," + dCrcRng.ToString();
                sChc = dGridView1["N1", 6].Value.ToString();
                cXml.AddItems("text", sChc, sChcKou3 + ";26,5", "");
            }
            // Only case 3 has a second point, labelled from the N2 cell of row 6.
            if (iResultType == 3)
            {
                dCrcRng = Convert.ToDouble(dGridView1["X2", 6].Value);
                dCrcRng2 = Convert.ToDouble(dGridView1["Y2", 6].Value);
                dCrcRng = -(dCrcRng - dCentX) / dWari + dXc;
                dCrcRng2 = (dCrcRng2 - dCentY) / dWari + dYc;

                sChcKou2 = dCrcRng2.ToString() + "," + dCrcRng.ToString();

                sChc2 = dGridView1["N2", 6].Value.ToString();
                cXml.AddItems("text", sChc2, sChcKou2 + ";26,5", "");
            }

            cXml.AddItems("ellipse", "1;" + sChcKou + "," + dWRg.ToString() + "," + dWRg.ToString());
            cXml.AddItems("ellipse", "1;" + sChc3 + "," + dWRg2.ToString() + "," + dWRg2.ToString());

            //2Ｐ(中心)に線引き
            if (iResultType == 3)
            {
                // A thin line joins the two crossing points; then a line joining the two centers
                // is drawn in every case.
                cXml.AddItems("lineset", "black,,0.13");
                cXml.AddItems("line", sChcKou3 + "," + sChcKou2);
            }
            cXml.AddItems("lineset", ",,0.25");
            cXml.AddItems("line", sCrcXY + "," + sKouXY);
        }
        /// <summary>
        /// Builds the box enclosing both circles (center ± radius) and returns its middle and a
        /// scale equal to the larger of X span/110 and Y span/120. For example, circles at (0,0)
        /// and (0,30) with r 10 span X −10..10 and Y −10..40. That gives the middle (0,15) and a
        /// scale of max(20/110, 50/120) ≈ 0.417.
        /// </summary>
        private void PrnGraphUseCenterCalc(ref double dCentX, ref double dCentY, ref double dWari)
        {
            double dWaX1, dWaX2, dWaY1, dWaY2;
            double dXSit, dYSit;
            double dXc, dYc, dWRg1, dWRg2;

            dWRg1 = Convert.ToDouble(dGridView1["X1", 2].Value);
            dWRg2 = Convert.ToDouble(dGridView1["X2", 2].Value);
            dXc = Convert.ToDouble(dGridView1["X1", 0].Value);
            dYc = Convert.ToDouble(dGridView1["Y1", 0].Value);

            dWaX1 = dXc + dWRg1;
            dWaY2 = dYc + dWRg1;
            dWaX2 = dXc - dWRg1;
            dWaY1 = dYc - dWRg1;

            dXc = Convert.ToDouble(dGridView1["X2", 0].Value);
            dYc = Convert.ToDouble(dGridView1["Y2", 0].Value);
            dWaX1 = Math.Max(dWaX1, dXc + dWRg2);
            dWaY2 = Math.Max(dWaY2, dYc + dWRg2);
            dWaX2 = Math.Min(dWaX2, dXc - dWRg2);
            dWaY1 = Math.Min(dWaY1, dYc - dWRg2);

            dCentX = (dWaX1 + dWaX2) / 2.0;
            dCentY = (dWaY2 + dWaY1) / 2.0;

            dXSit = (dWaX1 - dWaX2) / 110;
            dYSit = (dWaY2 - dWaY1) / 120;
            dWari = Math.Max(dXSit, dYSit);
            // A zero span, such as two zero-radius circles at one point, would make PrnGraphMake
            // divide by zero, so the scale falls back to 1.
            if (dWari == 0) dWari = 1;

        }
		private string TenkaraKyori(string sX1, string sY1, string sX2, string sY2)
		{
			double dX1 = Convert.ToDouble(sX1);
			double dY1 = Convert.ToDouble(sY1);
			double dX2 = Convert.ToDouble(sX2);
			double dY2 = Convert.ToDouble(sY2);
			double dXi, dYi;

			dXi = dX1 - dX2;
			dYi = dY1 - dY2;

			return Math.Sqrt(dXi * dXi + dYi * dYi).ToString("0.000");
		}
		/// <summary>
		/// ChokusenHokokak
		/// 直線の方向角を求める
		/// </summary>
		/// <param name="sX1">始点座標X</param>
		/// <param name="sY1">始点座標Y</param>
		/// <param name="sX2">終点座標X</param>
		/// <param name="sY2">終点座標Y</param>
		/// <returns></returns>
		private string ChokusenHokokak(string sX1, string sY1, string sX2, string sY2)
		{
			// Finds the direction from the first point to the second, measured from +X toward +Y
			// as in HokokakuKeisan, and returns it as degrees-minutes-seconds. For example, (0,0)
			// to (1,0) gives 0, to (0,1) gives 90 and to (0,−1) gives 270.
			double dX1 = Convert.ToDouble(sX1);
			double dY1 = Convert.ToDouble(sY1);
			double dX2 = Convert.ToDouble(sX2);
			double dY2 = Convert.ToDouble(sY2);
			double dXi = dX2 - dX1;
			double dYi = dY2 - dY1;
			double dKak = 90 - Math.Atan2(dXi, dYi) * 180 / Math.PI;
			if (dKak < 0) dKak = dKak + 360;
			//引数が同じ値であれば、角度結果を０にする
			if (dXi == 0 && dYi == 0) dKak = 0;

			// Splits the angle through formatting: 45.5 becomes "0045.5000", giving 45 degrees,
			// then 30 minutes and 0 seconds, returned as "45-30-00".
			string sKeta = dKak.ToString("0000.0000");
			int iDo = Convert.ToInt32(sKeta.Substring(0, 4));
			double dFunAm = dKak - Convert.ToDouble(iDo);
			dFunAm = dFunAm * 60.0;
			sKeta = dFunAm.ToString("00.0000");
			int iFn = Convert.ToInt32(sKeta.Substring(0, 2));
			dFunAm = dFunAm - Convert.ToDouble(iFn);
			dFunAm = dFunAm * 60.0;
			int iBsc = Convert.ToInt32(dFunAm);
			// A seconds count that rounds to 60 carries into the minutes, and 60 minutes carry
			// into the degrees.
			if (iBsc == 60) { iBsc = 0; iFn++; }
			if (iFn == 60) { iFn = 0; iDo++; }

			return iDo.ToString() + "-" + iFn.ToString("00") + "-" + iBsc.ToString("00");

		}

		///////////////////////////////////////////////////////////////////
		// CSV使用
		/// <summary>
		/// /point.csvファイルの出力用ドキュメントの生成
		/// </summary>
		/// <returns></returns>
		public XmlDocument CsvUseDocumentMake()
		{
			// Builds the CSV-ready XML, starting with a header row. For each circle it adds the
			// center with the radius in the last column, then the circumference point or the three
			// points only when their name cell is non-empty. The result points follow, with values
			// copied as shown in the grid.
			string strDM = "";
			pxDoc = new XmlDocument();

			clsXmlDocMake paDoc = new clsXmlDocMake();
			paDoc.MakeDeclaration();
			paDoc.MakeRootElement("csvuse");

			//'項目,測点,Ｘ座標,Ｙ座標,角度(方向),距離(半径)
			paDoc.AddItem1("row", "項目,測点,Ｘ座標,Ｙ座標,角度(方向),距離(半径)");
			strDM = "中心１," + dGridView1["N1",0].Value.ToString()
				+ "," + dGridView1["X1",0].Value.ToString()
				+ "," + dGridView1["Y1",0].Value.ToString() + ",," + dGridView1["X1",2].Value.ToString();
			paDoc.AddItem1("row", strDM);

			// This name cell is empty in center-and-radius and three-point modes, so the row is
			// left out.
			if (dGridView1["N1",1].Value.ToString() != "")
			{
				strDM = "円周点," + dGridView1["N1",1].Value.ToString()
					+ "," + dGridView1["X1",1].Value.ToString()
					+ "," + dGridView1["Y1",1].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
			}
			// Only the first of the three points is checked; the other two are written along with
			// it.
			if (dGridView1["N1",3].Value.ToString() != "")
			{
				strDM = "周上1-1," + dGridView1["N1",3].Value.ToString()
					+ "," + dGridView1["X1",3].Value.ToString()
					+ "," + dGridView1["Y1",3].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
				strDM = "周上1-2," + dGridView1["N1",4].Value.ToString()
					+ "," + dGridView1["X1",4].Value.ToString()
					+ "," + dGridView1["Y1",4].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
				strDM = "周上1-3," + dGridView1["N1",5].Value.ToString()
					+ "," + dGridView1["X1",5].Value.ToString()
					+ "," + dGridView1["Y1",5].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
			}

			// Circle 2 rows follow the same rules as circle 1, using the labels 2-1 to 2-3.
			strDM = "中心２," + dGridView1["N2",0].Value.ToString()
				+ "," + dGridView1["X2",0].Value.ToString()
				+ "," + dGridView1["Y2",0].Value.ToString() + ",," + dGridView1["X2",2].Value.ToString();
			paDoc.AddItem1("row", strDM);
			if (dGridView1["N2",1].Value.ToString() != "")
			{
				strDM = "円周点," + dGridView1["N2",1].Value.ToString()
					+ "," + dGridView1["X2",1].Value.ToString()
					+ "," + dGridView1["Y2",1].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
			}
			if (dGridView1["N2",3].Value.ToString() != "")
			{
				strDM = "周上2-1," + dGridView1["N2",3].Value.ToString()
					+ "," + dGridView1["X2",3].Value.ToString()
					+ "," + dGridView1["Y2",3].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
				strDM = "周上2-2," + dGridView1["N2",4].Value.ToString()
					+ "," + dGridView1["X2",4].Value.ToString()
					+ "," + dGridView1["Y2",4].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
				strDM = "周上2-3," + dGridView1["N2",5].Value.ToString()
					+ "," + dGridView1["X2",5].Value.ToString()
					+ "," + dGridView1["Y2",5].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
			}

			// Cases 2–4 add the first result point with an empty name column. Case 3 also adds the
			// second point, together with the direction from the first point to the second in
			// d-mm-ss.
			if (iResultType == 2 || iResultType == 3 || iResultType == 4)
			{
				strDM = "交点１,," + dGridView1["X1",6].Value.ToString()
					+ "," + dGridView1["Y1",6].Value.ToString() + ",,";
				paDoc.AddItem1("row", strDM);
			}
			if (iResultType == 3)
			{
				strDM = "交点２,," + dGridView1["X2",6].Value.ToString()
					+ "," + dGridView1["Y2",6].Value.ToString()
					+ "," + ChokusenHokokak(dGridView1["X1",6].Value.ToString(),
									dGridView1["Y1",6].Value.ToString(),
									dGridView1["X2",6].Value.ToString(),
									dGridView1["Y2",6].Value.ToString())
					+ ",";
				paDoc.AddItem1("row", strDM);
			}
			paDoc.MakeRootElement();
			pxDoc = paDoc.XDocument;
			paDoc = null;

			return pxDoc;
		}

		///////////////////////////////////////////////////////////////////
		// SFC使用
		public XmlDocument SfcUseDocumentMake()
		{
			// Builds the SFC-ready XML. It writes one EL row per circle with center and radius,
			// then LB rows for the points that defined each circle according to its mode digit. LB
			// rows for the result points follow, and the mode digits are split from iCalcType as
			// in ResultPrintDocumentGet.
			string strDM = "";

			pxSfc = new XmlDocument();

			clsXmlDocMake paDoc = new clsXmlDocMake();
			paDoc.MakeDeclaration();
			paDoc.MakeRootElement("sfcuse");

			//発生値のデータ
			strDM = "EL,1," + dGridView1["X1",0].Value.ToString()
				+ "," + dGridView1["Y1",0].Value.ToString()
				+ "," + dGridView1["X1",2].Value.ToString();
			paDoc.AddItem1("row", strDM);

			strDM = "EL,2," + dGridView1["X2",0].Value.ToString()
				+ "," + dGridView1["Y2",0].Value.ToString()
				+ "," + dGridView1["X2",2].Value.ToString();
			paDoc.AddItem1("row", strDM);

			//数値点
			int ipt1 = 0;
			int ipt2 = 0;
			ipt1 = iCalcType / 10;
			ipt2 = iCalcType % 10;

			switch (ipt1)
			{
				case 1://Ｐ　-　Ｐ
					strDM = "LB," + dGridView1["N1",0].Value.ToString()
						+ "," + dGridView1["X1",0].Value.ToString()
						+ "," + dGridView1["Y1",0].Value.ToString();
					paDoc.AddItem1("row", strDM);
					strDM = "LB," + dGridView1["N1",1].Value.ToString()
						+ "," + dGridView1["X1",1].Value.ToString()
						+ "," + dGridView1["Y1",1].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;
				case 2://Ｐ　-　Ｒ
					strDM = "LB," + dGridView1["N1",0].Value.ToString()
						+ "," + dGridView1["X1",0].Value.ToString()
						+ "," + dGridView1["Y1",0].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;
				case 3://Ｒ　-　Ｒ
					strDM = "LB," + dGridView1["N1",3].Value.ToString()
						+ "," + dGridView1["X1",3].Value.ToString()
						+ "," + dGridView1["Y1",3].Value.ToString();
					paDoc.AddItem1("row", strDM);
					strDM = "LB," + dGridView1["N1",4].Value.ToString()
						+ "," + dGridView1["X1",4].Value.ToString()
						+ "," + dGridView1["Y1",4].Value.ToString();
					paDoc.AddItem1("row", strDM);
					strDM = "LB," + dGridView1["N1",5].Value.ToString()
						+ "," + dGridView1["X1",5].Value.ToString()
						+ "," + dGridView1["Y1",5].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;

			}
			switch (ipt2)
			{
				case 1://Ｐ　-　Ｐ
					strDM = "LB," + dGridView1["N2",0].Value.ToString()
						+ "," + dGridView1["X2",0].Value.ToString()
						+ "," + dGridView1["Y2",0].Value.ToString();
					paDoc.AddItem1("row", strDM);
					strDM = "LB," + dGridView1["N2",1].Value.ToString()
						+ "," + dGridView1["X2",1].Value.ToString()
						+ "," + dGridView1["Y2",1].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;
				case 2://Ｐ　-　Ｒ
					strDM = "LB," + dGridView1["N2",0].Value.ToString()
						+ "," + dGridView1["X2",0].Value.ToString()
						+ "," + dGridView1["Y2",0].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;
				case 3://Ｒ　-　Ｒ
					strDM = "LB," + dGridView1["N2",3].Value.ToString()
						+ "," + dGridView1["X2",3].Value.ToString()
						+ "," + dGridView1["Y2",3].Value.ToString();
					paDoc.AddItem1("row", strDM);
					strDM = "LB," + dGridView1["N2",4].Value.ToString()
						+ "," + dGridView1["X2",4].Value.ToString()
						+ "," + dGridView1["Y2",4].Value.ToString();
					paDoc.AddItem1("row", strDM);
					strDM = "LB," + dGridView1["N2",5].Value.ToString()
						+ "," + dGridView1["X2",5].Value.ToString()
						+ "," + dGridView1["Y2",5].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;

			}
			// The tangency cases give one labelled point and the two-point case gives two; cases
			// 1, 5 and 6 add none.
			switch (iResultType)
			{
				case 2://外接
				case 4://内接
					strDM = "LB," + dGridView1["N1",6].Value.ToString()
						+ "," + dGridView1["X1",6].Value.ToString()
						+ "," + dGridView1["Y1",6].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;
				case 3://交点２
					strDM = "LB," + dGridView1["N1",6].Value.ToString()
						+ "," + dGridView1["X1",6].Value.ToString()
						+ "," + dGridView1["Y1",6].Value.ToString();
					paDoc.AddItem1("row", strDM);
					strDM = "LB," + dGridView1["N2",6].Value.ToString()
						+ "," + dGridView1["X2",6].Value.ToString()
						+ "," + dGridView1["Y2",6].Value.ToString();
					paDoc.AddItem1("row", strDM);
					break;

			}
			paDoc.MakeRootElement();
			pxSfc = paDoc.XDocument;
			paDoc = null;

			return pxSfc;
		}

		///////////////////////////////////////////////////////////////////
		// 計算
		/// <summary>
		/// 角度の表記を変換する
		/// </summary>
		/// <param name="dKak"></param>
		/// <param name="iType"></param>
		/// <returns></returns>
		private double KakudoValueChange(double dKak, int iType)
		{
			// Converts angles by case. Case 1 reads packed DDDDD.MMSS into decimal degrees. Case 2
			// writes decimal degrees as packed DDD.MMSS after one wrap into 0–360, and any other
			// value packs without wrapping. The parameter iType hides the field of the same name.
			double dK = 0, dD = 0, dB = 0;
			string strDK = dKak.ToString("00000.0000");

			switch (iType)
			{
				case 1:
					//度分秒から度変換
					dK = Convert.ToDouble(strDK.Substring(0, 5));
					dK = dK + (Convert.ToDouble(strDK.Substring(6, 2)) / 60.0);
					dK = dK + (Convert.ToDouble(strDK.Substring(8, 2)) / 3600.0);
					break;
				case 2:
					//度から度分秒変換
					dD = dKak;
					if (dD > 360.0) dD = dD - 360.0;
					if (dD < 0.0) dD = dD + 360.0;
					dK = Math.Floor(dD);
					// For example, 123.758333 gives seconds = round(0.758333 × 3600) = 2730. The
					// 2700 adds 0.45 and the remaining 30 adds 0.0030, giving 123.4530. A fraction
					// that rounds to 3600 seconds adds a whole degree instead.
					dB = Math.Round((dD - dK) * 3600.0, 0);
					if (dB == 3600.0)
					{
						dK = dK + 1.0;
					}
					else
					{
						double w = 0, w1 = 0;
						w = dB % 60.0;
						w1 = dB - w;
						dK = dK + (w1 / 6000.0);
						dK = dK + (w / 10000.0);
					}
					break;
				default:
					// This branch takes minutes from Math.Ceiling of seconds/60 and does not wrap
					// the angle.
					dK = Math.Floor(dKak);
					dB = Math.Round((dKak - dK) * 3600.0, 0);
					if (dB == 3600.0)
					{
						dK = dK + 1.0;
					}
					else
					{
						dK = dK + (Math.Ceiling(dB / 60.0) / 100.0);
						dK = dK + ((dB % 60.0) / 10000.0);
					}
					break;
			}
			return dK;
		}
		/////////////////////////////////////////////////////////////////////
		//  graphに画面に点くんする

		private void PannZaAddFromGrid()
		{
			// Builds the screen drawing as XML and hands it to uccPanel. Circle 1 is white and
			// circle 2 yellow, each with its radius text as the range attribute, and a red line
			// joins the centers. The center names are cyan and the result labels magenta.
			// Coordinates come from the grid text, so the drawing uses the rounded values.
			clsXmlDocMake cXml = new clsXmlDocMake();

			cXml.MakeDeclaration();
			cXml.MakeRootElement("msgazo");

			string sStr = "", sStr1 = "", sChouten="", sChouten2="",sChouten3;
			sStr = dGridView1["X1", 0].Value.ToString() + "," + dGridView1["Y1", 0].Value.ToString();
			sStr1 = dGridView1["X1", 2].Value.ToString();

			cXml.MakeItems("ellipse");
			cXml.AddAttribute("color", "White");
			cXml.AddAttribute("width", "2");
			cXml.AddAttribute("range", sStr1);
			cXml.AddInnerText(sStr);
			cXml.MakeItems();

			sChouten2 = dGridView1["X2", 0].Value.ToString() + "," + dGridView1["Y2", 0].Value.ToString();
			sStr1 = dGridView1["X2", 2].Value.ToString();

			cXml.MakeItems("ellipse");
			cXml.AddAttribute("color", "Yellow");
			cXml.AddAttribute("width", "2");
			cXml.AddAttribute("range", sStr1);
			cXml.AddInnerText(sChouten2);
			cXml.MakeItems();

			cXml.MakeItems("line");
			cXml.AddAttribute("color", "Red");
			cXml.AddAttribute("width", "1");
			cXml.AddInnerText(sStr + ";" + sChouten2);
			cXml.MakeItems();

			cXml.MakeItems("text");
			cXml.AddAttribute("color", "Cyan");
			cXml.AddAttribute("font", "ＭＳ ゴシック");
			cXml.AddAttribute("size", "10");
			cXml.AddAttribute("txt", dGridView1["N1", 0].Value.ToString());//円・１点名
			cXml.AddInnerText(sStr);
			cXml.MakeItems();
			cXml.MakeItems("text");
			cXml.AddAttribute("color", "Cyan");
			cXml.AddAttribute("font", "ＭＳ ゴシック");
			cXml.AddAttribute("size", "10");
			cXml.AddAttribute("txt", dGridView1["N2", 0].Value.ToString());//円・２点名
			cXml.AddInnerText(sChouten2);
			cXml.MakeItems();
			// The second label and a green joining line are drawn only when the two result points
			// differ as shown to three decimals.
			if (iResultType == 3)
			{
				sChouten = dGridView1["X1", 6].Value.ToString() + "," + dGridView1["Y1", 6].Value.ToString();
				sChouten3 = dGridView1["X2", 6].Value.ToString() + "," + dGridView1["Y2", 6].Value.ToString();
				cXml.MakeItems("text");
				cXml.AddAttribute("color", "Magenta");
				cXml.AddAttribute("font", "ＭＳ ゴシック");
				cXml.AddAttribute("size", "10");
				cXml.AddAttribute("txt", dGridView1["N1", 6].Value.ToString());//交点・１点名
				cXml.AddInnerText(sChouten);
				cXml.MakeItems();
				if (sChouten != sChouten3)
				{
					cXml.MakeItems("line");
					cXml.AddAttribute("color", "Green");
					cXml.AddAttribute("width", "1");
					cXml.AddInnerText(sChouten + ";" + sChouten3);
					cXml.MakeItems();
					cXml.MakeItems("text");
					cXml.AddAttribute("color", "Magenta");
					cXml.AddAttribute("font", "ＭＳ ゴシック");
					cXml.AddAttribute("size", "10");
					cXml.AddAttribute("txt", dGridView1["N2", 6].Value.ToString());//交点・２点名
					cXml.AddInnerText(sChouten3);
					cXml.MakeItems();
				}
			}
			// The tangency cases have a single point.
			if (iResultType == 2 || iResultType == 4)
			{
				sChouten = dGridView1["X1", 6].Value.ToString() + "," + dGridView1["Y1", 6].Value.ToString();
				cXml.MakeItems("text");
				cXml.AddAttribute("color", "Magenta");
				cXml.AddAttribute("font", "ＭＳ ゴシック");
				cXml.AddAttribute("size", "10");
				cXml.AddAttribute("txt", dGridView1["N1", 6].Value.ToString());//交点・１点名
				cXml.AddInnerText(sChouten);
				cXml.MakeItems();

			}
			cXml.MakeRootElement();

			// The panel is enabled only here, so it becomes active after the first calculation.
			uccPanel.GraphXml = cXml.XDocument;
			uccPanel.Enabled = true;
			uccPanel.Refresh();
		}
		// 方向角計算
		private double HokokakuKeisan(double dKX, double dKY, double dBX, double dBY)
		{
			// Uses the same direction rule as ChokusenHokokak but returns decimal degrees in
			// 0–360: 0 toward +X and 90 toward +Y.
			double dSX = dBX - dKX;
			double dSY = dBY - dKY;
			double dHo = 90 - Math.Atan2(dSX, dSY) * 180 / Math.PI;
			if (dHo < 0) dHo = dHo + 360;
			//引数が同じ値であれば、角度結果を０にする
			if (dSX == 0 && dSY == 0) dHo = 0;
			return dHo;
		}
		private double HokokakuCalcRad(double dKX, double dKY, double dBX, double dBY)
		{
			// Returns the raw Math.Atan2 of the X and Y differences in radians, without the 90°
			// offset or the wrap.
			double dSX = dBX - dKX;
			double dSY = dBY - dKY;
			return Math.Atan2(dSX, dSY);
		}
		/////////////////////////////////////////////////////////////////////
		//沢山のイベントメソッドありますので、区分けをしています
		/// <summary>
		/// クリアボタンによる処理
		/// 計算処理前の初期値入力状態へ戻り、途中処理クリアします。
		/// </summary>
		/// <param name="sender"></param>		
		/// <param name="ea"></param>
		void BtnClearOnClicked(object sender, System.EventArgs ea)
		{
			// Clears both circles and the result, then also drops the kept 15-decimal radii. The
			// radio buttons and iCalcType stay as they are.
			ClearGrid(0);
			sRange1 = "";
			sRange2 = "";
			btnToroku.Enabled = false;//注釈：登録ボタン使えなく
			iResultType = 0;
		}
		/// <summary>
		/// グリッドのクリア
		/// </summary>
		/// <param name="iTp"></param>		
		private void ClearGrid(int iTp)
		{
			// Clears the name, X and Y cells in rows 0–5 for circle 1 (columns 1–3), circle 2
			// (columns 4–6) or both (0). It always clears result row 6 and resets the point
			// counter and result, so inputs start again from the first slot.
			int iFrom = 1, iTo = 7;
			//０　全て　１　円１　２　円２
			switch(iTp)
			{
				case 1:
					iTo = 4;
					sRange1 = "";
					break;
				case 2:
					iFrom = 4;
					sRange2 = "";
					break;
			}
			for (int i = 0; i < 6; i++)
			{
				for (int j = iFrom; j < iTo; j++) dGridView1[j, i].Value = "";
			}
			// Any earlier result no longer matches once an input changes, so row 6 is cleared
			// whatever iTp is.
			for (int j = 1; j < 7; j++) dGridView1[j, 6].Value = "";
			iType = 0;
			iResultType = 0;
			btnToroku.Enabled = false;
		}
		/// <summary>
		/// Readio chack box  event
		/// </summary>
		/// <param name="obj"></param>		
		/// <param name="ea"></param>
		void RdoEnOnClicked(object obj, System.EventArgs ea)
		{
			// The last character of the control name tells which circle the clicked radio belongs
			// to: "1" for rdoCL1, rdoPP1, rdoPR1 and rdoRL1, and "2" for their circle 2 twins.
			RadioButton rdo = (RadioButton)obj;
			string sChr = rdo.Name.Substring(rdo.Name.Length - 1, 1);
			rdo = null;
			
			// Changing a mode of the circle currently being entered clears that circle. Clicking
			// rdoCL1 or rdoCL2 itself also clears it, since their names end in 1 or 2.
			if (rdoCL1.Checked == true)
			{
				//1ので値クリア
				if(sChr =="1") ClearGrid(1);
				if (rdoPR1.Checked == true)
				{
					// Center-and-radius mode unlocks the radius cell and makes it white. Other
					// modes lock it again and copy the color of the cell above, so it looks like
					// the other locked cells.
					dGridView1["X1", 2].ReadOnly = false;
					dGridView1["X1", 2].Style.BackColor = Color.White;
				}
				else
				{
					dGridView1["X1", 2].ReadOnly = true;
					dGridView1["X1", 2].Style.BackColor = dGridView1["X1",1].Style.BackColor;
				}
			}
			else
			{
				//2ので値クリア
				if (sChr == "2") ClearGrid(2);
				if (rdoPR2.Checked == true)
				{
					dGridView1["X2", 2].ReadOnly = false;
					dGridView1["X2", 2].Style.BackColor = Color.White;
				}
				else
				{
					dGridView1["X2", 2].ReadOnly = true;
					dGridView1["X2", 2].Style.BackColor = dGridView1["X2",1].Style.BackColor;

				}
			}
			//計算モードの設定
			int iCalmod1 = 0, iCalmod2 = 0;
			// Rebuilds the two-digit mode from both groups; for example, rdoPR1 and rdoRL2 give 20
			// + 3 = 23.
			if (rdoPP1.Checked) iCalmod1 = 10;
			if(rdoPR1.Checked) iCalmod1 = 20;
			if(rdoRL1.Checked) iCalmod1 = 30;

			if(rdoPP2.Checked) iCalmod2 = 1 ;
			if(rdoPR2.Checked) iCalmod2 = 2;
			if(rdoRL2.Checked) iCalmod2 = 3;
			
			iCalcType = iCalmod1 + iCalmod2;
		}

		/// <summary>
		/// Text column check
		/// </summary>
		/// <param name="obj"></param>		
		/// <param name="dce"></param>
		void GridCellValueOnChanged(object obj, DataGridViewCellEventArgs dce)
		{
			// Reformats a typed radius (column 2 or 5, row 2) to three decimals, so 12.5 becomes
			// 12.500. Writing the new text raises this event again, which then finds the text
			// unchanged and stops.
			try
			{
				int iColx = dce.ColumnIndex;
				int iRowy = dce.RowIndex;
				//列数と行検査
				if (iColx < 0 || iRowy < 0) return;
				if (iColx == 2 || iColx == 5)
				{
					//半径
					if (iRowy == 2)
					{
						string sRs = dGridView1[iColx, iRowy].Value.ToString();
						if (sRs != "")
						{
							sRs = Convert.ToDouble(sRs).ToString("0.000");
							if (dGridView1[iColx, iRowy].Value.ToString() != sRs) dGridView1[iColx, iRowy].Value = sRs;
						}
					}
				}
			}
			catch (Exception exx)
			{
				MessageBox.Show(exx.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				dGridView1[dce.ColumnIndex, dce.RowIndex].Value = "";
			}
		}
		/// <summary>
		/// 計算開始
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="ea"></param>
		void CalcOnClicked(object obj, System.EventArgs ea)
		{
			//Check Items not fill
			bool bMi = false;
			// Starts from no result, so a failed input check leaves KeisanShimashitayo false and
			// the result row blank.
			iResultType = 0;
			for (int j = 1; j < 7; j++) dGridView1[j, 6].Value = "";	//前の結果を消す
			// Both centers and both radii must be present; in three-point mode, ResultCircleToGrid
			// fills them.
			if (dGridView1["X1", 0].Value.ToString() == "") bMi = true;
			if (dGridView1["X2", 0].Value.ToString() == "") bMi = true;
			if (dGridView1["X1", 2].Value.ToString() == "") bMi = true;
			if (dGridView1["X2", 2].Value.ToString() == "") bMi = true;

			if (bMi == true)
			{
				//まだ全部入力済んでいないよ（メッセージボックスへ）
				MessageBox.Show("入力項目が満たされていません", "入力条件不備", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				double dCx1 = 0.0, dCx2 = 0.0, dCr = 0.0;
				double dCh1 = 0.0, dCh2 = 0.0, dCk1 = 0.0, dCk2 = 0.0, dDx = 0.0, dKr = 0.0;

				dCh1 = Convert.ToDouble(dGridView1["X1", 0].Value);
				dCk1 = Convert.ToDouble(dGridView1["Y1", 0].Value);
				dDx = Convert.ToDouble(dGridView1["X2", 0].Value);
				dKr = Convert.ToDouble(dGridView1["Y2", 0].Value);

				// Distance between the centers. dDx and dKr still hold center 2 at this point, and
				// the two-point branch below reads them as such.
				dCh2 = dCh1 - dDx;
				dCk2 = dCk1 - dKr;
				dCr = Math.Sqrt(dCh2 * dCh2 + dCk2 * dCk2);

				// Prefers the 15-decimal radius kept by ResultRange over the 3-decimal grid text.
				// For typed or three-point radii these strings stay empty and the grid is read.
				if (sRange1 == "") dCx1 = Convert.ToDouble(dGridView1["X1", 2].Value);
				else dCx1 = Convert.ToDouble(sRange1);
				if (sRange2 == "") dCx2 = Convert.ToDouble(dGridView1["X2", 2].Value);
				else dCx2 = Convert.ToDouble(sRange2);
				// The radii and center distance are rounded to 8 decimals, so the equality tests
				// for tangency succeed on values that differ only by floating-point noise.
				string string1 = dCx1.ToString("0.00000000"); //桁数を指定すれば、勝手に４捨５入してくれます。
				dCx1 = Convert.ToDouble(string1);
				string1 = dCx2.ToString("0.00000000"); //桁数を指定すれば、勝手に４捨５入してくれます。
				dCx2 = Convert.ToDouble(string1);

				string1 = dCr.ToString("0.00000000"); //桁数を指定すれば、勝手に４捨５入してくれます。
				dCr = Convert.ToDouble(string1);

				// With d as the center distance, the case is chosen as follows. d = 0 is
				// concentric, sum < d is apart and sum = d is external tangency. Otherwise,
				// difference < d gives two points, difference = d internal tangency, and anything
				// else one circle inside the other.
				double dMa, dMs;
				dMa = dCx1 + dCx2;
				dMs = Math.Abs(dCx1 - dCx2);

				// Checked first, so equal centers count as concentric whatever the radii.
				if (dCr == 0.0)
				{
					//同心円
					dGridView1["N1", 6].Value = "同心円";
					iResultType = 6;
				}
				else if (dMa < dCr)
				{
					//交点なし
					dGridView1["N1", 6].Value = "交点なし";
					iResultType = 1;
				}
				else if (dMa == dCr)
				{
					//外接円
					double dRad;
					// Angle of the vector from center 2 to center 1, with sin giving X and cos
					// giving Y. Stepping r1 back along it from center 1 reaches the touch point;
					// for example, centers (0,0) and (5,0) with radii 3 and 2 give (3,0).
					dRad = Math.Atan2(dCh2, dCk2);
					dDx = dCh1 - Math.Sin(dRad) * dCx1;
					dKr = dCk1 - Math.Cos(dRad) * dCx1;

					dGridView1["N1", 6].Value = "外接円";
					dGridView1["X1", 6].Value = dDx.ToString("0.000");
					dGridView1["Y1", 6].Value = dKr.ToString("0.000");
					iResultType = 2;
					btnToroku.Enabled = true;
				}
				else
				{
					if (dMs < dCr)
					{
						//2点で交わる

						double sita = ((dCr * dCr) + (dCx1 * dCx1) - (dCx2 * dCx2)) / (2 * dCr * dCx1);

						// sita is the cosine of the angle at center 1 between the center line and
						// each crossing point, from the law of cosines. For centers (0,0) and
						// (8,0) with both radii 5: d = 8, cosine = (64 + 25 − 25)/80 = 0.8, angle
						// ≈ 36.87°.
						double angle = Math.Acos(sita);

						angle = angle * 180 / Math.PI;//Ｄｉｎ（ラジアン)をＤｅｇ（角度）にする処理

						double angle2;


						
						//直線の方向角を求める
						angle2 = HokokakuKeisan(dCh1, dCk1, dDx, dKr);

						// angle + angle2 と angle - angle2 として方向角を計算すれば求まる変数のangleですが、
						//工事測量上は差し支えないので上記の計算で行います。

						double angle3 = angle2 + angle;
						// The center-line direction (0° in the example) plus and minus that angle
						// gives the two directions, each wrapped once into 0–360.
						double angle4 = angle2 - angle;

						if (angle3 > 360)
						{
							angle3 = angle3 - 360;
						}
						if (angle4 < 0)
						{
							angle4 = angle4 + 360;
						}

						//Ｇｒａｄ（度）をＲａｄｉａｎ（ラジアン）に変換
						angle3 = angle3 * Math.PI;
						angle3 = angle3 / 180;

						//Ｇｒａｄ（度）をＲａｄｉａｎ（ラジアン）に変換
						angle4 = angle4 * Math.PI;
						angle4 = angle4 / 180;						
						
						
						//コサインでＸ
						double x5 = Math.Cos(angle3) * dCx1 + dCh1;
						//サインでＹ
						double y5 = Math.Sin(angle3) * dCx1 + dCk1; 
						
						// The second point uses the same rule; in the example the points are (4,3)
						// and (4,−3).
						double x6 = Math.Cos(angle4) * dCx1 + dCh1;
						double y6 = Math.Sin(angle4) * dCx1 + dCk1;



						//求まった値をグリッドに書き込む
						dGridView1["N1",6].Value = "交点１";
						dGridView1["X1",6].Value = x5.ToString("0.000");
						dGridView1["Y1",6].Value = y5.ToString("0.000");

						//求まった値をグリッドに書き込む
						dGridView1["N2",6].Value = "交点２";
						dGridView1["X2",6].Value = x6.ToString("0.000");
						dGridView1["Y2",6].Value = y6.ToString("0.000");

						

						iResultType = 3;
						btnToroku.Enabled = true;

					}
					else if (dMs == dCr)
					{
						//内接円
						double dRad;
						// The touch point lies on the center line, on the far side of the larger
						// circle. If circle 1 is larger the step runs from center 1 toward center
						// 2; otherwise the direction is turned by π. For example, centers (0,0)
						// and (3,0) with radii 5 and 2 give (5,0).
						if (dCx1 > dCx2) dRad = Math.Atan2(dCh2, dCk2);
						else dRad = Math.Atan2(dCh2, dCk2) + Math.PI;
						dDx = dCh1 - Math.Sin(dRad) * dCx1;
						dKr = dCk1 - Math.Cos(dRad) * dCx1;
						dGridView1["N1", 6].Value = "内接円";
						dGridView1["X1", 6].Value = dDx.ToString("0.000");
						dGridView1["Y1", 6].Value = dKr.ToString("0.000");
						iResultType = 4;
						btnToroku.Enabled = true;
					}
					else
					{
						//内包
						dGridView1["N1", 6].Value = "内包";
						iResultType = 5;
					}
				}
				// Redraws the panel for every case, including those without points.
				PannZaAddFromGrid();
			}

		}
		/// <summary>
		/// 登録ボタン
		/// </summary>
		/// <param name="obj"></param>		
		/// <param name="ea"></param>
		void BtnTorokuOnClick(object obj, System.EventArgs ea)
		{
			// Sends the found points to the parent form through RetZahyo, the second only in the
			// two-point case. The button is then disabled until the next calculation that yields
			// points enables it.
			switch (iResultType)
			{
				case 2://外接
				case 3://交点
				case 4://内接
					frmCalcData fCalc = (frmCalcData)ParentForm;

					fCalc.RetZahyo(dGridView1["N1", 6].Value.ToString(), Convert.ToDouble(dGridView1["X1", 6].Value),
						Convert.ToDouble(dGridView1["Y1", 6].Value), 0.0);
					if (iResultType == 3)
						fCalc.RetZahyo(dGridView1["N2", 6].Value.ToString(), Convert.ToDouble(dGridView1["X2", 6].Value),
						Convert.ToDouble(dGridView1["Y2", 6].Value), 0.0);
					fCalc = null;
					break;
			}
			btnToroku.Enabled = false;
		}
		#region Components
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer components only on explicit disposal; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.dGridView1 = new System.Windows.Forms.DataGridView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCalc = new System.Windows.Forms.Button();
			this.rdoCL2 = new System.Windows.Forms.RadioButton();
			this.rdoCL1 = new System.Windows.Forms.RadioButton();
			this.btnClear = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rdoRL2 = new System.Windows.Forms.RadioButton();
			this.rdoPR2 = new System.Windows.Forms.RadioButton();
			this.rdoPP2 = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoRL1 = new System.Windows.Forms.RadioButton();
			this.rdoPR1 = new System.Windows.Forms.RadioButton();
			this.rdoPP1 = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnToroku = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGridView1)).BeginInit();
			this.panel3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.dGridView1);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(3);
			this.panel1.Size = new System.Drawing.Size(474, 185);
			this.panel1.TabIndex = 0;
			// 
			// dGridView1
			// 
			this.dGridView1.AllowUserToAddRows = false;
			this.dGridView1.AllowUserToDeleteRows = false;
			this.dGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGridView1.Location = new System.Drawing.Point(270, 3);
			this.dGridView1.Name = "dGridView1";
			this.dGridView1.RowTemplate.Height = 21;
			this.dGridView1.Size = new System.Drawing.Size(197, 175);
			this.dGridView1.TabIndex = 1;
			this.dGridView1.TabStop = false;
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.btnToroku);
			this.panel3.Controls.Add(this.btnCalc);
			this.panel3.Controls.Add(this.rdoCL2);
			this.panel3.Controls.Add(this.rdoCL1);
			this.panel3.Controls.Add(this.btnClear);
			this.panel3.Controls.Add(this.groupBox2);
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(267, 175);
			this.panel3.TabIndex = 0;
			// 
			// btnCalc
			// 
			this.btnCalc.BackColor = System.Drawing.Color.GreenYellow;
			this.btnCalc.Location = new System.Drawing.Point(98, 136);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new System.Drawing.Size(81, 32);
			this.btnCalc.TabIndex = 5;
			this.btnCalc.TabStop = false;
			this.btnCalc.Text = "計 算";
			this.btnCalc.UseVisualStyleBackColor = false;
			// 
			// rdoCL2
			// 
			this.rdoCL2.AutoSize = true;
			this.rdoCL2.Location = new System.Drawing.Point(206, 8);
			this.rdoCL2.Name = "rdoCL2";
			this.rdoCL2.Size = new System.Drawing.Size(47, 16);
			this.rdoCL2.TabIndex = 4;
			this.rdoCL2.Text = "入力";
			this.rdoCL2.UseVisualStyleBackColor = true;
			// 
			// rdoCL1
			// 
			this.rdoCL1.AutoSize = true;
			this.rdoCL1.Location = new System.Drawing.Point(72, 8);
			this.rdoCL1.Name = "rdoCL1";
			this.rdoCL1.Size = new System.Drawing.Size(47, 16);
			this.rdoCL1.TabIndex = 3;
			this.rdoCL1.Text = "入力";
			this.rdoCL1.UseVisualStyleBackColor = true;
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.Plum;
			this.btnClear.Location = new System.Drawing.Point(8, 136);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(64, 32);
			this.btnClear.TabIndex = 2;
			this.btnClear.TabStop = false;
			this.btnClear.Text = "クリア";
			this.btnClear.UseVisualStyleBackColor = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.rdoRL2);
			this.groupBox2.Controls.Add(this.rdoPR2);
			this.groupBox2.Controls.Add(this.rdoPP2);
			this.groupBox2.Location = new System.Drawing.Point(136, 24);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(123, 106);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "２つ目の円";
			// 
			// rdoRL2
			// 
			this.rdoRL2.AutoSize = true;
			this.rdoRL2.Location = new System.Drawing.Point(13, 80);
			this.rdoRL2.Name = "rdoRL2";
			this.rdoRL2.Size = new System.Drawing.Size(89, 16);
			this.rdoRL2.TabIndex = 2;
			this.rdoRL2.Text = "円周上の３点";
			this.rdoRL2.UseVisualStyleBackColor = true;
			// 
			// rdoPR2
			// 
			this.rdoPR2.AutoSize = true;
			this.rdoPR2.Location = new System.Drawing.Point(13, 52);
			this.rdoPR2.Name = "rdoPR2";
			this.rdoPR2.Size = new System.Drawing.Size(101, 16);
			this.rdoPR2.TabIndex = 1;
			this.rdoPR2.Text = "中心・半径入力";
			this.rdoPR2.UseVisualStyleBackColor = true;
			// 
			// rdoPP2
			// 
			this.rdoPP2.AutoSize = true;
			this.rdoPP2.Location = new System.Drawing.Point(13, 24);
			this.rdoPP2.Name = "rdoPP2";
			this.rdoPP2.Size = new System.Drawing.Size(103, 16);
			this.rdoPP2.TabIndex = 0;
			this.rdoPP2.Text = "中心と円周上点";
			this.rdoPP2.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdoRL1);
			this.groupBox1.Controls.Add(this.rdoPR1);
			this.groupBox1.Controls.Add(this.rdoPP1);
			this.groupBox1.Location = new System.Drawing.Point(6, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(123, 106);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "１つ目の円";
			// 
			// rdoRL1
			// 
			this.rdoRL1.AutoSize = true;
			this.rdoRL1.Location = new System.Drawing.Point(13, 80);
			this.rdoRL1.Name = "rdoRL1";
			this.rdoRL1.Size = new System.Drawing.Size(89, 16);
			this.rdoRL1.TabIndex = 2;
			this.rdoRL1.Text = "円周上の３点";
			this.rdoRL1.UseVisualStyleBackColor = true;
			// 
			// rdoPR1
			// 
			this.rdoPR1.AutoSize = true;
			this.rdoPR1.Location = new System.Drawing.Point(13, 52);
			this.rdoPR1.Name = "rdoPR1";
			this.rdoPR1.Size = new System.Drawing.Size(101, 16);
			this.rdoPR1.TabIndex = 1;
			this.rdoPR1.Text = "中心・半径入力";
			this.rdoPR1.UseVisualStyleBackColor = true;
			// 
			// rdoPP1
			// 
			this.rdoPP1.AutoSize = true;
			this.rdoPP1.Location = new System.Drawing.Point(13, 24);
			this.rdoPP1.Name = "rdoPP1";
			this.rdoPP1.Size = new System.Drawing.Size(103, 16);
			this.rdoPP1.TabIndex = 0;
			this.rdoPP1.Text = "中心と円周上点";
			this.rdoPP1.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 188);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(3);
			this.panel2.Size = new System.Drawing.Size(474, 109);
			this.panel2.TabIndex = 1;
			// 
			// btnToroku
			// 
			this.btnToroku.BackColor = System.Drawing.Color.LemonChiffon;
			this.btnToroku.Location = new System.Drawing.Point(195, 136);
			this.btnToroku.Name = "btnToroku";
			this.btnToroku.Size = new System.Drawing.Size(64, 32);
			this.btnToroku.TabIndex = 6;
			this.btnToroku.TabStop = false;
			this.btnToroku.Text = "登 録";
			this.btnToroku.UseVisualStyleBackColor = false;
			// 
			// ucEnEnKoten
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Lavender;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "ucEnEnKoten";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(480, 300);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGridView1)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
