/*
 * A WinForms user control that takes a base point and a back point and computes new points on the
 * line through them. It can extend past the base point in fixed steps, repeat the full line
 * length, or split the segment into equal parts, with an optional sideways shift. The host form
 * feeds each point through InputType, ZahyoName, ZahyoX and then ZahyoY, because ZahyoY moves
 * input on to the next point. The calculate button writes one group of rows to the grid and draws
 * the result on uccPanel. The register, print, CSV and registration-export methods all read those
 * grid rows back in group order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml; 

namespace BriteLin
{
	/// <summary>
	/// ucEnBun の概要の説明です。
	/// </summary>
	public class ucEnBun : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dGridView;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdoEncho;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rdoLeft;
		private System.Windows.Forms.RadioButton rdoSNon;
		private System.Windows.Forms.RadioButton rdoBunka;
		private System.Windows.Forms.RadioButton rdoRight;
		private System.Windows.Forms.Button btnToro;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.Button btnGC;
		private System.Windows.Forms.Button btnLCls;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton rdoTobai;
		private System.Windows.Forms.NumericUpDown numBun;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkAll;

		/// <summary>
		/// Drawing panel that shows the line and computed points as an XML figure; it stays
		/// disabled until the first calculation.
		/// </summary>
		private uccZahyoPanel uccPanel = new uccZahyoPanel();
		private uccTextZahyo UcTxPNM   = new uccTextZahyo();	// 直線名称枠
		private uccTextZahyo UcTxPLR   = new uccTextZahyo(); 	// シフト値入力枠
		private uccTextZahyo UcTxPSN   = new uccTextZahyo();	// 基点点名枠
		private uccTextZahyo UcTxPEN   = new uccTextZahyo();	// 後点点名枠
		private uccTextZahyo UcTxPLN   = new uccTextZahyo();	// 長さ値枠

		/// <summary>
		/// Set true by a successful calculation and cleared by registering, clearing the line or
		/// clearing the grid, so the register button works at most once per calculation.
		/// </summary>
		private bool   bCalc      = false;	// 計算結果の有無
		/// <summary>
		/// Index of the point that the next ZahyoX/ZahyoY writes: 0 is the base point, 1 is the
		/// back point, and 2 or more means both are entered, which BtnCalcOnClicked requires.
		/// </summary>
		private int    iInpType   = 0; 		// 入力座標タイプ
		/// <summary>
		/// Slot [0] is the base point and [1] the back point. Slot [2] is the start point after any
		/// shift. The X array's slot [3] holds the shift distance.
		/// </summary>
		private double[] dPointAX = new double[4];  // X座標格納用
		private double[] dPointAY = new double[4];  // Y座標格納用

		/// <summary>
		/// Each export method rebuilds its own document; ppDoc holds the base drawing fetched from
		/// the parent form.
		/// </summary>
		private XmlDocument pxDoc   = new XmlDocument();	// CSV使用用
		private XmlDocument ppDoc   = new XmlDocument();
		private XmlDocument pxSfc   = new XmlDocument();
		private XmlDocument pxPrn   = new XmlDocument();

		/// <summary>
		/// Index [3] adds the long date and index [4] appends the long time to the print header;
		/// [5] turns the per-group figure on or off.
		/// </summary>
		private bool[]  bSetKan  = {true,true,true,true,true,true};		// 印刷環境 [0]枠 [1]X座標 [2]Y座標 [3]作成者 [4]作成日時 [5]図形

		/// <summary>
		/// Time-stamp name given to the last print document, exposed through
		/// InsatsuUseDocumentName.
		/// </summary>
		private string sDocumentName = "";
		/// <summary>
		/// Counter written into each row's CNT column, so every row from one calculation shares the
		/// same number; resets to zero when the grid is cleared.
		/// </summary>
		private int    iCalcCount    = 0   ; 
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		
		/// <summary>
		/// StartUp needs the designer controls, so it must run after InitializeComponent.
		/// </summary>
		public ucEnBun()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();

			StartUp();
		}
		/// <summary>
		/// プロパティ　入力時の座標種別
		/// </summary>
		public int InputType 
		{
			// Lets the host reset or choose which point slot the next coordinate properties fill.
			get
			{
				return this.iInpType ;
			}
			set
			{
				this.iInpType = value ;
			}
		}
		/// <summary>
		/// プロパティ　Ｘ座標
		/// </summary>
		public double ZahyoX 
		{
			// Stores X only for slots 0 and 1; it does not advance the slot, so it must be set
			// before ZahyoY for the same point.
			set
			{
				switch (this.iInpType)
				{
					case 0:
					case 1:
						dPointAX[this.iInpType] = value ;
						break;
				}
			}
		}
		/// <summary>
		/// プロパティ　Ｙ座標
		/// </summary>
		public double ZahyoY 
		{
			// Stores Y for slot 0 or 1 and refreshes the length field, then always advances the
			// slot. Example: after two full points iInpType is 2, and later calls only keep
			// increasing it.
			set
			{
				switch (this.iInpType)
				{
					case 0:
					case 1: 
						dPointAY[this.iInpType] = value ;
						this.EnBunSakiNagasa();
						break;
				}
				this.iInpType++ ;
			}
		}
		/// <summary>
		/// プロパティ　点名（座標名：地図上座標リストからの入力時）
		/// </summary>
		public string ZahyoName 
		{
			// Shows the point name in the base or back name field for the current slot; set it
			// before ZahyoY, which advances the slot.
			set
			{
				switch (this.iInpType)
				{
					case 0:
						UcTxPSN.KakudoString = value ;
						break;
					case 1:
						UcTxPEN.KakudoString = value ;
						break;
				}
			}
		}
		/// <summary>
		/// プロパティ　打ち出しのデータが格納されているＸＭＬドキュメントの名称
		/// </summary>
		public string InsatsuUseDocumentName
		{
			// Only ResultPrintDocumentGet sets this, and only when the grid has rows.
			get
			{
				return this.sDocumentName;
			}
		}
		/// <summary>
		/// プロパティ　計算行いましたよ
		/// </summary>
		public bool KeisanShimashitayo
		{
			// True between a calculation and the next register or clear.
			get
			{
				return this.bCalc;
			}
		}
		/// <summary>
		/// プロパティ　打ち出し用のＸＭＬドキュメントを外部に渡す
		/// </summary>
		public XmlDocument InsatsuUseXmlDocument
		{
			// Print XML built by the last ResultPrintDocumentGet call that had grid rows.
			get
			{
				return this.pxPrn;
			}
		}

		/// <summary>
		/// StartUp　初期の表示など
		/// </summary>
		private void StartUp()
		{
			panel1.BackColor = Color.Khaki ;
			panel2.BackColor = Color.LightPink ;

			this.BackColor = Color.Ivory;

            Color cBack = Color.BurlyWood;
            Color cCBack = Color.BlanchedAlmond;

            // Base and back name fields are read-only because names arrive only through ZahyoName.
            UCPaneSet(ref UcTxPSN, ref this.groupBox1, 16, 5, 105, 22, 30, cBack, cCBack, "基点", HorizontalAlignment.Center, 3, 2, true);
            UCPaneSet(ref UcTxPEN, ref this.groupBox1, 16, 115, 105, 22, 30, cBack, cCBack, "後方", HorizontalAlignment.Center, 3, 2, true);

            // Length and shift are typed by the user; for the equal-length and division methods
            // the code fills in the length itself.
            UCPaneSet(ref UcTxPLN, ref this.groupBox4, 42, 6, 98, 22, 40, cBack, cCBack, "長　さ", HorizontalAlignment.Right, 3, 0, false);
            UCPaneSet(ref UcTxPLR, ref this.groupBox4, 68, 6, 98, 22, 40, cBack, cCBack, "シフト", HorizontalAlignment.Right, 3, 0, false);

			this.label1.BackColor = cCBack;

			// uccPanelの生成と配置
			uccPanel.Parent      = this.panel2;
			// The drawing panel fills the lower panel and stays disabled until a result is drawn.
			uccPanel.Dock        = DockStyle.Fill;
			uccPanel.UcBackColor = Color.SandyBrown;
			uccPanel.PnlBackColor = Color.SlateBlue;
			uccPanel.Enabled     = false ;

			// ボタンの処理追加
			this.btnLCls.Click  += new System.EventHandler(TxtPointClear);
			this.btnToro.Click  += new System.EventHandler(ResultToroku);
			this.btnGC.Click    += new System.EventHandler(GridDataClear);
			this.btnCalc.Click  += new System.EventHandler(BtnCalcOnClicked);
			// rdoSNon is wired to CheckedChanged, so setting it below hides the shift field at
			// once. The method buttons use Click, which setting Checked in code does not raise.
			this.rdoSNon.CheckedChanged  += new System.EventHandler(RdoShiftNoOnChecked);
			this.rdoBunka.Click += new System.EventHandler(RdoBunOnClicked);
			this.rdoTobai.Click += new System.EventHandler(RdoToubaiOnClicked);
			this.rdoEncho.Click += new System.EventHandler(RdoEnchoOnClicked);
			this.numBun.ValueChanged += new System.EventHandler(NumBunValueOnChanged);
			this.chkAll.Click   += new System.EventHandler(ChkAllOnClicked);

			// Starts input at the base point.
			this.iInpType       = 0 ;
			this.CalcGridSettings();

			// ツールチップの追加

			ToolTip toolTip1 = new ToolTip();
			toolTip1.SetToolTip(this.btnGC,   "グリッドのクリア");
			toolTip1.SetToolTip(this.btnToro, "座標の登録(点名が必要)");
			toolTip1.SetToolTip(this.btnLCls, "直線のクリア");
			
			// The defaults are extension with no shift; numBun keeps its designer minimum of 1.
			this.rdoEncho.Checked = true ;
			this.rdoSNon.Checked = true ;
		}

		/// <summary>
		/// Copies the layout and display settings onto one text field and puts it inside the given
		/// group box.
		/// </summary>
		private void UCPaneSet(ref uccTextZahyo ucTZ, ref GroupBox gBox, int iTop, int iLeft, int iWidth, int iHeight, int iCWidth, Color cBack, Color cCBack, string sCaps, HorizontalAlignment hAlign, int iKet, int iType, bool bRead)
		{
			ucTZ.Parent        = gBox;
			ucTZ.Top           = iTop ;
			ucTZ.Left          = iLeft;
			ucTZ.Height        = iHeight;
			ucTZ.Width         = iWidth ;
			ucTZ.CaptionWidth  = iCWidth ;
			ucTZ.BackColor     = cBack ;
			ucTZ.CaptionBackColor = cCBack ;
			ucTZ.ZahyoCaption  = sCaps ;
			ucTZ.HyojiAlign    = hAlign  ;
			ucTZ.Ketasu        = iKet ;
			ucTZ.HyojiType     = iType ;
			ucTZ.TextReadOnly  = bRead ;
		}

		/// <summary>
		/// グリッドビュー　の初期設定
		/// </summary>
		private void CalcGridSettings()
		{
			//--------------------------------------------------------------------
			dGridView.BackgroundColor = Color.LightSkyBlue ;
			// The export methods read cells by column index, so the order in which columns are
			// added below is part of the data layout. The order is CHK, P3, X5, Y5, P1, P2, X1,
			// Y1, X2, Y2, KH, NM, SF, LN, CNT, SHF, BNK (indices 0 to 16).
			dGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight ;
			dGridView.DefaultCellStyle.BackColor = Color.BlanchedAlmond ;
			dGridView.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;
			dGridView.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick ;

			dGridView.GridColor             = Color.Navy ;
			dGridView.AllowUserToAddRows    = false ;
			dGridView.RowHeadersWidth       = 30 ; 

			DataGridViewCheckBoxColumn col0 = new DataGridViewCheckBoxColumn();
			col0.HeaderText = "登"; 
			col0.Width      = 30; 
			col0.Name       = "CHK"; 
			col0.SortMode   = DataGridViewColumnSortMode.NotSortable ;
			col0.DefaultCellStyle.Alignment=DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(col0);

			// New point name column; it is left editable so the user can rename a point before
			// registering it, and that name is what gets registered.
			DataGridViewTextBoxColumn col1  = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "新点";
			col1.Width                = 60; 
			col1.Name                 = "P3"; 
			col1.SortMode             = DataGridViewColumnSortMode.NotSortable ;
			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(col1);

			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "X";
			col1.Width                = 60; 
			col1.Name                 = "X5"; 
			col1.ReadOnly             = true ;
			col1.SortMode             = DataGridViewColumnSortMode.NotSortable ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "Y";
			col1.Width                = 60; 
			col1.Name                 = "Y5"; 
			col1.ReadOnly             = true ;
			col1.SortMode             = DataGridViewColumnSortMode.NotSortable ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "基点";
			col1.Width                = 60; 
			col1.Name                 = "P1"; 
			col1.ReadOnly             = true ;
			col1.SortMode             = DataGridViewColumnSortMode.NotSortable ;
			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "後方";
			col1.Width                = 60; 
			col1.Name                 = "P2"; 
			col1.ReadOnly             = true ;
			col1.SortMode             = DataGridViewColumnSortMode.NotSortable ;
			col1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(col1);

			// The hidden columns below keep each row's inputs: both end points, the method text,
			// the count, shift, length, group number and the shift/division flags. Later steps
			// rebuild each group from them.
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "X1";
			col1.Width                = 60; 
			col1.Name                 = "X1"; 
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "Y1";
			col1.Width                = 60; 
			col1.Name                 = "Y1";
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "X2";
			col1.Width                = 60; 
			col1.Name                 = "X2"; 
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "Y2";
			col1.Width                = 60; 
			col1.Name                 = "Y2";
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "KH";
			col1.Width                = 30; 
			col1.Name                 = "KH";
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "Num";
			col1.Width                = 30; 
			col1.Name                 = "NM";
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "SF";
			col1.Width                = 30; 
			col1.Name                 = "SF";
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "LN";
			col1.Width                = 30; 
			col1.Name                 = "LN";
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);
			//------------------------------------------------
			col1 = new DataGridViewTextBoxColumn();
			col1.HeaderText           = "CNT";
			col1.Width                = 30; 
			col1.Name                 = "CNT";
			col1.Visible              = false ;
			dGridView.Columns.Add(col1);

			col0 = new DataGridViewCheckBoxColumn();
			col0.HeaderText = "SH"; 
			col0.Width      = 30; 
			col0.Name       = "SHF"; 
			col0.Visible = false;
			dGridView.Columns.Add(col0);

			col0 = new DataGridViewCheckBoxColumn();
			col0.HeaderText = "BK"; 
			col0.Width      = 30; 
			col0.Name       = "BNK"; 
			col0.Visible = false;
			dGridView.Columns.Add(col0);
		
		}
		/// <summary>
		/// Requires the control to be hosted on a frmCalcData form; fetches that form's base
		/// drawing into ppDoc.
		/// </summary>
		private void pXmlDocGet() 
		{
			frmCalcData zPrnForm = (frmCalcData)this.ParentForm ;
			this.ppDoc = zPrnForm.ZXDocument;
			zPrnForm = null ;
		}
		/// <summary>
		/// CalcResultToGrid　グリッドビューへの出力
		/// </summary>
		private void CalcResultToGrid(ref double[] dNewX, ref double[] dNewY, int iNewNum)
		{
			int		i ;
			
			// Unchecks every earlier row so that only the new group is checked for registration.
			if (this.dGridView.Rows.Count >= 0)
			{
				for (i = 0 ; i < this.dGridView.Rows.Count; i++) this.dGridView["CHK",i].Value = false ;
			}

			// Method text (2 chars) plus shift text (1 char), e.g. "延長左" or "分割無". Readers split
			// it with Substring(0,2) and Substring(2), so each part must keep that length.
			int     iry     = 0;
			string  strKaku = "";
			if (rdoEncho.Checked) strKaku = strKaku + "延長" ;
			if (rdoTobai.Checked) strKaku = strKaku + "等倍" ;
			if (rdoBunka.Checked) strKaku = strKaku + "分割" ;
			if (rdoSNon.Checked)  strKaku = strKaku + "無" ;
			if (rdoLeft.Checked)  strKaku = strKaku + "左" ;
			if (rdoRight.Checked) strKaku = strKaku + "右" ;

			string strFmt   = "" ;
			
			// With a shift, the group starts with one extra "(Shift)" row holding the shifted
			// start point, with SHF set; readers count it through iKako.
			if (!rdoSNon.Checked) 
			{
				strFmt = "(Shift)";

				dGridView.Rows.Add();
				iry = dGridView.Rows.Count-1;

				dGridView["P1",iry].Value = UcTxPSN.KakudoString ;
				dGridView["P2",iry].Value = UcTxPEN.KakudoString ;
				dGridView["P3",iry].Value = strFmt ;

				dGridView["X5",iry].Value = dPointAX[2].ToString("0.000");
				dGridView["Y5",iry].Value = dPointAY[2].ToString("0.000");
				dGridView["X1",iry].Value = dPointAX[0].ToString("0.000");
				dGridView["Y1",iry].Value = dPointAY[0].ToString("0.000");
				dGridView["X2",iry].Value = dPointAX[1].ToString("0.000");
				dGridView["Y2",iry].Value = dPointAY[1].ToString("0.000");

				dGridView["KH",iry].Value  = strKaku ;
				dGridView["NM",iry].Value  = numBun.Value.ToString();
				dGridView["SF",iry].Value  = this.UcTxPLR.KakudoString ;
				dGridView["LN",iry].Value  = this.UcTxPLN.KakudoString ;
				dGridView["CHK",iry].Value = true ;
				dGridView["CNT",iry].Value = iCalcCount.ToString() ;

				dGridView["SHF",iry].Value = true ;
				dGridView["BNK",iry].Value = false ;
			}

			// Row i holds computed point i; index 0 is never filled.
			for (i = 1; i < iNewNum; i++)
			{
				// For division the last index would be the back point itself, so it is skipped.
				// Example: 4 parts gives iNewNum 5 and rows New1 to New3.
				if (this.rdoBunka.Checked && i == iNewNum-1)
				{
					break;
				}
				
				strFmt = "(New"+i.ToString()+")" ;

				dGridView.Rows.Add();
				iry = dGridView.Rows.Count-1;

				dGridView["P1",iry].Value = UcTxPSN.KakudoString ;
				dGridView["P2",iry].Value = UcTxPEN.KakudoString ;
				dGridView["P3",iry].Value = strFmt ;

				dGridView["X5",iry].Value = dNewX[i].ToString("0.000");
				dGridView["Y5",iry].Value = dNewY[i].ToString("0.000");
				dGridView["X1",iry].Value = dPointAX[0].ToString("0.000");
				dGridView["Y1",iry].Value = dPointAY[0].ToString("0.000");
				dGridView["X2",iry].Value = dPointAX[1].ToString("0.000");
				dGridView["Y2",iry].Value = dPointAY[1].ToString("0.000");

				dGridView["KH",iry].Value  = strKaku ;
				dGridView["NM",iry].Value  = numBun.Value.ToString();
				dGridView["SF",iry].Value  = this.UcTxPLR.KakudoString ;
				dGridView["LN",iry].Value  = this.UcTxPLN.KakudoString ;
				dGridView["CHK",iry].Value = true ;
				dGridView["CNT",iry].Value = iCalcCount.ToString() ;

				dGridView["SHF",iry].Value = false ;
				dGridView["BNK",iry].Value = this.rdoBunka.Checked ;
			}
			// The next calculation gets a new group number.
			iCalcCount++ ;
		}
		/// <summary>
		/// CalcResultXmlMake　ＸｍｌＤｏｃｕｍｅｎｔへの出力
		/// </summary>
		private void CalcResultXmlMake(ref double[] dNewX, ref double[] dNewY, int iNewNum)
		{
			// Builds a "msgazo" figure: red base-back line, yellow shift leg, green chained steps,
			// white end names and cyan numbered points.
			uccPanel.Enabled = true;
			ppDoc      = null ;
			ppDoc      = new XmlDocument();
			clsXmlDocMake  cXml    = new clsXmlDocMake ();

			cXml.MakeDeclaration();
			cXml.MakeRootElement("msgazo");

			cXml.MakeItems( "line" );
			cXml.AddAttribute("color","Red");
			cXml.AddAttribute("width","1");
			// Coordinates are written as "X,Y" pairs and joined by ";" to make a line's vertex
			// list.
			string strTmp = dPointAX[0].ToString()+","+dPointAY[0].ToString()+";"+dPointAX[1].ToString()+","+dPointAY[1].ToString();
			cXml.AddInnerText(strTmp);
			cXml.MakeItems();

			strTmp = dPointAX[0].ToString()+","+dPointAY[0].ToString() ;

			// With a shift the chain starts at the shifted point rather than the base point.
			if (rdoLeft.Checked || rdoRight.Checked)
			{
				cXml.MakeItems( "line" );
				cXml.AddAttribute("color","Yellow");
				cXml.AddAttribute("width","1");
				strTmp = dPointAX[0].ToString()+","+dPointAY[0].ToString()+";"+dPointAX[2].ToString()+","+dPointAY[2].ToString();
				cXml.AddInnerText(strTmp);
				cXml.MakeItems();
				strTmp = dPointAX[2].ToString()+","+dPointAY[2].ToString() ;
			}

			// Division points lie on the red line already, so no green segments are drawn for
			// them.
			if (!rdoBunka.Checked)
			{
				for (int i = 1; i < iNewNum; i++)
				{
					cXml.MakeItems( "line" );
					cXml.AddAttribute("color","Green");
					cXml.AddAttribute("width","2");
					strTmp = strTmp+";"+dNewX[i].ToString()+","+dNewY[i].ToString();
					cXml.AddInnerText(strTmp);
					cXml.MakeItems();
					strTmp = dNewX[i].ToString()+","+dNewY[i].ToString();
				}
			}

			
			// The two end labels are always drawn, at the base and back coordinates.
			cXml.MakeItems( "text" );
			cXml.AddAttribute("color","White");
			cXml.AddAttribute("font","ＭＳ ゴシック");
			cXml.AddAttribute("size","10");
			cXml.AddAttribute("txt",UcTxPSN.KakudoString);
			strTmp = dPointAX[0].ToString()+","+dPointAY[0].ToString();
			cXml.AddInnerText(strTmp);
			cXml.MakeItems();

			cXml.MakeItems( "text" );
			cXml.AddAttribute("color","White");
			cXml.AddAttribute("font","ＭＳ ゴシック");
			cXml.AddAttribute("size","10");
			cXml.AddAttribute("txt",UcTxPEN.KakudoString);
			strTmp = dPointAX[1].ToString()+","+dPointAY[1].ToString();
			cXml.AddInnerText(strTmp);
			cXml.MakeItems();

			if (rdoLeft.Checked || rdoRight.Checked)
			{
				cXml.MakeItems( "text" );
				cXml.AddAttribute("color","Yellow");
				cXml.AddAttribute("font","ＭＳ ゴシック");
				cXml.AddAttribute("size","8");
				cXml.AddAttribute("txt","Shift");
				strTmp = dPointAX[2].ToString()+","+dPointAY[2].ToString();
				cXml.AddInnerText(strTmp);
				cXml.MakeItems();
			}


			// Uses the same skip of the final division index as the grid, so the labels match the
			// rows.
			for (int i = 1; i < iNewNum; i++)
			{
				if (this.rdoBunka.Checked && i == iNewNum-1)
				{
					break;
				}
				cXml.MakeItems( "point" );
				cXml.AddAttribute("color","Cyan");
				strTmp = dNewX[i].ToString()+","+dNewY[i].ToString();
				cXml.AddInnerText(strTmp);
				cXml.MakeItems();
				cXml.MakeItems( "text" );
				cXml.AddAttribute("color","Cyan");
				cXml.AddAttribute("font","ＭＳ ゴシック");
				cXml.AddAttribute("size","8");
				cXml.AddAttribute("txt",i.ToString());
				cXml.AddInnerText(strTmp);
				cXml.MakeItems();
			}

			// Closing the root comes before the figure is handed to the panel.
			cXml.MakeRootElement();

			uccPanel.GraphXml = cXml.XDocument ;

			uccPanel.Refresh();
			cXml = null;
		}

		
		
		/// <summary>
		/// ResultPrintDocumentGet　結果出力
		/// </summary>
		public System.Drawing.Printing.PrintDocument ResultPrintDocumentGet()
		{
			// If the grid is empty, a new blank PrintDocument is returned and pxPrn and
			// sDocumentName keep their earlier values.
			System.Drawing.Printing.PrintDocument prC = new System.Drawing.Printing.PrintDocument();

			clsXmlDocMake   cXml     = new clsXmlDocMake ();
			PrinDocMake     prXml    = new PrinDocMake();

			string sTemp    = "";
			string sToro    = "";
			string sTitle   = "";
			string sHiduke  = "";
			string[] sData  = { "","","","","","","","","","" };
			int		iGyoNum = 0 ;
			int		i, j, k ;
			int     iHaishi = 0 ;
			int     iCnt    = 0 ;
			// Number of point lines per page; the 17th line of a group starts a new page with a
			// repeated header.
			int     iMax    = 16 ;
			int     iTmpg   = 0;
			int     iKako   = 0;
			int     iGStart = 0;
			int     iXGPage = 0;
			
			string sShift    = "";
			string sColData  = "";

			
			sTitle = "延　長　分　割　計　算　書";

			// bSetKan[3] gives the long date and bSetKan[4] appends the long time, so with only
			// [4] set the header shows just the time, after two spaces.
			if (bSetKan[3]) sHiduke = System.DateTime.Now.ToLongDateString() ;
			if (bSetKan[4]) sHiduke = sHiduke + "  " + System.DateTime.Now.ToLongTimeString();

			if (dGridView.Rows.Count > 0)
			{
				cXml.MakeDeclaration();
				cXml.MakeRootElement("chohyo");
				cXml.MakeVersion("2.0");
				cXml.MakeSettings("A4","true","false","default","1","false");
				iCnt = 0 ;

				// Each pass prints one calculation group and then moves i to that group's last
				// row, so the loop's i++ lands on the next group's first row.
				for (i=0; i<dGridView.Rows.Count; i++)
				{
					iCnt++ ;
					sToro = "Page :  " + iCnt.ToString();
					PrnPageHead(cXml, 27, sTitle, sToro, sHiduke);
					
					// Base and back names come from the group's first row; every row of a group
					// carries the same base and back values.
					cXml.AddItems("text",dGridView[4,i].Value.ToString(),"40,40;30,7","");
					cXml.AddItems("text",dGridView[5,i].Value.ToString(),"40,48;30,7","");
					sData[0] = dGridView[2,i].Value.ToString();
					sData[1] = dGridView[3,i].Value.ToString();
					for (j=2; j<6; j++) sData[j] = dGridView[j+4,i].Value.ToString();
					
					cXml.AddItems("textformat","far,,");
					cXml.AddItems("text",sData[2],"90,40;25,7","");
					cXml.AddItems("text",sData[3],"125,40;25,7","");
					cXml.AddItems("text",sData[4],"90,48;25,7","");
					cXml.AddItems("text",sData[5],"125,48;25,7","");
					// Bearing and distance are measured from the base point to the back point.
					cXml.AddItems("text",ChokusenHokokak(sData[2],sData[3],sData[4],sData[5]),"180,48;40,7","");
					cXml.AddItems("text",TenkaraKyori(sData[2],sData[3],sData[4],sData[5]),"235,48;40,7","");

					// KH is split into method (first two chars) and shift side (the rest).
					sColData = dGridView[10,i].Value.ToString() ;
					sShift   = sColData.Substring(2);
					cXml.AddItems("textformat","near,,");
					cXml.AddItems("text",sShift,"45,56;25,7","");
					cXml.AddItems("text",sColData.Substring(0,2),"45,64;25,7","");

					// A shifted group prints its first row, the shift point, on its own line and
					// sets iKako to 1 so the point list starts one row later.
					if (sShift != "無")
					{
						cXml.AddItems("text","長さ","110,56;25,7","");
						if (dGridView[1,i].Value == null) 
							cXml.AddItems("text","(シフト点)","155,56;25,7","");
						else
							cXml.AddItems("text",dGridView[1,i].Value.ToString(),"155,56;25,7","");
						
						cXml.AddItems("text","X =","200,56;10,7","");
						cXml.AddItems("text","Y =","245,56;10,7","");
											
						cXml.AddItems("textformat","far,,");
						cXml.AddItems("text",dGridView[12,i].Value.ToString(),"120,56;20,7","");
						cXml.AddItems("text",sData[0],"208,56;22,7","");
						cXml.AddItems("text",sData[1],"253,56;22,7","");
						iKako = 1 ;
					}
					else
						iKako = 0 ;

					// NM is the part count; a division group has one row fewer. Example: 4 parts
					// gives 3 points.
					iGyoNum = 0;
					iHaishi = 0 ;
					iTmpg   = Convert.ToInt32(dGridView[11,i].Value);
					if (sColData.Substring(0,2) == "分割") iTmpg-- ;

					cXml.AddItems("textformat","far,,");
					cXml.AddItems("text",dGridView[11,i].Value.ToString(),"85,64;10,7","");
					cXml.AddItems("text",dGridView[13,i].Value.ToString(),"120,64;20,7","");

					for (j=0; j<iTmpg; j++)
					{
						iHaishi = iGyoNum ;
						iHaishi = iHaishi * 8 ;
						iHaishi = iHaishi + 64 ;
						sTemp   = iHaishi.ToString() ;

						// Stops when the grid ends before the expected count is reached.
						k = i + j + iKako;

						if (k >= dGridView.Rows.Count)
						{
							break;
						}

						cXml.AddItems("textformat","near,,");
						if (dGridView[1,i + j + iKako].Value == null) 
							cXml.AddItems("text","(計算点)","155," + sTemp + ";25,7","");
						else
							cXml.AddItems("text",dGridView[1,i + j + iKako].Value.ToString(),"155," + sTemp + ";25,7","");
						cXml.AddItems("text","X =","200," + sTemp + ";10,7","");
						cXml.AddItems("text","Y =","245," + sTemp + ";10,7","");
											
						cXml.AddItems("textformat","far,,");
						cXml.AddItems("text",dGridView[2,i + j + iKako].Value.ToString(),"208," + sTemp + ";22,7","");
						cXml.AddItems("text",dGridView[3,i + j + iKako].Value.ToString(),"253," + sTemp + ";22,7","");
						
						iGyoNum++ ;

						// After 16 lines a new page begins and the line counter restarts at 64.
						if (iGyoNum > iMax-1) 
						{
							cXml.NewPageMake();
							iCnt++ ;
							sToro = "Page :  " + iCnt.ToString();
							PrnPageHead(cXml, 27, sTitle, sToro, sHiduke);
							iGyoNum = 0 ;
						}
					}
					// Example: a shifted extension of 3 starting at row 0 covers rows 0 to 3, so i
					// becomes 0+3+1-1 = 3.
					i = i + iTmpg + iKako - 1 ;

					iXGPage = i ;
					// The figure covers rows iGStart to iXGPage, which is exactly this group.
					if (bSetKan[5]) PrnGraphMake(cXml, iGStart, iXGPage);

					iGStart = iXGPage + 1 ;

					// A page break goes between groups but not after the last one.
					if (i < dGridView.Rows.Count -1) cXml.NewPageMake();
				}
				cXml.MakeItems(true);

				// Document name is the current time as yyyyMMddHHmmss, built from zero-padded
				// parts.
				sToro = System.DateTime.Now.Year.ToString();
				sToro = sToro + System.DateTime.Now.Month.ToString("00");
				sToro = sToro + System.DateTime.Now.Day.ToString("00");
				sToro = sToro + System.DateTime.Now.Hour.ToString("00");
				sToro = sToro + System.DateTime.Now.Minute.ToString("00");
				sToro = sToro + System.DateTime.Now.Second.ToString("00");

				cXml.MakeRootElement();
				prXml.XDocument     = cXml.XDocument ;
				prXml.DocumentName  = sToro ;
				prXml.ReturnPrintDocument();
				
				prC                 = prXml.PDocument ;

				// Keeps the print XML and name for the host's InsatsuUse properties.
				pxPrn               = cXml.XDocument ;
				sDocumentName       = sToro ;

				cXml = null;
				prXml = null ;
			}
			
			return prC ;
		}
		/// <summary>
		/// PrnPageHead　出力ページのヘッダ部　の編集
		/// </summary>
		private void PrnPageHead(clsXmlDocMake cXml, int iGyoNum, string sTitle, string sPage, string sHiduke)
		{
			// Writes the fixed header: the title, the optional page and date text, and the field
			// labels. Their positions line up with the values ResultPrintDocumentGet places on
			// rows 40 to 64.
			cXml.MakeItems(false);

			cXml.AddItems("font","ＭＳ ゴシック, 15, 2,");
			cXml.AddItems("textformat","center,center,false");
			cXml.AddItems("text",sTitle,"80,24;130,9","");
			cXml.AddItems("font",", 10, 1,");
			cXml.AddItems("textformat","far,,");
			// The page and date lines are left out when their text is empty.
			if (sPage   != "")  cXml.AddItems("text",sPage  ,"220,10;65,6","");
			if (sHiduke != "")  cXml.AddItems("text",sHiduke,"200,17;85,7","");
			cXml.AddItems("textformat","near,,");
			cXml.AddItems("text","基　点：","20,40;20,7","");
			cXml.AddItems("text","X =","85,40;20,7","");
			cXml.AddItems("text","Y =","120,40;20,7","");
			cXml.AddItems("text","後方点：","20,48;20,7","");
			cXml.AddItems("text","X =","85,48;20,7","");
			cXml.AddItems("text","Y =","120,48;20,7","");
			cXml.AddItems("text","方向角","180,48;20,7","");
			cXml.AddItems("text","線長","240,48;20,7","");
			cXml.AddItems("text","シフト","20,56;20,7","");
			cXml.AddItems("text","方　式","20,64;20,7","");
			cXml.AddItems("text","数量","75,64;10,7","");
			cXml.AddItems("text","長さ","110,64;10,7","");

		}
		/// <summary>
		/// PrnGraphMake　出力ページの図形部　の編集
		/// </summary>
		private void PrnGraphMake(clsXmlDocMake cXml, int iStart, int iEnd)
		{
			// Draws a group's sketch: the back-to-base line, then the computed points joined in
			// row order, all scaled to fit the page area.
			double dCentX = 0 ;
			double dCentY = 0 ;
			double dWari  = 0 ;

			double dGx1 = 0 ;
			double dGy1 = 0 ;
			double dXW  = 0 ;
			double dYH  = 0 ;

			string sPoint0 = "" ;
			string sPoint1 = "" ;
			string sTemp = "" ;

			// Returns the centre and the units per page step for every point in the group.
			PrnGraphUseCenterCalc(ref dCentX, ref dCentY, ref dWari, iStart, iEnd);

			// The page point that the figure centre maps to.
			dXW = 135 ;
			dYH = 75  ; 

			cXml.AddItems("font",", 10, 1,");
			cXml.AddItems("textformat","near,,");

			cXml.AddItems("lineset","black,,0.3");
			dGx1 = Convert.ToDouble(dGridView["X2",iStart].Value);
			dGy1 = Convert.ToDouble(dGridView["Y2",iStart].Value);
			// Survey X becomes the vertical page value, negated so that larger X is higher up, and
			// Y becomes the horizontal one. Each pair is written "Y,X".
			dGx1 = -(dGx1 - dCentX)/dWari + dXW ;
			dGy1 = (dGy1 - dCentY)/dWari + dYH ;
		
			sPoint1 = dGy1.ToString()+","+dGx1.ToString();
			sPoint0 = dGridView["P2",iStart].Value.ToString();
			cXml.AddItems("text",sPoint0,sPoint1+";26,5","");

			dGx1 = Convert.ToDouble(dGridView["X1",iStart].Value);
			dGy1 = Convert.ToDouble(dGridView["Y1",iStart].Value);
			dGx1 = -(dGx1 - dCentX)/dWari + dXW ;
			dGy1 = (dGy1 - dCentY)/dWari + dYH ;
			// Black line from the back point to the base point; sPoint1 then holds the base point,
			// where the chain of points starts.
			cXml.AddItems("line",sPoint1+","+dGy1.ToString()+","+dGx1.ToString());
			sPoint1 = dGy1.ToString()+","+dGx1.ToString();

			sPoint0 = dGridView["P1",iStart].Value.ToString();
			cXml.AddItems("text",sPoint0,sPoint1+";26,5","");

			// Each point is joined to the one before it. The first row of a shifted group is the
			// shift point, so the first segment runs from the base to that point.
			cXml.AddItems("lineset","green,,0.15");
			cXml.AddItems("font",", 8,,");

			for (int i=iStart;i<=iEnd;i++)
			{
				dGx1 = Convert.ToDouble(dGridView["X5",i].Value);
				dGy1 = Convert.ToDouble(dGridView["Y5",i].Value);
				dGx1 = -(dGx1 - dCentX)/dWari + dXW ;
				dGy1 = (dGy1 - dCentY)/dWari + dYH ;
				
				sTemp = dGy1.ToString()+","+dGx1.ToString();
				// Division rows (BNK true) get only labels, since they lie on the black line.
				if (!Convert.ToBoolean(dGridView["BNK",i].Value)) cXml.AddItems("line",sPoint1+","+sTemp);
				sPoint0 = Convert.ToString(dGridView["P3",i].Value);

				cXml.AddItems("text",sPoint0,sTemp+";26,5","");

				sPoint1 = sTemp ;
			}
		}
		/// <summary>
		/// PrnGraphUseCenterCalc　図形印刷用の値算出
		/// </summary>
		private void PrnGraphUseCenterCalc(ref double dCentX, ref double dCentY, ref double dWari, int iStart, int iEnd)
		{
			// Starts the box from the base and back points of iStart and widens it with every
			// computed point up to iEnd.
			double dMaxX = 0 ;
			double dMaxY = 0 ;
			double dMinX = 0 ;
			double dMinY = 0 ;

			double dWorkX = 0 ;
			double dWorkY = 0 ;

            dMaxX = Math.Max(Convert.ToDouble(this.dGridView["X1", iStart].Value), Convert.ToDouble(this.dGridView["X2", iStart].Value));
            dMaxY = Math.Max(Convert.ToDouble(this.dGridView["Y1", iStart].Value), Convert.ToDouble(this.dGridView["Y2", iStart].Value));
            dMinX = Math.Min(Convert.ToDouble(this.dGridView["X1", iStart].Value), Convert.ToDouble(this.dGridView["X2", iStart].Value));
            dMinY = Math.Min(Convert.ToDouble(this.dGridView["Y1", iStart].Value), Convert.ToDouble(this.dGridView["Y2", iStart].Value));

			for (int i=iStart; i<=iEnd; i++)
			{
				dWorkX = Convert.ToDouble(dGridView["X5",i].Value);
				dWorkY = Convert.ToDouble(dGridView["Y5",i].Value);
				dMaxX = Math.Max(dMaxX,dWorkX);
				dMaxY = Math.Max(dMaxY,dWorkY);
				dMinX = Math.Min(dMinX,dWorkX);
				dMinY = Math.Min(dMinY,dWorkY);
			}
			
			// Centre of the box in survey units.
			dCentX = (dMaxX + dMinX)/2 ;
			dCentY = (dMaxY + dMinY)/2 ;

			// The scale is the larger of X span/100 and Y span/120. Example: X span 200 and Y span
			// 60 give 2 and 0.5, so dWari = 2 and X covers 100 page units.
			dWorkX = (dMaxX - dMinX)/100 ;
			dWorkY = (dMaxY - dMinY)/120 ;

			dWari = Math.Max(dWorkX, dWorkY);

			// Falls back to 1 when all points coincide, which avoids dividing by zero.
			if (dWari == 0) dWari = 1 ;
		}
		/// <summary>
		/// TenkaraKyori　点から点までの距離計算
		/// </summary>
		private string TenkaraKyori(string sX1, string sY1, string sX2, string sY2)
		{
			// Plain Euclidean distance, formatted to three decimals; the order of the two points
			// does not matter.
			double dX1 = Convert.ToDouble(sX1);
			double dY1 = Convert.ToDouble(sY1);
			double dX2 = Convert.ToDouble(sX2);
			double dY2 = Convert.ToDouble(sY2);

			double dNX = dX1 - dX2;
			double dNY = dY1 - dY2;

			double dTC = Math.Sqrt(dNX*dNX+dNY*dNY);

			return dTC.ToString("0.000");
		}
		/// <summary>
		/// ChokusenHokokak　点から点への方向を度分秒に変換（点１から２への方向角）
		/// </summary>
		private string ChokusenHokokak(string sX1, string sY1, string sX2, string sY2)
		{
			// Bearing from point 1 to point 2, measured from the +X axis toward +Y, as
			// "deg-mm-ss".
			double dX1 = Convert.ToDouble(sX1);
			double dY1 = Convert.ToDouble(sY1);
			double dX2 = Convert.ToDouble(sX2);
			double dY2 = Convert.ToDouble(sY2);

			double dNX = dX2 - dX1;
			double dNY = dY2 - dY1;

			// Example: dNX 0 and dNY 10 give 90 - 0 = 90; dNX 10 and dNY 0 give 0.
			double dCX = 90.0 - Math.Atan2(dNX,dNY)*180/Math.PI ;
			// Atan2 returns -180 to 180, so the result spans -90 to 270; adding 360 to negatives
			// gives 0 to 360.
			if (dCX < 0) dCX = dCX + 360 ;
			// Identical points give 0 instead of the angle Atan2 returns for (0,0).
			if (dNX == 0 && dNY == 0) dCX = 0 ;
			// The first four chars of the fixed format are the whole degrees. Example: 45.5125
			// becomes "0045.5125", so degrees are 45.
			string sCX = dCX.ToString("0000.0000");
			int    iCX = Convert.ToInt32(sCX.Substring(0,4));
			// Minutes come from the exact remainder: 0.5125*60 = 30.75, so 30 minutes; the seconds
			// are 0.75*60 = 45, giving "45-30-45".
			double dKY = dCX - Convert.ToDouble(iCX);
			dKY = dKY * 60 ;
			sCX = dKY.ToString("00.0000");
			int    iKY = Convert.ToInt32(sCX.Substring(0,2));
			dKY = dKY - Convert.ToDouble(iKY);
			dKY = dKY * 60 ;
			// Seconds are rounded to a whole number, so 59.6 becomes 60 and carries below.
			int    iBY = Convert.ToInt32(dKY);
			// A carry to 60 seconds moves into minutes, and 60 minutes moves into degrees.
			if (iBY == 60) { iBY = 0 ; iKY++ ; }
			if (iKY == 60) { iKY = 0 ; iCX++ ; }
			return iCX.ToString() + "-" + iKY.ToString("00") + "-" + iBY.ToString("00");
		}
		/// <summary>
		/// プロパティ　印刷環境
		/// </summary>
		public void KankyoSentai(bool[] bSet)
		{
		    // Keeps the caller's array itself; the indices are those described at bSetKan.
		    bSetKan = bSet;
		}
		private void EnBunSakiNagasa()
		{
		    // Nothing is filled until both names are present.
		    if (UcTxPSN.KakudoString == "") return;
		    if (UcTxPEN.KakudoString == "") return;

		    double dWK  ;
		    double dWK1 ;

		    // Division fills the length of one part. Example: a 10 m line in 5 parts gives 2.
		    if (rdoBunka.Checked)
		    {
		        dWK  = dPointAX[1] - dPointAX[0];
		        dWK1 = dPointAY[1] - dPointAY[0];
		        double dWork = Math.Sqrt(dWK*dWK + dWK1*dWK1);
		        UcTxPLN.ZahyoValue = dWork / Convert.ToDouble(this.numBun.Value) ;
		    }
		    // Equal-length mode steps by the full base-back distance.
		    if (rdoTobai.Checked)
		    {
		        dWK  = dPointAX[1] - dPointAX[0];
		        dWK1 = dPointAY[1] - dPointAY[0];
		        UcTxPLN.ZahyoValue = Math.Sqrt(dWK*dWK + dWK1*dWK1);
		    }
		}
		/// <summary>
		/// CsvUseDocumentMake　CSVファイル用のＸml編集
		/// </summary>
		public XmlDocument CsvUseDocumentMake()
		{
		    // Builds one CSV row per item. Each group gives a base row, a back row with bearing
		    // and distance, a shift row, a method row, an optional shift-point row and one row per
		    // computed point. Groups are stepped as in ResultPrintDocumentGet.
		    int		i, j, k ;
		    int     iTmpg   = 0;
		    int     iKako   = 0;

		    string sToro    = "";
		    string sUKi     = "";
		    string sHdai    = "";
		    string sShift   = "";
		    string sColData = "";
		    string[] sData  = { "","","","","","","","","","" };

		    pxDoc      = new XmlDocument();
		    clsXmlDocMake  cXml    = new clsXmlDocMake ();

		    cXml.MakeDeclaration();
		    cXml.MakeRootElement("csvuse");

		    // Header row; every later row uses the same six comma-separated fields.
		    cXml.AddItem1("row","項目,名称等,Ｘ座標,Ｙ座標(数),角度,長さ"); 

		    for (i=0; i<dGridView.Rows.Count; i++)
		    {
		        sData[0] = dGridView[2,i].Value.ToString();
		        sData[1] = dGridView[3,i].Value.ToString();
		        for (j=2; j<6; j++) sData[j] = dGridView[j+4,i].Value.ToString();
		        cXml.AddItem1("row","基点," + dGridView[4,i].Value.ToString() + "," + sData[2] + "," + sData[3] + ",,");
		        cXml.AddItem1("row","後方," + dGridView[5,i].Value.ToString() + "," + sData[4] + "," + sData[5] + ","
		                                   + ChokusenHokokak(sData[2],sData[3],sData[4],sData[5]) + "," 
		                                   + TenkaraKyori(sData[2],sData[3],sData[4],sData[5])); 

		        // The method and shift side are split out of KH as in printing.
		        sColData = dGridView[10,i].Value.ToString() ;
		        sShift   = sColData.Substring(2);
		        sHdai    = "シフト," + sShift + ",,,";
		        sToro    = "方式," + sColData.Substring(0,2)+",数量," 
		                        + dGridView[11,i].Value.ToString() + ",長さ,"
		                        + dGridView[13,i].Value.ToString();
		        sUKi     = "" ;

		        // A shifted group adds the shift length to the shift row and writes its first row
		        // as the shift point, so computed points start one row later.
		        if (sShift != "無")
		        {
		            sHdai = sHdai + "長さ," + dGridView[12,i].Value.ToString();
		            if (dGridView[1,i].Value == null) 
		                sUKi = ",(シフト点)," ;
		            else
		                sUKi = "," + dGridView[1,i].Value.ToString() + "," ;

		            sUKi = sUKi + sData[0]+ "," + sData[1] + ",シフト長," + dGridView[12,i].Value.ToString();
		            iKako = 1 ;
		        }
		        else
		        {
		            sHdai = sHdai + "," ;
		            iKako = 0 ;
		        }

		        // Division groups list one point fewer than the part count.
		        iTmpg   = Convert.ToInt32(dGridView[11,i].Value);
		        if (sColData.Substring(0,2) == "分割") iTmpg-- ;

		        cXml.AddItem1("row",sHdai);
		        cXml.AddItem1("row",sToro);

		        // The shift-point row is written only for shifted groups.
		        if (sUKi != "" ) cXml.AddItem1("row",sUKi);

		        for (j=0; j<iTmpg; j++)
		        {
		            k = i + j + iKako;

		            if (k >= dGridView.Rows.Count)
		            {
		                break;
		            }

		            sHdai   = "" ;
		            if (dGridView[1,i + j + iKako].Value == null) 
		                sHdai = ",(計算点)," ;
		            else
		                sHdai = "," + dGridView[1,i + j + iKako].Value.ToString() + "," ;
						
		            sToro = sHdai + dGridView[2,i + j + iKako].Value.ToString()
		                + "," + dGridView[3,i + j + iKako].Value.ToString() + ",," ;
					
		            cXml.AddItem1("row",sToro);
		        }
		        // Jumps to the group's last row; the loop's i++ then starts the next group.
		        i = i + iTmpg + iKako - 1 ;
		    }
		    cXml.MakeRootElement();
		    pxDoc = cXml.XDocument ;
		    cXml = null;
		    return pxDoc ;
		}
		/// <summary>
		/// SfcUseDocumentMake　登録用のデータ作成（区間を登録）
		/// </summary>
		public XmlDocument SfcUseDocumentMake()
		{
		    // Registration export per group: LE and LF rows for the base and back points, then
		    // each of the group's rows in order. Division rows are tagged LB; other rows become an
		    // LC row with the name and an LA row with only coordinates.
		    string[] sData = { "", "", "", "", "", "", "", "", "", "" };
		    string sToro = "" ;
		    string sEngK = "" ;
		    int    iCnt  =  0 ;
		    bool   bSft = false;

		    pxSfc        = new XmlDocument();
		    clsXmlDocMake   cXml    = new clsXmlDocMake ();

		    cXml.MakeDeclaration();
		    cXml.MakeRootElement("sfcuse");

		    for (int i=0; i<dGridView.Rows.Count; i++)
		    {
		        sData[0] = dGridView[2,i].Value.ToString();
		        sData[1] = dGridView[3,i].Value.ToString();
		        for (int j=2; j<6; j++) sData[j] = dGridView[j+4,i].Value.ToString();

		        // LE and LF come from the group's first row; every row of the group holds the same
		        // end points.
		        sToro = "LE," + dGridView[4,i].Value.ToString() + ","
		                      + sData[2] + "," + sData[3] ;

		        cXml.AddItem1("row",sToro);

		        sToro = "LF," + dGridView[5,i].Value.ToString() + ","
		            + sData[4] + "," + sData[5] ;

		        cXml.AddItem1("row",sToro);
		        // Rows in the group: NM, plus one for a shift row, minus one for division.
		        // Example: a shifted extension of 3 gives 4 rows.
		        iCnt = Convert.ToInt32(dGridView[11,i].Value);
		        sEngK = dGridView[10,i].Value.ToString() ;
		        bSft = false ;

		        if (sEngK.Substring(2) != "無" ) iCnt++ ;

		        // bSft marks a division group here, which picks LB tagging.
		        if (sEngK.Substring(0,2) == "分割")
		        {
		            iCnt-- ;
		            bSft = true ;
		        }
		        // Writes "(point)" when the name cell is null.
		        if (dGridView[1,i].Value == null)
		                sToro = ",(point)," + sData[0] + "," + sData[1];
		        else
		            sToro = "," + dGridView[1,i].Value.ToString() 
		                         + "," + sData[0] + "," + sData[1];

		        if (bSft)
		        {
		            sToro = "LB" + sToro;
		            cXml.AddItem1("row",sToro);
		        }
		        else
		        {
		            sToro = "LC" + sToro;
		            cXml.AddItem1("row",sToro);

		            sToro = "LA,," + sData[0] + "," + sData[1] ;
		            cXml.AddItem1("row",sToro);
		        }

		        // Reads the rest of the group by moving i forward, so the outer loop resumes at
		        // the next group. It relies on each group's rows being present in order.
		        for (int j=1; j<iCnt; j++)
		        {
		            i++ ;
		            sData[0] = dGridView[2,i].Value.ToString();
		            sData[1] = dGridView[3,i].Value.ToString();

		            if (dGridView[1,i].Value == null)
		                sToro = ",(point)," + sData[0] + "," + sData[1];
		            else
		                sToro = "," + dGridView[1,i].Value.ToString() 
		                    + "," + sData[0] + "," + sData[1];

		            if (bSft)
		            {
		                sToro = "LB" + sToro;
		                cXml.AddItem1("row",sToro);
		            }
		            else
		            {
		                sToro = "LC" + sToro;
		                cXml.AddItem1("row",sToro);

		                sToro = "LA,," + sData[0] + "," + sData[1] ;
		                cXml.AddItem1("row",sToro);
		            }			
		        }
		    }
		    cXml.MakeRootElement();
		    pxSfc = cXml.XDocument ;
		    cXml = null;
		    return pxSfc ;
		}
		/// <summary>
		/// TxtPointClear  テキストボックス内の値をクリア
		/// </summary>
		private void TxtPointClear(object obj, System.EventArgs ea)
		{
			// Clears both names, which makes EnBunSakiNagasa and the method handlers stop filling
			// the length until new names arrive.
			UcTxPSN.KakudoString = "";					// 基点　点名
			UcTxPEN.KakudoString = "";					// 後点　点名
			// Puts back the parent form's base drawing in place of the last result.
			pXmlDocGet();
			uccPanel.GraphXml    = ppDoc;	        // 基準図の初期化
			uccPanel.Refresh();

			uccPanel.Enabled     = false ;

			// The next ZahyoX/ZahyoY go back to the base point.
			this.iInpType        = 0 ;				// 基点
			dPointAX[0] = 0 ;			// 基点　Ｘ座標
			dPointAX[1] = 0 ;			// 後点　Ｘ座標
			dPointAY[0] = 0 ;			// 基点　Ｙ座標
			dPointAY[1] = 0 ;			// 後点　Ｙ座標

			UcTxPLN.KakudoString = "";					// 長さ
			UcTxPLR.KakudoString = "";					// シフト
			bCalc = false;
		}
		/// <summary>
		/// ResultToroku  結果が必要なときは衛星データやプロジェクトへ
		/// </summary>
		private void ResultToroku(object obj, System.EventArgs ea)
		{
			// Registers only right after a calculation.
			if (!bCalc) return;
			// Requires a frmCalcData parent; each checked row's name and coordinates go to its
			// RetZahyo.
			frmCalcData zPrnForm = (frmCalcData)this.ParentForm;

			for (int i=0; i<dGridView.Rows.Count;i++)
			{
				if (Convert.ToBoolean(dGridView["CHK",i].Value))
				{
					zPrnForm.RetZahyo(dGridView["P3",i].Value.ToString(),
						Convert.ToDouble(dGridView["X5",i].Value), Convert.ToDouble(dGridView["Y5",i].Value),0);
					// Unchecking keeps a row from being sent again.
					dGridView["CHK",i].Value = false ;
				}
			}
			zPrnForm = null ;
			bCalc = false ;
		}
		/// <summary>
		/// GridDataClear  グリッドビューの内容クリア
		/// </summary>
		private void GridDataClear(object obj, System.EventArgs ea)
		{
			// Clearing rows also restarts the group numbering and blocks registration.
			dGridView.Rows.Clear();
			iCalcCount = 0;
			bCalc = false;
		}
		/// <summary>
		/// RdoShiftNoOnChecked シフトなし選択時の処理
		/// </summary>
		private void RdoShiftNoOnChecked(object obj, System.EventArgs ea)
		{
			// The shift distance field is shown only when a left or right shift is chosen.
			UcTxPLR.Visible = !rdoSNon.Checked ;
		}
		/// <summary>
		/// RdoBunOnClicked  分割支援選択時の処理
		/// </summary>
		private void RdoBunOnClicked(object obj, System.EventArgs ea)
		{
			// Division needs at least 2 parts. With 1 part, iCount would be 2 and the loop would
			// stop at i = 1, so no points would be made.
			if (numBun.Value == 1 && rdoBunka.Checked) numBun.Value = 2 ;
			numBun.Minimum     = 2 ;
			// Division does not support a shift: it forces "none" and disables left and right.
			rdoSNon.Checked    = true ;
			UcTxPLR.Visible    = false;
			rdoLeft.Enabled    = false ;
			rdoRight.Enabled   = false ;

			// The part length is set only when both end names are present.
			if (UcTxPSN.KakudoString == "") return ;
			if (UcTxPEN.KakudoString == "") return ;

			double dWK  = dPointAX[1] - dPointAX[0];
			double dWK1 = dPointAY[1] - dPointAY[0];
			double dWork = Math.Sqrt(dWK*dWK + dWK1*dWK1);
			UcTxPLN.ZahyoValue = dWork / Convert.ToDouble(this.numBun.Value) ;
		}
		/// <summary>
		/// RdoEnchoOnClicked  延長支援選択時の処理
		/// </summary>
		private void RdoEnchoOnClicked(object obj, System.EventArgs ea)
		{
			// Extension allows a count of 1 and a shift again; the length stays as the user types
			// it.
			numBun.Minimum     = 1 ;
			rdoLeft.Enabled    = true ;
			rdoRight.Enabled   = true ;
		}
		/// <summary>
		/// RdoToubaiOnClicked  等倍線支援選択時の処理
		/// </summary>
		private void RdoToubaiOnClicked(object obj, System.EventArgs ea)
		{
			// Equal-length mode also allows a count of 1 and a shift; it sets the length to the
			// full line when both names are present.
			numBun.Minimum     = 1 ;
			rdoLeft.Enabled    = true ;
			rdoRight.Enabled   = true ;

			if (UcTxPSN.KakudoString == "") return ;
			if (UcTxPEN.KakudoString == "") return ;

			if (rdoTobai.Checked)
			{
				double dWK  = dPointAX[1] - dPointAX[0];
				double dWK1 = dPointAY[1] - dPointAY[0];
				UcTxPLN.ZahyoValue = Math.Sqrt(dWK*dWK + dWK1*dWK1);
			}
		}
		/// <summary>
		/// NumBunValueOnChanged　分割支援時の表示フィールド
		/// </summary>
		private void NumBunValueOnChanged(object obj, System.EventArgs ea)
		{
			// Keeps the part length in step with the count while division is chosen.
			if (rdoBunka.Checked)
			{
				double dWK  = dPointAX[1] - dPointAX[0];
				double dWK1 = dPointAY[1] - dPointAY[0];
				double dWork = Math.Sqrt(dWK*dWK + dWK1*dWK1);
				UcTxPLN.ZahyoValue = dWork / Convert.ToDouble(this.numBun.Value) ;
			}
		}
		/// <summary>
		/// BtnCalcOnClicked  場合によって　分割/延長　の計算
		/// </summary>
		private void BtnCalcOnClicked(object obj, System.EventArgs ea)
		{
			// Needs both points entered and a non-zero length; otherwise it does nothing.
			if (iInpType < 2 ) return ;
			if (UcTxPLN.ZahyoValue == 0) return ;

			double dRad   = 0 ;
			double dRad1  = 0 ;
			double dLength =0 ;

			int iCount = 1 ;
			// iCount is parts + 1 so that indices 1 to the count can be used.
			iCount = Convert.ToInt32(numBun.Value) +1 ;

			double[] dNewX = new double[iCount];
			double[] dNewY = new double[iCount];

			for (int i = 0; i < iCount; i++)
			{
				dNewX[i] = 0 ;
				dNewY[i] = 0 ;
			}

			// 方向角
			dRad = Math.Atan2(dPointAX[0]-dPointAX[1],dPointAY[0]-dPointAY[1]);
			// Atan2 of (X0-X1, Y0-Y1) measured from the +Y axis is turned into a bearing from +X
			// toward +Y, running from the back point through the base point. Example: base (0,0)
			// and back (10,0) give PI.
			dRad = Math.PI/2.0f - dRad ;
			if (dRad < 0) dRad = dRad + 2*Math.PI;

			// シフト座標
			dPointAX[2] = dPointAX[0] ;
			// Without a shift, the start point is the base point itself.
			dPointAY[2] = dPointAY[0] ; 
			// The shift distance is kept in the otherwise unused slot [3].
			dPointAX[3] = UcTxPLR.ZahyoValue ;

			// The start point moves off the line by the shift distance at right angles; left and
			// right use opposite normals, so they land on opposite sides.
			if (rdoLeft.Checked)
			{
				dRad1 = dRad + Math.PI/2.0f ; 
				dPointAX[2] = dPointAX[0] - Math.Cos(dRad1)*dPointAX[3] ;
				dPointAY[2] = dPointAY[0] - Math.Sin(dRad1)*dPointAX[3] ;
			}

			if (rdoRight.Checked)
			{
				dRad1 = dRad - Math.PI/2.0f ; 
				dPointAX[2] = dPointAX[0] - Math.Cos(dRad1)*dPointAX[3] ; 
				dPointAY[2] = dPointAY[0] - Math.Sin(dRad1)*dPointAX[3] ; 
			}

			// Extension and equal-length steps go forward from the base, away from the back point.
			// Division negates the step so the points run back toward the back point.
			dLength = UcTxPLN.ZahyoValue;
			if (rdoBunka.Checked) dLength = dLength * -1 ;

			// Example: base (0,0), back (10,0), 5 parts: length -2 and cos(PI) = -1 give X = 2, 4,
			// 6, 8. The index 5 that would reach the back point is skipped.
			for (int i = 1; i < iCount; i++)
			{
				if (this.rdoBunka.Checked && i == iCount-1)
				{
					break;
				}
				dNewX[i] = dPointAX[2] + Math.Cos(dRad) * dLength * Convert.ToDouble(i);
				dNewY[i] = dPointAY[2] + Math.Sin(dRad) * dLength * Convert.ToDouble(i);
			}
            // The grid must be written first: CalcResultToGrid records dPointAX[2] as the shift
            // row and numbers the group before the figure is drawn.
            this.CalcResultToGrid(ref dNewX, ref dNewY, iCount);
            this.CalcResultXmlMake(ref dNewX, ref dNewY, iCount);
			bCalc = true;
		}
		/// <summary>
		/// ChkAllOnClicked  全てのチェック状態をグリッドに記入
		/// </summary>
		private void ChkAllOnClicked(object obj, System.EventArgs ea)
		{
			// Sets every row's register check to match "all"; an empty grid is left as it is.
			if (!(dGridView.Rows.Count > 0)) return ;
			bool chkCheck = this.chkAll.Checked ;
			for (int i = 0; i < dGridView.Rows.Count; i++)
			{
				dGridView["CHK",i].Value = chkCheck ;
			}
		}
		
		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on explicit disposal, then runs the base cleanup.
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.dGridView = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnLCls = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numBun = new System.Windows.Forms.NumericUpDown();
            this.btnToro = new System.Windows.Forms.Button();
            this.btnCalc = new System.Windows.Forms.Button();
            this.btnGC = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdoRight = new System.Windows.Forms.RadioButton();
            this.rdoLeft = new System.Windows.Forms.RadioButton();
            this.rdoSNon = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoTobai = new System.Windows.Forms.RadioButton();
            this.rdoBunka = new System.Windows.Forms.RadioButton();
            this.rdoEncho = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGridView)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numBun)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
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
            this.panel1.Size = new System.Drawing.Size(568, 203);
            this.panel1.TabIndex = 0;
            // 
            // dGridView
            // 
            this.dGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGridView.Location = new System.Drawing.Point(293, 3);
            this.dGridView.Name = "dGridView";
            this.dGridView.RowTemplate.Height = 21;
            this.dGridView.Size = new System.Drawing.Size(268, 193);
            this.dGridView.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chkAll);
            this.panel3.Controls.Add(this.btnLCls);
            this.panel3.Controls.Add(this.groupBox4);
            this.panel3.Controls.Add(this.btnToro);
            this.panel3.Controls.Add(this.btnCalc);
            this.panel3.Controls.Add(this.btnGC);
            this.panel3.Controls.Add(this.groupBox3);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(3);
            this.panel3.Size = new System.Drawing.Size(290, 193);
            this.panel3.TabIndex = 0;
            // 
            // btnLCls
            // 
            this.btnLCls.BackColor = System.Drawing.Color.LavenderBlush;
            this.btnLCls.Location = new System.Drawing.Point(231, 34);
            this.btnLCls.Name = "btnLCls";
            this.btnLCls.Size = new System.Drawing.Size(53, 30);
            this.btnLCls.TabIndex = 8;
            this.btnLCls.Text = "線クリア";
            this.btnLCls.UseVisualStyleBackColor = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.numBun);
            this.groupBox4.Location = new System.Drawing.Point(175, 58);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(109, 94);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "距離等";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 22);
            this.label1.TabIndex = 1;
            this.label1.Text = "延割数";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numBun
            // 
            this.numBun.Location = new System.Drawing.Point(55, 18);
            this.numBun.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBun.Name = "numBun";
            this.numBun.Size = new System.Drawing.Size(48, 19);
            this.numBun.TabIndex = 0;
            this.numBun.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numBun.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnToro
            // 
            this.btnToro.BackColor = System.Drawing.Color.MistyRose;
            this.btnToro.Location = new System.Drawing.Point(106, 158);
            this.btnToro.Name = "btnToro";
            this.btnToro.Size = new System.Drawing.Size(122, 30);
            this.btnToro.TabIndex = 6;
            this.btnToro.Text = "チェックした結果を登録";
            this.btnToro.UseVisualStyleBackColor = false;
            // 
            // btnCalc
            // 
            this.btnCalc.BackColor = System.Drawing.Color.NavajoWhite;
            this.btnCalc.Location = new System.Drawing.Point(6, 158);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(95, 30);
            this.btnCalc.TabIndex = 5;
            this.btnCalc.Text = "計算";
            this.btnCalc.UseVisualStyleBackColor = false;
            // 
            // btnGC
            // 
            this.btnGC.BackColor = System.Drawing.Color.LemonChiffon;
            this.btnGC.Location = new System.Drawing.Point(231, 0);
            this.btnGC.Name = "btnGC";
            this.btnGC.Size = new System.Drawing.Size(53, 33);
            this.btnGC.TabIndex = 4;
            this.btnGC.Text = "グリッド  クリア";
            this.btnGC.UseVisualStyleBackColor = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdoRight);
            this.groupBox3.Controls.Add(this.rdoLeft);
            this.groupBox3.Controls.Add(this.rdoSNon);
            this.groupBox3.Location = new System.Drawing.Point(3, 108);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(166, 44);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "シフト";
            // 
            // rdoRight
            // 
            this.rdoRight.AutoSize = true;
            this.rdoRight.Location = new System.Drawing.Point(116, 20);
            this.rdoRight.Name = "rdoRight";
            this.rdoRight.Size = new System.Drawing.Size(35, 16);
            this.rdoRight.TabIndex = 2;
            this.rdoRight.TabStop = true;
            this.rdoRight.Text = "右";
            this.rdoRight.UseVisualStyleBackColor = true;
            // 
            // rdoLeft
            // 
            this.rdoLeft.AutoSize = true;
            this.rdoLeft.Location = new System.Drawing.Point(63, 20);
            this.rdoLeft.Name = "rdoLeft";
            this.rdoLeft.Size = new System.Drawing.Size(35, 16);
            this.rdoLeft.TabIndex = 1;
            this.rdoLeft.TabStop = true;
            this.rdoLeft.Text = "左";
            this.rdoLeft.UseVisualStyleBackColor = true;
            // 
            // rdoSNon
            // 
            this.rdoSNon.AutoSize = true;
            this.rdoSNon.Location = new System.Drawing.Point(10, 20);
            this.rdoSNon.Name = "rdoSNon";
            this.rdoSNon.Size = new System.Drawing.Size(42, 16);
            this.rdoSNon.TabIndex = 0;
            this.rdoSNon.TabStop = true;
            this.rdoSNon.Text = "なし";
            this.rdoSNon.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoTobai);
            this.groupBox2.Controls.Add(this.rdoBunka);
            this.groupBox2.Controls.Add(this.rdoEncho);
            this.groupBox2.Location = new System.Drawing.Point(3, 58);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(166, 44);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "計算方式";
            // 
            // rdoTobai
            // 
            this.rdoTobai.AutoSize = true;
            this.rdoTobai.Location = new System.Drawing.Point(63, 20);
            this.rdoTobai.Name = "rdoTobai";
            this.rdoTobai.Size = new System.Drawing.Size(47, 16);
            this.rdoTobai.TabIndex = 3;
            this.rdoTobai.TabStop = true;
            this.rdoTobai.Text = "等倍";
            this.rdoTobai.UseVisualStyleBackColor = true;
            // 
            // rdoBunka
            // 
            this.rdoBunka.AutoSize = true;
            this.rdoBunka.Location = new System.Drawing.Point(116, 20);
            this.rdoBunka.Name = "rdoBunka";
            this.rdoBunka.Size = new System.Drawing.Size(47, 16);
            this.rdoBunka.TabIndex = 2;
            this.rdoBunka.TabStop = true;
            this.rdoBunka.Text = "分割";
            this.rdoBunka.UseVisualStyleBackColor = true;
            // 
            // rdoEncho
            // 
            this.rdoEncho.AutoSize = true;
            this.rdoEncho.Location = new System.Drawing.Point(10, 20);
            this.rdoEncho.Name = "rdoEncho";
            this.rdoEncho.Size = new System.Drawing.Size(47, 16);
            this.rdoEncho.TabIndex = 0;
            this.rdoEncho.TabStop = true;
            this.rdoEncho.Text = "延長";
            this.rdoEncho.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(225, 44);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "直線";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 206);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3);
            this.panel2.Size = new System.Drawing.Size(568, 230);
            this.panel2.TabIndex = 1;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.Location = new System.Drawing.Point(239, 166);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new System.Drawing.Size(45, 16);
            this.chkAll.TabIndex = 9;
            this.chkAll.Text = "全て";
            this.chkAll.UseVisualStyleBackColor = true;
            // 
            // ucEnBun
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ucEnBun";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(574, 439);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGridView)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numBun)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
