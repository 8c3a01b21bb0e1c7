/*
 * Runs a circle-and-line intersection calculator. Points arrive through the ZahyoName, ZahyoX and
 * ZahyoY setters, and ZahyoHanei places them in a fixed six-row, eight-column grid, with circle
 * data in the left columns and line data in the right; CalcOnClicked intersects the circle with
 * the line through the two line points and writes the crossings back. The grid is the main store,
 * and the sketch, print, CSV and SFC builders read it by fixed column names and row indices. The
 * fields iType, iCalcType and iResultType carry the input slot, circle mode and result kind
 * between events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml;
using System.ComponentModel;

namespace BriteLin
{
	/// <summary>
	/// ucEnchoko の概要の説明です。
	/// </summary>
	public class ucEnchoko : System.Windows.Forms.UserControl
	{
		#region プロパティ
		/// <summary>
		/// Drawing panel that shows the sketch built by PannZaAddFromGrid; it starts disabled and
		/// is enabled from the first sketch on.
		/// </summary>
		uccZahyoPanel uccPanel = new uccZahyoPanel();
		/// <summary>
		/// Last document returned by CsvUseDocumentMake; it is replaced on each call.
		/// </summary>
		System.Xml.XmlDocument pxDoc = new System.Xml.XmlDocument();
		/// <summary>
		/// Document copied from the parent frmCalcData by pXmlDocGet.
		/// </summary>
		System.Xml.XmlDocument ppDoc = new System.Xml.XmlDocument();
		/// <summary>
		/// Last document returned by SfcUseDocumentMake.
		/// </summary>
		System.Xml.XmlDocument pxSfc = new System.Xml.XmlDocument();
		/// <summary>
		/// Last print layout, exposed through InsatsuUseXmlDocument; it changes only when
		/// ResultPrintDocumentGet builds a layout, which needs iResultType above 0.
		/// </summary>
		System.Xml.XmlDocument pxPrn = new System.Xml.XmlDocument();

		/// <summary>
		/// Output flags replaced by KankyoSentai. Index 3 adds the date to the print header, index
		/// 4 adds the time and index 5 adds the sketch; the other indices are not read here.
		/// </summary>
		bool[] bSetKan = {true,true,true,true,true,true};
		/// <summary>
		/// Latest incoming point; together with sPointN it is written into the grid by
		/// DGridDataHyoji when ZahyoY is set.
		/// </summary>
		double dPointX=0.0,dPointY=0.0;
		string sPointN="";
		/// <summary>
		/// Radius from the two-point circle mode at 15 decimals, set by ResultRange. CalcOnClicked
		/// prefers it to the grid's 3-decimal radius, and it is emptied whenever the circle side of
		/// the grid is cleared.
		/// </summary>
		string sRangLong="";
		string sDocumentName="";
		/// <summary>
		/// Count of points received since the last clear. ZahyoHanei uses it to pick the grid slot
		/// for the next point and then increments it, so points beyond the last slot are ignored.
		/// </summary>
		int iType=0;
		/// <summary>
		/// Result kind from CalcOnClicked: 1 is no intersection, 2 is one point (tangent) and 3 is
		/// two points. It is 0 before a calculation or when none was reached, for example with
		/// coincident line points. Rows 4 and 5 of the line columns hold the points for kinds 2 and
		/// 3.
		/// </summary>
		int iResultType=0;
		/// <summary>
		/// Circle input mode taken from the mode radio buttons: 1 is centre and circumference
		/// point, 2 is centre and radius, 3 is three circumference points. The clear button sets it
		/// to 0.
		/// </summary>
		int iCalcType=0;
		#endregion

		private System.Windows.Forms.RadioButton rdoCL1;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.RadioButton rdoRL1;
		private System.Windows.Forms.RadioButton rdoCL2;
		private System.Windows.Forms.RadioButton rdoPP1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.RadioButton rdoPR1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Holds every input and result; its rows and columns are created in StartUP and addressed
		/// by fixed index everywhere else.
		/// </summary>
		private System.Windows.Forms.DataGridView dGridView1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnToroku;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ucEnchoko()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			// Must follow InitializeComponent, which creates the grid, buttons and panel that
			// StartUP configures.
			StartUP();
		}

		#region プロパティ
		/// <summary>
		/// 入力タイププロパティ
		/// </summary>
		public int InputType {
			set {
				// Setting 0 makes the next incoming point go to the first slot again; any other
				// value skips ahead in the slot order used by ZahyoHanei.
				iType = value;
			}
		}
		/// <summary>
		/// 座標名称プロパティ
		/// </summary>
		public string ZahyoName {
			set {
				sPointN = value;
			}
		}
		/// <summary>
		/// X座標プロパティ
		/// </summary>
		public double ZahyoX {
			set {
				dPointX = value;
			}
		}
		/// <summary>
		/// Y座標プロパティ
		/// </summary>
		public double ZahyoY {
			set {
				// Setting Y is what commits a point, so ZahyoName and ZahyoX must be set before
				// ZahyoY. Each Y set places one point and advances iType.
				dPointY = value;
				ZahyoHanei();
			}
		}
		/// <summary>
		/// 印刷で使用したXMLドキュメントの名前を
		/// 戻すためのプロパティ
		/// </summary>
		public string InsatsuUseDocumentName {
			get {
				// Holds the name stamped by the last ResultPrintDocumentGet that produced a
				// layout; it is empty before that.
				return sDocumentName;
			}
		}
		/// <summary>
		/// 計算した場合にＴｒｕｅを戻すプロパティ
		/// </summary>
		public bool KeisanShimashitayo {
			get {
				// Returns true for every kind after a calculation, including kind 1 (no
				// intersection). It is false after a clear or when no result was reached.
				if(iResultType == 0)
					return false;
				else
					return true;
			}
		}
		/// <summary>
		/// 印刷に利用するXmlドキュメントを戻すプロパティ
		/// </summary>
		public XmlDocument InsatsuUseXmlDocument {
			get {
				return pxPrn;
			}
		}
		#endregion
		/// <summary>
		/// 初期設定を行う
		/// </summary>
		private void StartUP()
		{
			//座標作図パネルのプロパティ設定
			uccPanel.Parent = this.panel2;
			uccPanel.Dock = DockStyle.Fill;
			uccPanel.UcBackColor = Color.SandyBrown;
			uccPanel.PnlBackColor = Color.SlateBlue;
			// Stays disabled until PannZaAddFromGrid hands it a sketch.
			uccPanel.Enabled = false;
			//グリッドビューの初期設定
			this.dGridView1.BackgroundColor = Color.LightSkyBlue;
			dGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGridView1.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView1.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
			dGridView1.GridColor = Color.Navy;
			dGridView1.AllowUserToAddRows = false;
			dGridView1.RowHeadersVisible = false;    //行ヘッダ削除
			// Set after InitializeComponent, so this height replaces the designer's 21 for the
			// rows added below.
			dGridView1.RowTemplate.Height = 19;
			//グリッドにカラムを追加する
			GridColumnAdd(dGridView1,"P1"," 項目",60,DataGridViewContentAlignment.MiddleCenter,DataGridViewColumnSortMode.NotSortable,true);
			GridColumnAdd(dGridView1,"N1"," 円点名",50,DataGridViewContentAlignment.MiddleCenter,DataGridViewColumnSortMode.NotSortable,true);
			GridColumnAdd(dGridView1,"X1","　Ｘ1 (径)",70,DataGridViewContentAlignment.MiddleRight,DataGridViewColumnSortMode.NotSortable,true);
			GridColumnAdd(dGridView1,"Y1","　Ｙ1",70,DataGridViewContentAlignment.MiddleRight,DataGridViewColumnSortMode.NotSortable,true);
			GridColumnAdd(dGridView1,"P2"," 項目",60,DataGridViewContentAlignment.MiddleCenter,DataGridViewColumnSortMode.NotSortable,true);
			GridColumnAdd(dGridView1,"N2"," 線点名",50,DataGridViewContentAlignment.MiddleCenter,DataGridViewColumnSortMode.NotSortable,true);
			GridColumnAdd(dGridView1,"X2","　Ｘ2",70,DataGridViewContentAlignment.MiddleRight,DataGridViewColumnSortMode.NotSortable,true);
			GridColumnAdd(dGridView1,"Y2","　Ｙ2",70,DataGridViewContentAlignment.MiddleRight,DataGridViewColumnSortMode.NotSortable,true);
			//グリッドに行を追加する
			GridRowAdd("31113111","中　心","線上１");
			GridRowAdd("31113111","円周点","線上２");
			GridRowAdd("32123222","半　径","");
			GridRowAdd("31113222","周上１","");
			GridRowAdd("31113111","周上２","交点１");
			GridRowAdd("31113111","周上３","交点２");

			ToolTip toolTip1 = new ToolTip();
			toolTip1.SetToolTip(this.btnCalc,"計算");
			toolTip1.SetToolTip(this.btnClear,"計算のクリア");
			toolTip1.SetToolTip(this.btnToroku,"結果をグリッドに登録");

			// The default is circle input in centre-and-circumference-point mode, which matches
			// iCalcType 1.
			rdoCL1.Checked = true;
			rdoPP1.Checked = true;
			iCalcType = 1;

			// Fills every data cell with an empty string so that later Value.ToString() calls
			// never meet null. Columns 0 and 4 hold row labels and are left untouched.
			for(int ii=0; ii<6; ii++) {
				for(int ss=1; ss<8; ss++) {
					if(ss != 4)
						dGridView1[ss,ii].Value = "";
				}
			}

			//イベントを追加する
			rdoCL1.Click += new EventHandler(RdoEnOnClicked);
			rdoCL2.Click += new EventHandler(RdoEnOnClicked);
			rdoPP1.Click += new EventHandler(RdoEnOnClicked);
			rdoPR1.Click += new EventHandler(RdoEnOnClicked);
			rdoRL1.Click += new EventHandler(RdoEnOnClicked);
			btnClear.Click += new EventHandler(BtnClearOnClicked);
			btnCalc.Click += new EventHandler(CalcOnClicked);
			btnToroku.Click += new EventHandler(BtnTorokuOnClick);



			// Attached after the empty-string fill above, so that fill does not run the handler.
			dGridView1.CellValueChanged += new DataGridViewCellEventHandler(GridCellValueOnChanged);

			//各種ボタンの状態設定
			btnToroku.Enabled = false;
		}
		/// <summary>
		/// グリッドにカラム情報を追加する
		/// </summary>
		private void GridColumnAdd(DataGridView dGrid,string sName,string sHead,
			int iWidth,DataGridViewContentAlignment dcAlign,DataGridViewColumnSortMode dgSort,bool bVisi)
		{
			// Builds one text column; sName becomes the key used by the name-based grid indexers
			// throughout this control.
			DataGridViewTextBoxColumn dtView = new DataGridViewTextBoxColumn();
			dtView.Name = sName;
			dtView.HeaderText = sHead;
			dtView.Width = iWidth;
			dtView.DefaultCellStyle.Alignment = dcAlign;
			dtView.SortMode = dgSort;
			dtView.Visible = bVisi;
			dGrid.Columns.Add(dtView);
		}
		private void GridRowAdd(string sROnly,string sPoin1,string sPoin2)
		{
			// Appends one row and fills the P1 and P2 labels, leaving a cell unset when its label
			// is empty. The mask sROnly is read one character per column: 1, 2 or 3 makes that
			// cell read-only with a colour per code, and any other character leaves it editable.
			// For example, mask 32123222 gives code 3 to column 0, code 2 to column 1 and code 1
			// to column 2.
			dGridView1.Rows.Add();
			int ss = dGridView1.Rows.Count - 1;
			if(sPoin1 != "") dGridView1["P1",ss].Value = sPoin1;
			if(sPoin2 != "") dGridView1["P2",ss].Value = sPoin2;

			for(int i=0; i<sROnly.Length; i++) {
				if(sROnly.Substring(i,1) == "1") {
					dGridView1[i,ss].ReadOnly = true;
					dGridView1[i,ss].Style.BackColor = Color.BurlyWood;
				}
				if(sROnly.Substring(i,1) == "2") {
					dGridView1[i,ss].ReadOnly = true;
					dGridView1[i,ss].Style.BackColor = Color.Brown;
				}
				if(sROnly.Substring(i,1) == "3") {
					dGridView1[i,ss].ReadOnly = true;
					dGridView1[i,ss].Style.BackColor = Color.BlueViolet;
				}

			}
		}
		private void pXmlDocGet()
		{
			// Copies the parent form's ZXDocument into ppDoc; the control must sit on a
			// frmCalcData form, or the cast throws.
			frmCalcData ff = (frmCalcData)this.ParentForm;
			ppDoc=ff.ZXDocument;
			ff = null;
		}
		private void ZahyoHanei()
		{
			// Routes the point just received to a slot chosen by the radio buttons and iType.
			// Circle input, mode 1: the first point is the centre and the second is the
			// circumference point, whose distance becomes the radius. Mode 2: only the first point
			// is used, as the centre. Mode 3: points fill rows 3 to 5, and the third triggers the
			// circle fit. Line input: the first two points go to rows 0 and 1 on the right. iType
			// rises on every call, even when nothing is written.
			if(rdoCL1.Checked) {
				if(rdoPP1.Checked) {
					switch(iType) {
						case 0:
							DGridDataHyoji(1,0);
							break;
						case 1:
							DGridDataHyoji(1,1);
							// The radius is the distance from the centre just stored in row 0 to
							// this circumference point.
							dGridView1["X1",2].Value = ResultRange(1);
							break;
					}
				}
				if(rdoPR1.Checked) {
					if(iType == 0)
						DGridDataHyoji(1,0);
				}
				if(rdoRL1.Checked) {
					if(iType < 3)
						DGridDataHyoji(1,iType + 3);
					if(iType == 2)
						ResultCircleToGrid(1);
				}
			}
			else {
				switch(iType) {
					case 0:
						DGridDataHyoji(5,0);
						break;
					case 1:
						DGridDataHyoji(5,1);
						break;
				}
			}
			iType ++;
		}
		/// <summary>
		/// グリッドに座標データを表示する
		/// </summary>
		private void DGridDataHyoji(int iCol,int iRow)
		{
			// Writes name, X and Y into three adjacent columns starting at iCol, which is 1 for
			// the circle side and 5 for the line side. Coordinates are stored as text with 3
			// decimals and are parsed back by the calculations.
			dGridView1[iCol,iRow].Value = sPointN;
			dGridView1[iCol + 1,iRow].Value = dPointX.ToString("0.000");
			dGridView1[iCol + 2,iRow].Value = dPointY.ToString("0.000");
		}
		private string ResultRange(int iEno)
		{
			// Measures from the row 0 point (the circle side for iEno 1, otherwise the line side)
			// to the latest incoming point. The full value goes to sRangLong at 15 decimals, and
			// 3-decimal text is returned for display. For example, centre (0,0) and point (3,4)
			// give 5.000.
			double x1 = 0.0,y1 = 0.0,x2 = 0.0,y2 = 0.0;
			if(iEno == 1) {
				x1 = Convert.ToDouble(dGridView1["X1",0].Value);
				y1 = Convert.ToDouble(dGridView1["Y1",0].Value);
			}
			else {
				x1 = Convert.ToDouble(dGridView1["X2",0].Value);
				y1 = Convert.ToDouble(dGridView1["Y2",0].Value);
			}
			x2 = x1 - dPointX;
			y2 = y1 - dPointY;
			x1 = Math.Sqrt(x2 * x2 + y2 * y2);
			sRangLong = x1.ToString("0.000000000000000");
			return x1.ToString("0.000");
		}
		/// <summary>
		/// 円周上の３点から中心と半径を求めてグリッドに表示する
		/// </summary>
		private void ResultCircleToGrid(int iEno)
		{
			// Finds the centre where the perpendicular bisectors of AB and AC cross, with A, B and
			// C in rows 3, 4 and 5; iEno 1 selects columns 2 and 3 for X and Y and column 1 for
			// names. Each bisector is written as x = m*y + k through its chord's midpoint (g for
			// AB, u for AC). A chord with no change in x or y gives a bisector y = const or x =
			// const instead, so the branches split on xab, yab, xac and yac. The radius is the
			// distance from the centre to A.
			double xa=0.0,ya=0.0,xb=0.0,yb=0.0,xc=0.0,yc=0.0;
			double xg=0.0,yg=0.0,ux=0.0,uy=0.0;
			double ma=0.0,mb=0.0,ka=0.0,kb=0.0,mjk=0.0,mjy=0.0;
			double xab=0.0,yab=0.0,xac=0.0,yac=0.0;
			double taa=0.0,tbb=0.0,dr=0.0;

			xa = Convert.ToDouble(dGridView1[iEno * 3 - 1,3].Value);
			ya = Convert.ToDouble(dGridView1[iEno * 3,3].Value);
			xb = Convert.ToDouble(dGridView1[iEno * 3 - 1,4].Value);
			yb = Convert.ToDouble(dGridView1[iEno * 3,4].Value);
			xc = Convert.ToDouble(dGridView1[iEno * 3 - 1,5].Value);
			yc = Convert.ToDouble(dGridView1[iEno * 3,5].Value);

			xg = (xa + xb) / 2;
			yg = (ya + yb) / 2;
			ux = (xa + xc) / 2;
			uy = (ya + yc) / 2;

			xab = xa - xb;
			yab = ya - yb;
			xac = xa - xc;
			yac = ya - yc;

			// A and B coincide, so no bisector exists; an error pair is written to the centre's
			// name and X cells.
			if(xab == 0) {
				if(yab == 0) {
					dGridView1[iEno * 3 - 2,0].Value = "ダメ";
					dGridView1[iEno * 3 - 1,0].Value = "同一点あり";
				}
				else {
					// All three points share X, so both bisectors are y = const and never meet.
					if(xac == 0) {
						dGridView1[iEno * 3 - 2,0].Value = "ダメ";
						dGridView1[iEno * 3 - 1,0].Value = "平行直線";
					}
					else {
						if(yac == 0) {
							// The AB bisector is y = yg and the AC bisector is x = ux, so the
							// centre is (ux, yg).
							dGridView1[iEno * 3 - 1,0].Value = ux.ToString("0.000");
							dGridView1[iEno * 3,0].Value = yg.ToString("0.000");
							taa = ux - xa;
							tbb = yg - ya;
							dr = Math.Sqrt(taa * taa + tbb * tbb);
							dGridView1[iEno * 3 - 1,2].Value = dr.ToString("0.000");
						}
						else {
							// Evaluates the AC bisector x = mb*y + kb at y = yg.
							mb = -yac / xac;
							kb = ux - mb * uy;
							mjk = mb * yg + kb;
							dGridView1[iEno * 3 - 1,0].Value = mjk.ToString("0.000");
							dGridView1[iEno * 3,0].Value = yg.ToString("0.000");
							taa = mjk - xa;
							tbb = yg - ya;
							dr = Math.Sqrt(taa * taa + tbb * tbb);
							dGridView1[iEno * 3 - 1,2].Value = dr.ToString("0.000");
						}
					}
				}
			}
			else {
				// The AB bisector is x = xg.
				if(yab == 0) {
					if(xac == 0) {
						if(yac == 0) {
							dGridView1[iEno * 3 - 2,0].Value = "ダメ";
							dGridView1[iEno * 3 - 1,0].Value = "同一点あり";
						}
						else {
							// The AC bisector is y = uy, which gives the centre (xg, uy).
							dGridView1[iEno * 3 - 1,0].Value = xg.ToString("0.000");
							dGridView1[iEno * 3,0].Value = uy.ToString("0.000");
							taa = xg - xa;
							tbb = uy - ya;
							dr = Math.Sqrt(taa * taa + tbb * tbb);
							dGridView1[iEno * 3 - 1,2].Value = dr.ToString("0.000");
						}
					}
					else {
						if(yac == 0) {
							// All three points share Y, so the bisectors are parallel.
							dGridView1[iEno * 3 - 2,0].Value = "ダメ";
							dGridView1[iEno * 3 - 1,0].Value = "平行直線";
						}
						else {
							// Solves xg = mb*y + kb for y; mb is non-zero because yac is non-zero.
							mb = -yac / xac;
							kb = ux - mb * uy;
							mjk = (xg - kb) / mb;
							dGridView1[iEno * 3 - 1,0].Value = xg.ToString("0.000");
							dGridView1[iEno * 3,0].Value = mjk.ToString("0.000");
							taa = xg - xa;
							tbb = mjk - ya;
							dr = Math.Sqrt(taa * taa + tbb * tbb);
							dGridView1[iEno * 3 - 1,2].Value = dr.ToString("0.000");
						}
					}
				}
				else {
					if(xac == 0) {
						// The AC bisector is y = uy.
						if(yac == 0) {
							dGridView1[iEno * 3 - 2,0].Value = "ダメ";
							dGridView1[iEno * 3 - 1,0].Value = "同一点あり";
						}
						else {
							// Evaluates the AB bisector x = mb*y + kb at y = uy.
							mb = -yab / xab;
							kb = xg - mb * yg;
							mjk = mb * uy + kb;
							dGridView1[iEno * 3 - 1,0].Value = mjk.ToString("0.000");
							dGridView1[iEno * 3,0].Value = uy.ToString("0.000");
							taa = mjk - xa;
							tbb = uy - ya;
							dr = Math.Sqrt(taa * taa + tbb * tbb);
							dGridView1[iEno * 3 - 1,2].Value = dr.ToString("0.000");
						}
					}
					else {
						if(yac == 0) {
							// The AC bisector is x = ux; solving ux = mb*y + kb uses the AB slope,
							// which is non-zero because yab is non-zero.
							mb = -yab / xab;
							kb = xg - mb * yg;
							mjk = (ux - kb) / mb;
							dGridView1[iEno * 3 - 1,0].Value = ux.ToString("0.000");
							dGridView1[iEno * 3,0].Value = mjk.ToString("0.000");
							taa = ux - xa;
							tbb = mjk - ya;
							dr = Math.Sqrt(taa * taa + tbb * tbb);
							dGridView1[iEno * 3 - 1,2].Value = dr.ToString("0.000");
						}
						else {
							// General case. Example: A (5,0), B (0,5), C (3,-4) give g (2.5,2.5),
							// u (4,-2), ma 1, mb -2, ka 0 and kb 0. The crossing y = 0 and x = 0
							// is the centre (0,0), with radius 5.
							ma = -yab / xab;
							mb = -yac / xac;
							// Equal slopes mean parallel bisectors, meaning the three points are
							// collinear; leaving here avoids dividing by ma - mb.
							if(ma == mb) {
								dGridView1[iEno * 3 - 2,0].Value = "ダメ";
								dGridView1[iEno * 3 - 1,0].Value = "平行直線";
								return;
							}
							ka = xg - ma * yg;
							kb = ux - mb * uy;

							// mjk is the y of the crossing, where ma*y + ka = mb*y + kb, and mjy
							// is its x. They are therefore written to Y1 and X1 respectively.
							mjk = (-ka + kb) / (ma - mb);
							mjy = ma * mjk + ka;

							dGridView1[iEno * 3 - 1,0].Value = mjy.ToString("0.000");
							dGridView1[iEno * 3,0].Value = mjk.ToString("0.000");
							taa = mjy - xa;
							tbb = mjk - ya;
							dr = Math.Sqrt(taa * taa + tbb * tbb);
							dGridView1[iEno * 3 - 1,2].Value = dr.ToString("0.000");

						}
					}
				}
			}

		}
		public void KankyoSentai(bool[] bSet)
		{
			// Keeps the caller's array itself, not a copy, so later changes by the caller show up
			// here; indices 3 to 5 must exist for printing.
			bSetKan = bSet;
		}
		#region ドキュメントの作成と戻し
		/// <summary>
		/// 計算結果のドキュメントを返す処理
		/// </summary>
		public PrintDocument ResultPrintDocumentGet()
		{
			// Returns an empty PrintDocument when iResultType is 0. Otherwise it builds the layout
			// with clsXmlDocMake in this order: declaration, root chohyo, version, settings, the
			// PrnPageHead frame (which calls MakeItems(false)), the values, the optional sketch,
			// MakeItems(true) and finally MakeRootElement(). PrinDocMake then turns the XML into
			// the returned PrintDocument, and the XML and its name are kept for the host.
			PrintDocument pDoc = new PrintDocument();
			clsXmlDocMake cGDoc = new clsXmlDocMake();
			PrinDocMake pPrint = new PrinDocMake();

			string sName = "";
			string sState = "";
			string sYoushi = "";
			string sHiduke = "";

			sYoushi = "円と直線の交点";
			// Date and time follow flags 3 and 4 of bSetKan; when both are off the string stays
			// empty and PrnPageHead skips it.
			if(bSetKan[3]) sHiduke = DateTime.Now.ToLongDateString();
			if(bSetKan[4]) sHiduke = sHiduke + "  " + DateTime.Now.ToLongTimeString();

			if(iResultType > 0) {
				//ＸＭＬドキュメントの作成
				cGDoc.MakeDeclaration();
				cGDoc.MakeRootElement("chohyo");
				cGDoc.MakeVersion("2.0");
				cGDoc.MakeSettings("A4","false","false","default","1","false");

				sState = "";
				PrnPageHead(cGDoc,0,0,sYoushi,sState,sHiduke);

				//計算結果の書き込み
				cGDoc.AddItems("text",dGridView1["N1",0].Value.ToString(),"50,66;14,6","");
				cGDoc.AddItems("text",dGridView1["N2",0].Value.ToString(),"135,45;14,6","");
				cGDoc.AddItems("text",dGridView1["N2",1].Value.ToString(),"135,52;14,6","");
				// Numbers from here on use far alignment; near is switched back on before the name
				// columns.
				cGDoc.AddItems("textformat","far,,");
				cGDoc.AddItems("text",dGridView1["X1",0].Value.ToString(),"64,66;24,6","");
				cGDoc.AddItems("text",dGridView1["Y1",0].Value.ToString(),"88,66;24,6","");
				cGDoc.AddItems("text",dGridView1["X1",2].Value.ToString(),"64,73;24,6","");
				cGDoc.AddItems("text",dGridView1["X2",0].Value.ToString(),"149,45;24,6","");
				cGDoc.AddItems("text",dGridView1["Y2",0].Value.ToString(),"173,45;24,6","");
				cGDoc.AddItems("text",dGridView1["X2",1].Value.ToString(),"149,52;24,6","");
				cGDoc.AddItems("text",dGridView1["Y2",1].Value.ToString(),"173,52;24,6","");
				//線分の方向角と線分長を計算して書き込む
				cGDoc.AddItems("text",ChokusenHokokak(dGridView1["X2",0].Value.ToString(),dGridView1["Y2",0].Value.ToString(),
					dGridView1["X2",1].Value.ToString(),dGridView1["Y2",1].Value.ToString()),"149,59;24,6","");
				cGDoc.AddItems("text",TenkaraKyori(dGridView1["X2",0].Value.ToString(),dGridView1["Y2",0].Value.ToString(),
					dGridView1["X2",1].Value.ToString(),dGridView1["Y2",1].Value.ToString()),"149,66;24,6","");

				// Circles the chosen mode beside list entries 1, 2 or 3 (label y 45, 52, 59) and
				// adds that mode's defining points. Mode 2 adds nothing beyond centre and radius,
				// and mode 0 adds no mark.
				switch(iCalcType) {
					case 1:
						cGDoc.AddItems("ellipse","1;32,44,7,7");
						cGDoc.AddItems("text",dGridView1["X1",1].Value.ToString(),"64,80;24,6","");
						cGDoc.AddItems("text",dGridView1["Y1",1].Value.ToString(),"88,80;24,6","");
						cGDoc.AddItems("textformat","near,,");
						cGDoc.AddItems("text",dGridView1["N1",1].Value.ToString(),"50,80;14,6","");
						break;
					case 2:
						cGDoc.AddItems("ellipse","1;32,51,7,7");
						break;
					case 3:
						cGDoc.AddItems("ellipse","1;32,58,7,7");
						cGDoc.AddItems("text",dGridView1["X1",3].Value.ToString(),"64,80;24,6","");
						cGDoc.AddItems("text",dGridView1["Y1",3].Value.ToString(),"88,80;24,6","");
						cGDoc.AddItems("text",dGridView1["X1",4].Value.ToString(),"64,87;24,6","");
						cGDoc.AddItems("text",dGridView1["Y1",4].Value.ToString(),"88,87;24,6","");
						cGDoc.AddItems("text",dGridView1["X1",5].Value.ToString(),"64,94;24,6","");
						cGDoc.AddItems("text",dGridView1["Y1",5].Value.ToString(),"88,94;24,6","");
						cGDoc.AddItems("textformat","near,,");
						cGDoc.AddItems("text",dGridView1["N1",3].Value.ToString(),"50,80;14,6","");
						cGDoc.AddItems("text",dGridView1["N1",4].Value.ToString(),"50,87;14,6","");
						cGDoc.AddItems("text",dGridView1["N1",5].Value.ToString(),"50,94;14,6","");
						break;
				}

				cGDoc.AddItems("textformat","far,,");
				switch(iResultType) {
					case 1:
						cGDoc.AddItems("ellipse","1;34,113,7,7");
						cGDoc.AddItems("text","な　し","135,114;24,6","");
						cGDoc.AddItems("text","な　し","135,121;24,6","");
						break;
					case 2:
						cGDoc.AddItems("ellipse","1;34,120,7,7");
						cGDoc.AddItems("text",dGridView1["X2",4].Value.ToString(),"135,114;24,6","");
						cGDoc.AddItems("text",dGridView1["Y2",4].Value.ToString(),"160,114;24,6","");
						cGDoc.AddItems("text","な　し","135,121;24,6","");
						break;
					case 3:
						cGDoc.AddItems("ellipse","1;34,127,7,7");
						cGDoc.AddItems("text",dGridView1["X2",4].Value.ToString(),"135,114;24,6","");
						cGDoc.AddItems("text",dGridView1["Y2",4].Value.ToString(),"160,114;24,6","");
						cGDoc.AddItems("text",dGridView1["X2",5].Value.ToString(),"135,121;24,6","");
						cGDoc.AddItems("text",dGridView1["Y2",5].Value.ToString(),"160,121;24,6","");
						break;
				}
				// The sketch is optional and controlled by flag 5.
				if(bSetKan[5]) {
					PrnGraphMake(cGDoc);
				}
				cGDoc.MakeItems(true);
				//ドキュメントの保存名を作る
				sName = sName + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") +
					DateTime.Now.Day.ToString("00") + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") +
					DateTime.Now.Second.ToString("00");

				cGDoc.MakeRootElement();
				pPrint.XDocument = cGDoc.XDocument;
				pPrint.DocumentName = sName;
				pPrint.ReturnPrintDocument();
				pDoc = pPrint.PDocument;
				pxPrn=cGDoc.XDocument;
				sDocumentName = sName;
				cGDoc = null;
				pPrint = null;
			}
			return pDoc;
		}
		/// <summary>
		/// 印刷ページのヘッダーを作成する処理
		/// </summary>
		private void PrnPageHead(clsXmlDocMake cXml,int iKaishi,int iGyoNum,string sTitle,string sPage,string sHiduke)
		{
			// Draws the fixed frame, rule lines and every label of the page, setting line widths
			// with lineset before each group. The label rows here fix the y positions at which
			// ResultPrintDocumentGet places values.
			cXml.MakeItems(false);
			//外枠四角と縦横線
			cXml.AddItems("lineset","black,,0.5");
			cXml.AddItems("box","1;28,36,170,64");
			cXml.AddItems("lineset",",,0.3");
			cXml.AddItems("line","28,44,198,44");
			cXml.AddItems("line","113,36,113,100");
			cXml.AddItems("lineset",",,0.13");
			cXml.AddItems("line","28,65,113,65");
			cXml.AddItems("line","28,79,113,79");
			cXml.AddItems("line","113,72,198,72");

			cXml.AddItems("line","100,119,190,119");
			cXml.AddItems("line","100,126,190,126");

			cXml.AddItems("lineset",",,0.3");
			//標題の作成
			cXml.AddItems("font","ＭＳ ゴシック, 15, 2,");
			cXml.AddItems("textformat","center,center,false");
			cXml.AddItems("text",sTitle,"45,20;130,9","");
			//その他の項目
			cXml.AddItems("font", ", 10, 1,");
			cXml.AddItems("textformat","far,,");
			if(sPage != "")
				cXml.AddItems("text",sPage,"135,10;65,6","");
			// With the date and time both switched off the date field is left out.
			if(sHiduke != "")
				cXml.AddItems("text",sHiduke,"115,28;85,7","");

			//項目名
			cXml.AddItems("font", ", 12,,");
			cXml.AddItems("textformat","center,center,");
			cXml.AddItems("text","円　の　設　定","30,37;80,7","");
			cXml.AddItems("text","直 線 の 設 定","115,37;80,7","");
			cXml.AddItems("font", ", 10,,");
			cXml.AddItems("textformat","near,,");
			cXml.AddItems("text","１．中心と円周上の１点","33,45;50,6","");
			cXml.AddItems("text","２．中心と半径","33,52;50,6","");
			cXml.AddItems("text","３．円周上の３点","33,59;50,6","");
			cXml.AddItems("text","中　心","32,66;45,6","");
			cXml.AddItems("text","半　径","32,73;45,6","");
			cXml.AddItems("text","周上１","32,80;45,6","");
			cXml.AddItems("text","周上２","32,87;45,6","");
			cXml.AddItems("text","周上３","32,94;45,6","");
			cXml.AddItems("text","点 １","117,45;50,6","");
			cXml.AddItems("text","点 ２","117,52;50,6","");
			cXml.AddItems("text","方向角","117,59;50,6","");
			cXml.AddItems("text","線分長","117,66;50,6","");

			cXml.AddItems("font", ", 12,,");
			cXml.AddItems("text","【 計 算 結 果 】","30,105;50,6","");
			cXml.AddItems("font", ", 10,,");
			cXml.AddItems("text","１．離れている","35,114;50,6","");
			cXml.AddItems("text","２．一点で接する","35,121;50,6","");
			cXml.AddItems("text","３．二点で交わる","35,128;50,6","");

			cXml.AddItems("text","交点(接点)","105,114;50,6","");
			cXml.AddItems("text","交　点　２","105,121;50,6","");
		}
		/// <summary>
		/// 印刷ドキュメントのグラフィックドキュメントを作成する処理
		/// </summary>
		private void PrnGraphMake(clsXmlDocMake cXml)
		{
			// Draws a scaled sketch on the print page. A point (X, Y) maps to the position string
			// h,v with h = (Y - dY0)/dPara + 110 and v = -(X - dX0)/dPara + 210, so the Y
			// coordinate comes first and X is negated. dX0, dY0 and dPara come from
			// PrnGraphUseCenterCalc. For example, with dX0 = dY0 = 0 and dPara = 1, the point X
			// 10, Y 5 becomes 115,200.
			double dX0=0.0, dY0=0.0, dPara=0.0;
			double gX1=0.0,gY1=0.0,pX1=0.0,pY1=0.0,gX2=0.0,gY2=0.0,pR1=0.0;
			string sId0="",sId1="",sId2="";
			string sKo1="",sKo2="";
			string sId1r="",sId3="",sId4="",ssId1="",ssId0="",ssId2="";
			PrnGraphUseCenterCalc(ref dX0, ref dY0, ref dPara);

			pX1 = 120+90;
			pY1 = 110;

			//円の半径
			pR1 = Convert.ToDouble(dGridView1["X1",2].Value);
			//円中心
			gX1 = Convert.ToDouble(dGridView1["X1",0].Value);
			gY1 = Convert.ToDouble(dGridView1["Y1",0].Value);
			//外接四角の角
			gX2 = gX1 + pR1;
			gY2 = gY1 - pR1;
			gX1 = -(gX1 - dX0) / dPara + pX1;
			gY1 = (gY1 - dY0) / dPara + pY1;
			sId1r = gY1.ToString() + "," + gX1.ToString();
			gX2 = -(gX2 - dX0) / dPara + pX1;
			gY2 = (gY2 - dY0) / dPara + pY1;
			ssId0 = gY2.ToString() + "," + gX2.ToString();

			sId0 = dGridView1["N1",0].Value.ToString();
			sId1 = dGridView1["N2",0].Value.ToString();
			sId2 = dGridView1["N2",1].Value.ToString();
			// The radius becomes the scaled diameter, which serves as the ellipse's width and
			// height.
			pR1 *= 2;
			pR1 /= dPara;
			gX1 = Convert.ToDouble(dGridView1["X2",0].Value);
			gY1 = Convert.ToDouble(dGridView1["Y2",0].Value);

			gX1 = -(gX1 - dX0) / dPara + pX1;
			gY1 = (gY1 - dY0) / dPara + pY1;
			sId3 = gY1.ToString() + "," + gX1.ToString();
			gX1 = Convert.ToDouble(dGridView1["X2",1].Value);
			gY1 = Convert.ToDouble(dGridView1["Y2",1].Value);
			gX1 = -(gX1 - dX0) / dPara + pX1;
			gY1 = (gY1 - dY0) / dPara + pY1;
			sId4 = gY1.ToString() + "," + gX1.ToString();
			//作図
			cXml.AddItems("textformat","near,near,");
			cXml.AddItems("font", ", 10, 1,");
			cXml.AddItems("text",sId0,sId1r + ";26,5","");
			cXml.AddItems("text",sId1,sId3 + ";26,5","");
			cXml.AddItems("text",sId2,sId4 + ";26,5","");
			// The first intersection's position is needed for kinds 2 and 3, but its label is
			// placed only for kind 3.
			if(iResultType == 2 || iResultType == 3) {
				gX1 = Convert.ToDouble(dGridView1["X2",4].Value);
				gY1 = Convert.ToDouble(dGridView1["Y2",4].Value);
				gX1 = -(gX1 - dX0) / dPara + pX1;
				gY1 = (gY1 - dY0) / dPara + pY1;
				ssId1 = gY1.ToString() + "," + gX1.ToString();
				sKo1 = dGridView1["P2",4].Value.ToString();
				if(iResultType == 3)
					cXml.AddItems("text",sKo1,ssId1 + ";26,5","");
			}
			if(iResultType == 3) {
				gX1 = Convert.ToDouble(dGridView1["X2",5].Value);
				gY1 = Convert.ToDouble(dGridView1["Y2",5].Value);
				gX1 = -(gX1 - dX0) / dPara + pX1;
				gY1 = (gY1 - dY0) / dPara + pY1;
				ssId2 = gY1.ToString() + "," + gX1.ToString();
				sKo2 = dGridView1["P2",5].Value.ToString();
				cXml.AddItems("text",sKo2,ssId2 + ";26,5","");
			}
			//円の作図
			cXml.AddItems("ellipse","1;" + ssId0 + "," + pR1.ToString() + "," + pR1.ToString());
			//線分
			cXml.AddItems("line",sId4 + "," + sId3);
			// Lines drawn from here use the thinner width for links from the segment to the
			// intersections.
			cXml.AddItems("lineset","black,,0.13");
			//作図結果
			if(iResultType == 2) {
				if(sId3 != ssId1)
					cXml.AddItems("line",ssId1 + "," + sId3);
			}
			// Joins the two intersections, then links the first one to line point 1, or to line
			// point 2 when point 1 shares its position and the line points differ.
			if(iResultType == 3) {
				cXml.AddItems("line",ssId1 + "," + ssId2);
				if(sId3 != ssId1)
					cXml.AddItems("line",ssId1 + "," + sId3);
				else if(sId4 != sId3)
					cXml.AddItems("line",ssId1 + "," + sId4);
			}
		}
		/// <summary>
		/// 作図中心を作る計算
		/// </summary>
		private void PrnGraphUseCenterCalc(ref double dCentX,ref double dCentY,ref double dWari)
		{
			// Takes the bounding box of the circle and both line points (the intersections are not
			// included). It returns the box centre and a scale equal to the larger span divided by
			// 120, so the wider side fits 120 units. x1 is max X, x2 max Y, y1 min X and y2 min Y.
			// For example, centre (0,0), R 10 and points (20,0) and (-5,5) give centre (5,0),
			// spans 30 and 20, and scale 0.25.
			double x1=0.0,y1=0.0,x2=0.0,y2=0.0,pR1=0.0,pX1=0.0,pY1=0.0;
			//円の座標と半径

			pR1 = Convert.ToDouble(dGridView1["X1",2].Value);
			pX1 = Convert.ToDouble(dGridView1["X1",0].Value);
			pY1 = Convert.ToDouble(dGridView1["Y1",0].Value);
			x1 = pX1 + pR1;
			x2 = pY1 + pR1;
			y1 = pX1 - pR1;
			y2 = pY1 - pR1;
			//座標
			pX1 = Convert.ToDouble(dGridView1["X2",0].Value);
			pY1 = Convert.ToDouble(dGridView1["Y2",0].Value);
			x1 = Math.Max(x1,pX1);
			x2 = Math.Max(x2,pY1);
			y1 = Math.Min(y1,pX1);
			y2 = Math.Min(y2,pY1);
			//座標
			pX1 = Convert.ToDouble(dGridView1["X2",1].Value);
			pY1 = Convert.ToDouble(dGridView1["Y2",1].Value);
			x1 = Math.Max(x1,pX1);
			x2 = Math.Max(x2,pY1);
			y1 = Math.Min(y1,pX1);
			y2 = Math.Min(y2,pY1);
			//中心位置計算
			dCentX = (x1 + y1) / 2;
			dCentY = (x2 + y2) / 2;
			//倍角計算
			pX1 = (x1 - y1) / 120;
			pY1 = (x2 - y2) / 120;
			dWari = Math.Max(pX1,pY1);
			// When every input sits at one spot both spans are zero; using 1 keeps the later
			// divisions by dWari finite.
			if(dWari == 0) dWari = 1;
		}
		/// <summary>
		/// 線分長を計算する
		/// </summary>
		private string TenkaraKyori(string sX1,string sY1,string sX2,string sY2)
		{
			double x1=Convert.ToDouble(sX1);
			double y1=Convert.ToDouble(sY1);
			double x2=Convert.ToDouble(sX2);
			double y2=Convert.ToDouble(sY2);
			double x3 = x1 - x2;
			double y3 = y1 - y2;
			return Math.Sqrt(x3 * x3 + y3 * y3).ToString("0.000");
		}
		/// <summary>
		/// 線分の方向角を計算する
		/// </summary>
		private string ChokusenHokokak(string sX1,string sY1,string sX2,string sY2)
		{
			// Direction angle from point 1 to point 2, measured from +X toward +Y and returned as
			// degrees-minutes-seconds text d-mm-ss.
			double x1=Convert.ToDouble(sX1);
			double y1=Convert.ToDouble(sY1);
			double x2=Convert.ToDouble(sX2);
			double y2=Convert.ToDouble(sY2);
			//角度を計算
			double ss = x2 - x1;
			double dd = y2 - y1;
			// atan2(dX, dY) is the angle from +Y toward +X, so 90 minus it is measured from +X
			// toward +Y. For example, dX 1, dY 0 gives 0, dX 0, dY 1 gives 90, and dX 0, dY -1
			// gives -90, which is raised to 270 below.
			double dk = 90 - Math.Atan2(ss,dd) * 180 / Math.PI;
			if(dk < 0) dk += 360.0;
			// Coincident points give 0.
			if(ss == 0 && dd == 0) dk = 0;
			// The four-digit integer part lets the first four characters be read as whole degrees.
			// For example, 123.5 becomes 0123.5000, giving 123 degrees; the remainder 0.5 makes 30
			// minutes and 0 seconds, returned as 123-30-00.
			string sD = dk.ToString("0000.0000");
			int u1,u2,u3;
			u1 = Convert.ToInt32(sD.Substring(0,4));
			double dm = dk - Convert.ToDouble(u1);
			dm *= 60;
			sD = dm.ToString("00.0000");
			u2 = Convert.ToInt32(sD.Substring(0,2));
			dm -= Convert.ToDouble(u2);
			dm *= 60;
			// Rounds to whole seconds; 60 seconds carries into the minutes, and 60 minutes into
			// the degrees.
			u3 = Convert.ToInt32(dm);
			if(u3 == 60) { u3 = 0; u2++; }
			if(u2 == 60) { u2 = 0; u1++; }
			return u1.ToString() + "-" + u2.ToString("00") + "-" + u3.ToString("00");
		}
		#endregion
		#region ＣＳＶドキュメントの作成
		public XmlDocument CsvUseDocumentMake()
		{
			//初期化
			string sLine="";
			// Builds root csvuse with row items that each carry one comma-separated line of six
			// fields: item, point name, X, Y, direction, distance. The circumference point row
			// appears only when its name is filled, the three circle points only when the first
			// has a name, and intersections (written without a name) according to iResultType.
			// Every cell read here must hold a value, which the empty-string fills in StartUP and
			// ClearGrid provide.
			pxDoc=new System.Xml.XmlDocument();
			clsXmlDocMake cXml=new clsXmlDocMake();
			//作成開始
			cXml.MakeDeclaration();
			//ルート要素の追加
			cXml.MakeRootElement("csvuse");
			cXml.AddItem1("row","項目,測点,Ｘ座標,Ｙ座標,角度(方向),距離(半径)");
			//中心１座標値
			sLine="中心１,"+dGridView1["N1",0].Value.ToString()+","+
				dGridView1["X1",0].Value.ToString()+","+dGridView1["Y1",0].Value.ToString()+",,"+
				dGridView1["X1",2].Value.ToString();
			cXml.AddItem1("row",sLine);
			//円周点座標値
			if(dGridView1["N1",1].Value.ToString()!="") {
				sLine="円周点,"+dGridView1["N1",1].Value.ToString()+","+
					dGridView1["X1",1].Value.ToString()+","+dGridView1["Y1",1].Value.ToString()+",,";
				cXml.AddItem1("row",sLine);
			}
			//周上１座標値
			if(dGridView1["N1",3].Value.ToString()!="") {
				sLine="周上1-1,"+dGridView1["N1",3].Value.ToString()+","+
					dGridView1["X1",3].Value.ToString()+","+dGridView1["Y1",3].Value.ToString()+",,";
				cXml.AddItem1("row",sLine);
				sLine="周上1-2,"+dGridView1["N1",4].Value.ToString()+","+
					dGridView1["X1",4].Value.ToString()+","+dGridView1["Y1",4].Value.ToString()+",,";
				cXml.AddItem1("row",sLine);
				sLine="周上1-3,"+dGridView1["N1",5].Value.ToString()+","+
					dGridView1["X1",5].Value.ToString()+","+dGridView1["Y1",5].Value.ToString()+",,";
				cXml.AddItem1("row",sLine);
			}
			//線分点１座標値
			sLine="点１,"+dGridView1["N2",0].Value.ToString()+","+
				dGridView1["X2",0].Value.ToString()+","+dGridView1["Y2",0].Value.ToString()+","+
				ChokusenHokokak(dGridView1["X2",0].Value.ToString(),dGridView1["Y2",0].Value.ToString(),
				dGridView1["X2",1].Value.ToString(),dGridView1["Y2",1].Value.ToString())+",";
			cXml.AddItem1("row",sLine);
			//線分点２座標値
			sLine="点２,"+dGridView1["N2",1].Value.ToString()+","+
				dGridView1["X2",1].Value.ToString()+","+dGridView1["Y2",1].Value.ToString()+",,";
			cXml.AddItem1("row",sLine);
			//交点１の座標値
			if(iResultType == 2 || iResultType == 3) {
				sLine="交点１,,"+
					dGridView1["X2",4].Value.ToString()+","+dGridView1["Y2",4].Value.ToString()+",,";
				cXml.AddItem1("row",sLine);
			}
			//交点２の座標値
			if(iResultType == 3) {
				sLine="交点２,,"+
					dGridView1["X2",5].Value.ToString()+","+dGridView1["Y2",5].Value.ToString()+",,";
				cXml.AddItem1("row",sLine);
			}
			cXml.MakeRootElement();
			//データを戻す
			pxDoc=cXml.XDocument;
			cXml=null;
			return pxDoc;
		}
		#endregion
		#region ＸＭＬ報告書ドキュメントを作成する
		/// <summary>
		/// ＳＦＣで登録するための座標が記載されたドキュメントを作る
		/// </summary>
		public XmlDocument SfcUseDocumentMake()
		{
			string sLine="";
			// Builds root sfcuse with comma-separated records led by a code: EL holds the centre
			// and radius, LE and LF the two line points, LB rows the circle's defining points
			// chosen by iCalcType, and then the intersections by iResultType (LB for the first, LC
			// for the second). Kinds 0 and 1 add no intersection rows, and iCalcType 0 adds no
			// circle-point rows.
			pxSfc=new System.Xml.XmlDocument();
			clsXmlDocMake cXml=new clsXmlDocMake();
			//作成開始
			cXml.MakeDeclaration();
			//ルート要素の追加
			cXml.MakeRootElement("sfcuse");
			//要素の追加
			sLine="EL,1,"+dGridView1["X1",0].Value.ToString()+","+dGridView1["Y1",0].Value.ToString()+","+
				dGridView1["X1",2].Value.ToString();
			cXml.AddItem1("row",sLine);

			sLine="LE,"+dGridView1["N2",0].Value.ToString()+","+dGridView1["X2",0].Value.ToString()+
				","+dGridView1["Y2",0].Value.ToString();
			cXml.AddItem1("row",sLine);
			sLine="LF,"+dGridView1["N2",1].Value.ToString()+","+dGridView1["X2",1].Value.ToString()+
				","+dGridView1["Y2",1].Value.ToString();
			cXml.AddItem1("row",sLine);

			switch(iCalcType) {
				case 1:
					sLine="LB,"+dGridView1["N1",0].Value.ToString()+","+
						dGridView1["X1",0].Value.ToString()+","+dGridView1["Y1",0].Value.ToString();
					cXml.AddItem1("row",sLine);
					sLine="LB,"+dGridView1["N1",1].Value.ToString()+","+
						dGridView1["X1",1].Value.ToString()+","+dGridView1["Y1",1].Value.ToString();
					cXml.AddItem1("row",sLine);
					break;
				case 2:
					sLine="LB,"+dGridView1["N1",0].Value.ToString()+","+
						dGridView1["X1",0].Value.ToString()+","+dGridView1["Y1",0].Value.ToString();
					cXml.AddItem1("row",sLine);
					break;
				case 3:
					sLine="LB,"+dGridView1["N1",3].Value.ToString()+","+
						dGridView1["X1",3].Value.ToString()+","+dGridView1["Y1",3].Value.ToString();
					cXml.AddItem1("row",sLine);
					sLine="LB,"+dGridView1["N1",4].Value.ToString()+","+
						dGridView1["X1",4].Value.ToString()+","+dGridView1["Y1",4].Value.ToString();
					cXml.AddItem1("row",sLine);
					sLine="LB,"+dGridView1["N1",5].Value.ToString()+","+
						dGridView1["X1",5].Value.ToString()+","+dGridView1["Y1",5].Value.ToString();
					cXml.AddItem1("row",sLine);
					break;
			}
			switch(iResultType) {
				case 2:
					sLine="LB,"+dGridView1["P2",4].Value.ToString()+","+dGridView1["X2",4].Value.ToString()+
						","+dGridView1["Y2",4].Value.ToString();
					cXml.AddItem1("row",sLine);
					break;
				case 3:
					sLine="LB,"+dGridView1["P2",4].Value.ToString()+","+dGridView1["X2",4].Value.ToString()+
						","+dGridView1["Y2",4].Value.ToString();
					cXml.AddItem1("row",sLine);
					sLine="LC,"+dGridView1["P2",5].Value.ToString()+","+dGridView1["X2",5].Value.ToString()+
						","+dGridView1["Y2",5].Value.ToString();
					cXml.AddItem1("row",sLine);
					break;
			}

			//データを戻す
			cXml.MakeRootElement();
			pxSfc=cXml.XDocument;
			cXml=null;
			return pxSfc;
		}
		#endregion

		private void PannZaAddFromGrid()
		{
			// Builds the msgazo sketch for uccPanel: an ellipse item with the radius in range and
			// the centre as inner text, name labels at the centre and both line points, and line
			// items. It then hands the document to the panel and repaints it. Coordinates here are
			// written X first, unlike the print sketch.
			clsXmlDocMake cXml = new clsXmlDocMake();
			cXml.MakeDeclaration();
			cXml.MakeRootElement("msgazo");
			string sPy;
			string sLen;
			string sP1,sP2;
			double dX1=0.0,dY1=0.0,dX2=0.0,dY2=0.0,dX3=0.0,dY3=0.0,dX4=0.0,dY4=0.0;
			double dMax=0.0,dMin=0.0,dXLen=0.0,dYLen=0.0;
			double dXMax=0.0,dYMax=0.0,dXMin=0.0,dYMin=0.0;

			//座標中心
			sPy = dGridView1["X1",0].Value.ToString() + "," + dGridView1["Y1",0].Value.ToString();
			//円の半径
			sLen = dGridView1["X1",2].Value.ToString();
			//線分の点
			sP1 = dGridView1["X2",0].Value.ToString() + "," + dGridView1["Y2",0].Value.ToString();
			sP2 = dGridView1["X2",1].Value.ToString() + "," + dGridView1["Y2",1].Value.ToString();

			//円の登録
			cXml.MakeItems("ellipse");
			cXml.AddAttribute("color","White");
			cXml.AddAttribute("width","2");
			cXml.AddAttribute("range",sLen);
			cXml.AddInnerText(sPy);
			cXml.MakeItems();
			//円共通の名称
			cXml.MakeItems("text");
			cXml.AddAttribute("color","Cyan");
			cXml.AddAttribute("font","ＭＳ ゴシック");
			cXml.AddAttribute("size","10");
			cXml.AddAttribute("txt",dGridView1["N1",0].Value.ToString());
			cXml.AddInnerText(sPy);
			cXml.MakeItems();
			cXml.MakeItems("text");
			cXml.AddAttribute("color","Cyan");
			cXml.AddAttribute("font","ＭＳ ゴシック");
			cXml.AddAttribute("size","10");
			cXml.AddAttribute("txt",dGridView1["N2",0].Value.ToString());
			cXml.AddInnerText(sP1);
			cXml.MakeItems();
			cXml.MakeItems("text");
			cXml.AddAttribute("color","Cyan");
			cXml.AddAttribute("font","ＭＳ ゴシック");
			cXml.AddAttribute("size","10");
			cXml.AddAttribute("txt",dGridView1["N2",1].Value.ToString());
			cXml.AddInnerText(sP2);
			cXml.MakeItems();
			//線分座標の取得
			dX3= Convert.ToDouble(dGridView1["X2",0].Value);
			dY3= Convert.ToDouble(dGridView1["Y2",0].Value);
			dX4 = Convert.ToDouble(dGridView1["X2",1].Value);
			dY4 = Convert.ToDouble(dGridView1["Y2",1].Value);
			//交点なし
			if(iResultType == 1) {
				sPy = dX3.ToString() + "," + dY3.ToString();
				sLen = dX4.ToString() + "," + dY4.ToString();
				cXml.MakeItems("line");
				cXml.AddAttribute("color","Red");
				cXml.AddAttribute("width","2");
				cXml.AddInnerText(sPy + ";" + sLen);
				cXml.MakeItems();
			}
			//交点がある時
			if(iResultType >= 2) {
				//交点
				dX1 = Convert.ToDouble(dGridView1["X2",4].Value);
				dY1 = Convert.ToDouble(dGridView1["Y2",4].Value);
				if(iResultType == 3) {
					dX2 = Convert.ToDouble(dGridView1["X2",5].Value);
					dY2 = Convert.ToDouble(dGridView1["Y2",5].Value);
				}
				//座標の極値を求める
				dXLen = Math.Abs(dX3 - dX4);
				dYLen = Math.Abs(dY3 - dY4);
				if(dXLen > dYLen) {
					dMax = Math.Max(dX3,dX4);
					dMin = Math.Min(dX3,dX4);
					dMax = Math.Max(dMax,dX1);
					dMin = Math.Min(dMin,dX1);
					if(iResultType == 3) {
						dMax = Math.Max(dMax,dX2);
						dMin = Math.Min(dMin,dX2);
					}
					if(dMax == dX3) {
						dXMax = dX3;
						dYMax = dY3;
					}
					if(dMax == dX4) {
						dXMax = dX4;
						dYMax = dY4;
					}
					if(dMax == dX1) {
						dXMax = dX1;
						dYMax = dY1;
					}
					if(iResultType == 3) {
						if(dMax == dX2) {
							dXMax = dX2;
							dYMax = dY2;
						}
					}
					if(dMin == dX3) {
						dXMin = dX3;
						dYMin = dY3;
					}
					if(dMin == dX4) {
						dXMin = dX4;
						dYMin = dY4;
					}
					if(dMin == dX1) {
						dXMin = dX1;
						dYMin = dY1;
					}
					if(iResultType == 3) {
						if(dMin == dX2) {
							dXMin = dX2;
							dYMin = dY2;
						}
					}
				}
				else {
					dMax = Math.Max(dY3,dY4);
					dMin = Math.Min(dY3,dY4);
					dMax = Math.Max(dMax,dY1);
					dMin = Math.Min(dMin,dY1);
					if(iResultType == 3) {
						dMax = Math.Max(dMax,dY2);
						dMin = Math.Min(dMin,dY2);
					}
					if(dMax == dY3) {
						dXMax = dX3;
						dYMax = dY3;
					}
					if(dMax == dY4) {
						dXMax = dX4;
						dYMax = dY4;
					}
					if(dMax == dY1) {
						dXMax = dX1;
						dYMax = dY1;
					}
					if(iResultType == 3) {
						if(dMax == dY2) {
							dXMax = dX2;
							dYMax = dY2;
						}
					}
					if(dMin == dY3) {
						dXMin = dX3;
						dYMin = dY3;
					}
					if(dMin == dY4) {
						dXMin = dX4;
						dYMin = dY4;
					}
					if(dMin == dY1) {
						dXMin = dX1;
						dYMin = dY1;
					}
					if(iResultType == 3) {
						if(dMin == dY2) {
							dXMin = dX2;
							dYMin = dY2;
						}
					}
				}

				sPy = dXMax.ToString() + "," + dYMax.ToString();
				sLen = dXMin.ToString() + "," + dYMin.ToString();
				// The green extension line comes first, then the red segment between the two line
				// points.
				cXml.MakeItems("line");
				cXml.AddAttribute("color","Green");
				cXml.AddAttribute("width","1");
				cXml.AddInnerText(sPy + ";" + sLen);
				cXml.MakeItems();
				cXml.MakeItems("line");
				cXml.AddAttribute("color","Red");
				cXml.AddAttribute("width","2");
				cXml.AddInnerText(sP1 + ";" + sP2);
				cXml.MakeItems();

				//交点名称
				sPy = dGridView1["X2",4].Value.ToString() + "," + dGridView1["Y2",4].Value.ToString();
				cXml.MakeItems("text");
				cXml.AddAttribute("color","Magenta");
				cXml.AddAttribute("font","ＭＳ ゴシック");
				cXml.AddAttribute("size","10");
				cXml.AddAttribute("txt",dGridView1["P2",4].Value.ToString());
				cXml.AddInnerText(sPy);
				cXml.MakeItems();
				if(iResultType == 3) {
					sPy = dGridView1["X2",5].Value.ToString() + "," + dGridView1["Y2",5].Value.ToString();
					cXml.MakeItems("text");
					cXml.AddAttribute("color","Magenta");
					cXml.AddAttribute("font","ＭＳ ゴシック");
					cXml.AddAttribute("size","10");
					cXml.AddAttribute("txt",dGridView1["P2",5].Value.ToString());
					cXml.AddInnerText(sPy);
					cXml.MakeItems();
				}
			}
			//ドキュメント確定
			cXml.MakeRootElement();
			// The panel starts disabled in StartUP and is enabled from the first sketch on.
			uccPanel.GraphXml = cXml.XDocument;
			uccPanel.Enabled = true;
			uccPanel.Refresh();
		}
		#region イベント制御
		private void BtnClearOnClicked(object obj,EventArgs ea)
		{
			// Clears both sides. iCalcType drops to 0 while the mode buttons keep their check, so
			// the print and SFC outputs add no circle-mode rows until a mode button is clicked
			// again.
			ClearGrid(0);
			btnToroku.Enabled = false;
			iResultType = 0;
			iCalcType = 0;
		}
		/// <summary>
		/// グリッドのクリア
		/// </summary>
		private void ClearGrid(int iTp)
		{
			// iTp 0 clears columns 1 to 7, 1 only the circle side (1 to 3) and 2 only the line
			// side (5 to 7). Column 4 holds labels and is always skipped. Cells get empty strings
			// rather than null, so later ToString calls keep working.
			int iCol = 1;
			int iMax = 8;
			switch(iTp) {
				case 1:
					iMax = 4;
					break;
				case 2:
					iCol = 5;
					break;
			}
			for(int i = 0; i < 6; i++) {
				for(int j = iCol; j < iMax; j++) {
					if(j != 4)
						dGridView1[j,i].Value = "";
				}
			}
			// The precise radius belongs to the circle side, so it survives a line-side clear.
			if(iTp != 2) sRangLong = "";
			// The next incoming point goes to the first slot again, and any earlier result is
			// dropped.
			iType = 0;
			iResultType = 0;
			btnToroku.Enabled = false;
		}

		private void RdoEnOnClicked(object obj,EventArgs ea)
		{
			RadioButton rdo = (RadioButton)obj;
			// The last character of the name is 2 only for rdoCL2 and 1 for the other four
			// buttons.
			string sName = rdo.Name.Substring(rdo.Name.Length - 1,1);
			rdo = null;
			// With circle input active, any button ending in 1 clears the circle side; this covers
			// switching to circle input and changing the mode. The radius cell is editable only in
			// centre-and-radius mode, and when read-only it takes the colour of the cell above it.
			if(rdoCL1.Checked) {
				if(sName == "1") ClearGrid(1);
				if(rdoPR1.Checked) {
					dGridView1["X1",2].ReadOnly = false;
					dGridView1["X1",2].Style.BackColor = System.Drawing.Color.White;
				}
				else {
					dGridView1["X1",2].ReadOnly = true;
					dGridView1["X1",2].Style.BackColor = dGridView1["X1",1].Style.BackColor;
				}

			}
			else {
				// Switching to line input clears the line side; mode clicks made during line input
				// clear nothing.
				if(sName == "2") ClearGrid(2);
			}
			// iCalcType follows the mode buttons on every click, including during line input.
			if(rdoPP1.Checked) iCalcType = 1;
			if(rdoPR1.Checked) iCalcType = 2;
			if(rdoRL1.Checked) iCalcType = 3;
		}
		/// <summary>
		/// グリッド完了イベント
		/// グリッドの値が変更された後に呼び出される
		/// </summary>
		private void GridCellValueOnChanged(object obj,DataGridViewCellEventArgs dce)
		{
			try {
				// Only the radius cell (column 2, row 2) is handled: it is reformatted to 3
				// decimals, so 5 becomes 5.000.
				int iCol = dce.ColumnIndex;
				int iRow = dce.RowIndex;
				if(iCol < 0 || iRow < 0)
					return;
				//半径が変更されたとき
				if(iCol == 2 && iRow == 2) {
					string sVal = dGridView1[iCol,iRow].Value.ToString();
					if(sVal != "") {
						//小数点以下３桁に整形する
						sVal = Convert.ToDouble(sVal).ToString("0.000");
						// Writing the cell raises this event again; comparing first ends that
						// second pass, because the value is then already formatted.
						if(dGridView1[iCol,iRow].Value.ToString() != sVal) dGridView1[iCol,iRow].Value = sVal;
					}
				}
			} catch(Exception err) {
				// Text that does not parse lands here; the cell is cleared, and the empty value
				// passes back through the handler with no effect.
				MessageBox.Show(err.Message,"エラー",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				dGridView1[dce.ColumnIndex,dce.RowIndex].Value = "";
			}
		}
		private void CalcOnClicked(object obj,EventArgs ea)
		{
			//入力項目を調査する
			bool fEr = false;
			// Intersects the circle (centre in row 0, the radius) with the infinite line through
			// the two line points, writes the result to rows 4 and 5 of the right side, sets
			// iResultType and redraws the sketch. Only the centre X, radius and both line X cells
			// are tested for being empty.
			if(dGridView1["X1",0].Value.ToString() == "") fEr = true;
			if(dGridView1["X1",2].Value.ToString() == "") fEr = true;
			if(dGridView1["X2",0].Value.ToString() == "") fEr = true;
			if(dGridView1["X2",1].Value.ToString() == "") fEr = true;
			if(fEr) {
				MessageBox.Show("入力項目が満たされていません","入力条件不備",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			}
			else
			{

				double dR0 = 0.0, dR1 = 0.0;
				double xa=0.0,xb=0.0,xc=0.0,xab=0.0;
				double ya=0.0,yb=0.0,yc=0.0,yab=0.0;
				double da=0.0,db=0.0,dd=0.0,ss=0.0,tt=0.0;
				double px1=0.0,py1=0.0,px2=0.0,py2=0.0;

				xc = Convert.ToDouble(dGridView1["X1",0].Value);
				yc = Convert.ToDouble(dGridView1["Y1",0].Value);
				xa = Convert.ToDouble(dGridView1["X2",0].Value);
				ya = Convert.ToDouble(dGridView1["Y2",0].Value);
				xb = Convert.ToDouble(dGridView1["X2",1].Value);
				yb = Convert.ToDouble(dGridView1["Y2",1].Value);
				// Prefers the 15-decimal radius from two-point input over the 3-decimal grid
				// value.
				if(sRangLong == "")
					dR1 = Convert.ToDouble(dGridView1["X1",2].Value);
				else
					dR1 = Convert.ToDouble(sRangLong);


				// Rounds the radius to 8 decimals through text; the centre-to-line distance is
				// rounded the same way, so tangency can be found by exact equality.
				dR1=Convert.ToDouble(dR1.ToString("0.00000000"));
				yab = ya - yb;
				xab = xa - xb;
				iResultType = 0;
				// When both line points share Y the line is Y = ya, its distance from the centre
				// is |yc - ya|, and the crossings are X = xc ± sqrt(R² - (ya - yc)²). For example,
				// centre (0,0), R 5 and line Y = 3 give (4,3) and (-4,3).
				if(yab == 0) {
					if(xab == 0) {
						// Coincident line points define no line; the message goes to row 2's name
						// cell and iResultType stays 0.
						dGridView1["N2",2].Value = "同一点";
					}
					else {
						dR0 = Math.Abs(yc - ya);
						dR0=Convert.ToDouble(dR0.ToString("0.00000000"));
						if(dR1 < dR0) {
							dGridView1["N2",4].Value = "交点なし";
							iResultType = 1;
						}
						else if(dR0 == dR1) {
							dGridView1["N2",4].Value = "";
							dGridView1["X2",4].Value = xc.ToString("0.000");
							dGridView1["Y2",4].Value = ya.ToString("0.000");
							iResultType = 2;
						}
						else {
							da = ya - yc;
							dd = dR1 * dR1 - da * da;
							// A negative dd writes nothing and leaves iResultType at 0.
							if(dd >= 0) {
								py1 = ya;
								px1 = xc + Math.Sqrt(dd);
								py2 = ya;
								px2 = xc - Math.Sqrt(dd);
								dGridView1["N2",4].Value = "";
								dGridView1["X2",4].Value = px1.ToString("0.000");
								dGridView1["Y2",4].Value = py1.ToString("0.000");
								dGridView1["X2",5].Value = px2.ToString("0.000");
								dGridView1["Y2",5].Value = py2.ToString("0.000");
								iResultType = 3;
							}
						}
					}
				}
				else if(xab == 0) {
					// When both line points share X the line is X = xa, and the distance from the
					// centre is |xc - xa|.
					dR0 = Math.Abs(xc - xa);
					dR0=Convert.ToDouble(dR0.ToString("0.00000000"));
					if(dR1 < dR0) {
						dGridView1["N2",4].Value = "交点なし";
						iResultType = 1;
					}
					else if(dR0 == dR1) {
						dGridView1["N2",4].Value = "";
						dGridView1["X2",4].Value = xa.ToString("0.000");
						dGridView1["Y2",4].Value = yc.ToString("0.000");
						iResultType = 2;
					}
					else {
						// Reuses the general quadratic with slope da = 0, which reduces to Y = yc
						// ± sqrt(R² - (xa - xc)²) at X = xa.
						da = xab / yab;
						dd = xa - da * ya;
						db = 1 + da * da;
						ss = 2 * da * (dd - xc) - 2 * yc;
						tt = yc * yc + (dd - xc) * (dd - xc) - dR1 * dR1;
						py1 = (-ss + Math.Sqrt(ss * ss - 4 * db * tt)) / (2 * db);
						px1 = da * py1 + dd;
						py2 = (-ss - Math.Sqrt(ss * ss - 4 * db * tt)) / (2 * db);
						px2 = da * py2 + dd;
						dGridView1["N2",4].Value = "";
						dGridView1["X2",4].Value = px1.ToString("0.000");
						dGridView1["Y2",4].Value = py1.ToString("0.000");
						dGridView1["X2",5].Value = px2.ToString("0.000");
						dGridView1["Y2",5].Value = py2.ToString("0.000");
						iResultType = 3;
					}
				}
				else {
					// Writes the line as x = da*y + dd and the perpendicular through the centre as
					// x = db*y + ss. Their crossing (px1, py1) is the foot of the perpendicular,
					// so its distance from the centre, dR0, is the centre-to-line distance.
					da = xab / yab;
					dd = xa - da * ya;
					db = -yab / xab;
					ss = xc - db * yc;
					py1 = (-dd + ss) / (da - db);
					px1 = da * py1 + dd;
					py2 = py1 - yc;
					px2 = px1 - xc;
					dR0 = Math.Sqrt(py2 * py2 + px2 * px2);
					dR0=Convert.ToDouble(dR0.ToString("0.00000000"));
					if(dR1 < dR0) {
						dGridView1["N2",4].Value = "交点なし";
						iResultType = 1;
					}
					else {
						// Substituting x = da*y + dd into (x - xc)² + (y - yc)² = R² gives db*y² +
						// ss*y + tt = 0. For example, centre (0,0), R 5 and points (0,5) and (5,0)
						// give da -1, dd 5, foot (2.5,2.5) and dR0 3.536. Then db 2, ss -10 and tt
						// 0 yield y 5 and 0, so the intersections are (0,5) and (5,0).
						da = xab / yab;
						dd = xa - da * ya;
						db = 1 + da * da;
						ss = 2 * da * (dd - xc) - 2 * yc;
						tt = yc * yc + (dd - xc) * (dd - xc) - dR1 * dR1;
						py1 = (-ss + Math.Sqrt(Math.Max(0,ss * ss - 4 * db * tt))) / (2 * db);	// 接する時の丸め誤差で負にしない
						px1 = da * py1 + dd;
						py2 = (-ss - Math.Sqrt(Math.Max(0,ss * ss - 4 * db * tt))) / (2 * db);
						px2 = da * py2 + dd;

						dGridView1["N2",4].Value = "";
						dGridView1["X2",4].Value = px1.ToString("0.000");
						dGridView1["Y2",4].Value = py1.ToString("0.000");
						iResultType = 2;
						// Equal rounded distances mean a tangent, so only row 4 is written and the
						// kind stays 2.
						if(dR0 != dR1) {
							dGridView1["X2",5].Value = px2.ToString("0.000");
							dGridView1["Y2",5].Value = py2.ToString("0.000");
							iResultType = 3;
						}
					}
				}
				// Registering needs at least one intersection; the sketch is rebuilt for every
				// outcome.
				if(iResultType >= 2) btnToroku.Enabled = true;
				PannZaAddFromGrid();
			}
		}
		private void BtnTorokuOnClick(object obj,EventArgs ea)
		{
			// Sends each intersection, with its P2 label, to the parent frmCalcData through
			// RetZahyo with a final argument of 0; kinds 0 and 1 send nothing. The button is then
			// disabled, so the same result is not sent twice before the next calculation.
			switch(iResultType) {
				case 2:
				case 3:
					frmCalcData ff=(frmCalcData)this.ParentForm;
					ff.RetZahyo(dGridView1["P2",4].Value.ToString(),
						Convert.ToDouble(dGridView1["X2",4].Value),
						Convert.ToDouble(dGridView1["Y2",4].Value),
						0);
					if(iResultType == 3)
						ff.RetZahyo(dGridView1["P2",5].Value.ToString(),
							Convert.ToDouble(dGridView1["X2",5].Value),
							Convert.ToDouble(dGridView1["Y2",5].Value),
							0);
					ff = null;
					break;
			}
			btnToroku.Enabled = false;
		}
		#endregion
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
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.rdoCL1 = new System.Windows.Forms.RadioButton();
			this.btnClear = new System.Windows.Forms.Button();
			this.rdoRL1 = new System.Windows.Forms.RadioButton();
			this.rdoCL2 = new System.Windows.Forms.RadioButton();
			this.rdoPP1 = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCalc = new System.Windows.Forms.Button();
			this.rdoPR1 = new System.Windows.Forms.RadioButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dGridView1 = new System.Windows.Forms.DataGridView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnToroku = new System.Windows.Forms.Button();
			this.panel3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGridView1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// rdoCL1
			//
			this.rdoCL1.AutoSize = true;
			this.rdoCL1.Location = new System.Drawing.Point(12, 8);
			this.rdoCL1.Name = "rdoCL1";
			this.rdoCL1.Size = new System.Drawing.Size(59, 16);
			this.rdoCL1.TabIndex = 3;
			this.rdoCL1.Text = "円入力";
			this.rdoCL1.UseVisualStyleBackColor = true;
			//
			// btnClear
			//
			this.btnClear.BackColor = System.Drawing.Color.Plum;
			this.btnClear.Location = new System.Drawing.Point(4, 120);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(48, 28);
			this.btnClear.TabIndex = 2;
			this.btnClear.TabStop = false;
			this.btnClear.Text = "クリア";
			this.btnClear.UseVisualStyleBackColor = false;
			//
			// rdoRL1
			//
			this.rdoRL1.AutoSize = true;
			this.rdoRL1.Location = new System.Drawing.Point(13, 64);
			this.rdoRL1.Name = "rdoRL1";
			this.rdoRL1.Size = new System.Drawing.Size(89, 16);
			this.rdoRL1.TabIndex = 2;
			this.rdoRL1.Text = "円周上の３点";
			this.rdoRL1.UseVisualStyleBackColor = true;
			//
			// rdoCL2
			//
			this.rdoCL2.AutoSize = true;
			this.rdoCL2.Location = new System.Drawing.Point(88, 8);
			this.rdoCL2.Name = "rdoCL2";
			this.rdoCL2.Size = new System.Drawing.Size(71, 16);
			this.rdoCL2.TabIndex = 4;
			this.rdoCL2.Text = "直線入力";
			this.rdoCL2.UseVisualStyleBackColor = true;
			//
			// rdoPP1
			//
			this.rdoPP1.AutoSize = true;
			this.rdoPP1.Location = new System.Drawing.Point(13, 20);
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
			this.panel2.Location = new System.Drawing.Point(0, 166);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(3);
			this.panel2.Size = new System.Drawing.Size(400, 134);
			this.panel2.TabIndex = 3;
			//
			// btnCalc
			//
			this.btnCalc.BackColor = System.Drawing.Color.GreenYellow;
			this.btnCalc.Location = new System.Drawing.Point(54, 120);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new System.Drawing.Size(56, 28);
			this.btnCalc.TabIndex = 5;
			this.btnCalc.TabStop = false;
			this.btnCalc.Text = "計 算";
			this.btnCalc.UseVisualStyleBackColor = false;
			//
			// rdoPR1
			//
			this.rdoPR1.AutoSize = true;
			this.rdoPR1.Location = new System.Drawing.Point(13, 42);
			this.rdoPR1.Name = "rdoPR1";
			this.rdoPR1.Size = new System.Drawing.Size(101, 16);
			this.rdoPR1.TabIndex = 1;
			this.rdoPR1.Text = "中心・半径入力";
			this.rdoPR1.UseVisualStyleBackColor = true;
			//
			// panel3
			//
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.btnToroku);
			this.panel3.Controls.Add(this.btnCalc);
			this.panel3.Controls.Add(this.rdoCL2);
			this.panel3.Controls.Add(this.rdoCL1);
			this.panel3.Controls.Add(this.btnClear);
			this.panel3.Controls.Add(this.groupBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(168, 156);
			this.panel3.TabIndex = 0;
			//
			// groupBox1
			//
			this.groupBox1.Controls.Add(this.rdoRL1);
			this.groupBox1.Controls.Add(this.rdoPR1);
			this.groupBox1.Controls.Add(this.rdoPP1);
			this.groupBox1.Location = new System.Drawing.Point(26, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(124, 86);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "円の指定";
			//
			// dGridView1
			//
			this.dGridView1.AllowUserToAddRows = false;
			this.dGridView1.AllowUserToDeleteRows = false;
			this.dGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGridView1.Location = new System.Drawing.Point(171, 3);
			this.dGridView1.Name = "dGridView1";
			this.dGridView1.RowTemplate.Height = 21;
			this.dGridView1.Size = new System.Drawing.Size(222, 156);
			this.dGridView1.TabIndex = 1;
			this.dGridView1.TabStop = false;
			//
			// panel1
			//
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.dGridView1);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(3);
			this.panel1.Size = new System.Drawing.Size(400, 166);
			this.panel1.TabIndex = 2;
			//
			// btnToroku
			//
			this.btnToroku.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnToroku.Location = new System.Drawing.Point(113, 120);
			this.btnToroku.Name = "btnToroku";
			this.btnToroku.Size = new System.Drawing.Size(48, 28);
			this.btnToroku.TabIndex = 6;
			this.btnToroku.TabStop = false;
			this.btnToroku.Text = "登録";
			this.btnToroku.UseVisualStyleBackColor = false;
			//
			// ucEnchoko
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightGreen;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "ucEnchoko";
			this.Size = new System.Drawing.Size(400, 300);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGridView1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
