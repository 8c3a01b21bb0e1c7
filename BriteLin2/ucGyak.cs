/*
 * Runs an inverse traverse sheet. A host form pushes coordinates and names through InputType,
 * ZahyoX, ZahyoName and ZahyoY, and each ZahyoY call triggers the work. In instrument or backsight
 * mode the values fill the upper boxes and the backsight direction angle is recomputed. In
 * sighting mode GyakuPointSet appends grid rows with direction angle, included angle and distance,
 * then redraws the graph panel from the parent form's XML. The grid is the state every output
 * reads: ResultPrintDocumentGet lays it out as paged report XML with optional per-traverse graphs,
 * and CsvUseDocumentMake and SfcUseDocumentMake turn it into row XML.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace BriteLin {
	/// <summary>
	/// Grid rows come in groups: an instrument row (Fore set, Length "-"), then a backsight row
	/// with included angle 0-00-00, then one row per sighting. The graph, print and export builders
	/// all rely on that order.
	/// </summary>
	public class ucGyak : UserControl {
		private Panel panel1;
		private Panel panel2;
		private DataGridView dGridView;
		private Panel panel3;
		private RadioButton rdoBack;
		private RadioButton rdoKikai;
		private RadioButton rdoPoint;
		private Button btnClear;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer	components = null;
		/// <summary>
		/// Graph panel fed from ppDoc; it stays disabled until the first sighting row exists.
		/// </summary>
		private uccZahyoPanel uccPanel		= new uccZahyoPanel();
		private uccTextZahyo UcTxIX			= new uccTextZahyo();
		private uccTextZahyo UcTxIY			= new uccTextZahyo();
		private uccTextZahyo UcTxIN			= new uccTextZahyo();
		/// <summary>
		/// Backsight boxes. UcTxBH holds the instrument-to-backsight direction angle that included
		/// angles are measured from.
		/// </summary>
		private uccTextZahyo UcTxBX			= new uccTextZahyo();
		private uccTextZahyo UcTxBY			= new uccTextZahyo();
		private uccTextZahyo UcTxBN			= new uccTextZahyo();
		private uccTextZahyo UcTxBH			= new uccTextZahyo();
		/// <summary>
		/// Input mode: 0 instrument, 1 backsight, 2 sighting point. It chooses where the ZahyoX,
		/// ZahyoY and ZahyoName values go.
		/// </summary>
		private int			iInpType		= 0;
		/// <summary>
		/// Pending sighting point, held until ZahyoY passes it to GyakuPointSet.
		/// </summary>
		private string		sPointName		= "";
		private double		dPointX			= 0.0F;
		private double		dPointY			= 0.0F;
		/// <summary>
		/// True when the next sighting must first write the instrument and backsight rows. A new
		/// direction angle or Clear sets it; GyakuPointSet clears it after writing those rows.
		/// </summary>
		private bool		bFirst			= false;
		/// <summary>
		/// Exposed as KeisanShimashitayo: true once the last trigger produced a sighting row.
		/// </summary>
		private bool		bCalcO			= false;

		private XmlDocument	pxDoc			= new XmlDocument();
		/// <summary>
		/// Graph document taken from the parent form; pGridDataGet appends line and point elements
		/// to it.
		/// </summary>
		private XmlDocument	ppDoc			= new XmlDocument();
		private XmlDocument	pxSfc			= new XmlDocument();
		/// <summary>
		/// Report XML from the last print build that had rows.
		/// </summary>
		private XmlDocument	pxPrn			= new XmlDocument();

		/// <summary>
		/// Print flags from KankyoSentai: index 3 adds the date, 4 the time, and 5 selects the
		/// per-traverse layout with graphs.
		/// </summary>
		private bool[]		bSetKan			= new bool[6] {true , true , true , true , true , true} ;
		private string		sDocumentName	= "";
		private NumericUpDown numUDSyuk;
		private Label label1;

		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout: panel1 on top holds the input area panel3 on the left and the result grid
		/// filling the rest; panel2 below hosts the graph. numUDSyuk runs from 0.9999 to 1.001 in
		/// steps of 0.000001 and starts at 1.
		/// </summary>
		private void InitializeComponent() {
			this.panel1 = new System.Windows.Forms.Panel();
			this.dGridView = new System.Windows.Forms.DataGridView();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.numUDSyuk = new System.Windows.Forms.NumericUpDown();
			this.btnClear = new System.Windows.Forms.Button();
			this.rdoPoint = new System.Windows.Forms.RadioButton();
			this.rdoBack = new System.Windows.Forms.RadioButton();
			this.rdoKikai = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDSyuk)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.dGridView);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(3);
			this.panel1.Size = new System.Drawing.Size(437, 154);
			this.panel1.TabIndex = 0;
			// 
			// dGridView
			// 
			this.dGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGridView.Location = new System.Drawing.Point(233, 3);
			this.dGridView.Name = "dGridView";
			this.dGridView.RowTemplate.Height = 21;
			this.dGridView.Size = new System.Drawing.Size(201, 148);
			this.dGridView.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.numUDSyuk);
			this.panel3.Controls.Add(this.btnClear);
			this.panel3.Controls.Add(this.rdoPoint);
			this.panel3.Controls.Add(this.rdoBack);
			this.panel3.Controls.Add(this.rdoKikai);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(230, 148);
			this.panel3.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(34, 129);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 17;
			this.label1.Text = "縮尺係数";
			// 
			// numUDSyuk
			// 
			this.numUDSyuk.DecimalPlaces = 6;
			this.numUDSyuk.Increment = new decimal(new int[] { 1, 0, 0, 393216 });
			this.numUDSyuk.Location = new System.Drawing.Point(88, 126);
			this.numUDSyuk.Maximum = new decimal(new int[] { 1001, 0, 0, 196608 });
			this.numUDSyuk.Minimum = new decimal(new int[] { 9999, 0, 0, 262144 });
			this.numUDSyuk.Name = "numUDSyuk";
			this.numUDSyuk.Size = new System.Drawing.Size(80, 19);
			this.numUDSyuk.TabIndex = 16;
			this.numUDSyuk.TabStop = false;
			this.numUDSyuk.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numUDSyuk.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.Aquamarine;
			this.btnClear.Location = new System.Drawing.Point(173, 122);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(52, 24);
			this.btnClear.TabIndex = 3;
			this.btnClear.Text = "クリア";
			this.btnClear.UseVisualStyleBackColor = false;
			// 
			// rdoPoint
			// 
			this.rdoPoint.AutoSize = true;
			this.rdoPoint.Location = new System.Drawing.Point(11, 104);
			this.rdoPoint.Name = "rdoPoint";
			this.rdoPoint.Size = new System.Drawing.Size(47, 16);
			this.rdoPoint.TabIndex = 2;
			this.rdoPoint.TabStop = true;
			this.rdoPoint.Text = "視準";
			this.rdoPoint.UseVisualStyleBackColor = true;
			// 
			// rdoBack
			// 
			this.rdoBack.AutoSize = true;
			this.rdoBack.Location = new System.Drawing.Point(125, 6);
			this.rdoBack.Name = "rdoBack";
			this.rdoBack.Size = new System.Drawing.Size(48, 16);
			this.rdoBack.TabIndex = 1;
			this.rdoBack.TabStop = true;
			this.rdoBack.Text = "バック";
			this.rdoBack.UseVisualStyleBackColor = true;
			// 
			// rdoKikai
			// 
			this.rdoKikai.AutoSize = true;
			this.rdoKikai.Location = new System.Drawing.Point(11, 6);
			this.rdoKikai.Name = "rdoKikai";
			this.rdoKikai.Size = new System.Drawing.Size(47, 16);
			this.rdoKikai.TabIndex = 0;
			this.rdoKikai.TabStop = true;
			this.rdoKikai.Text = "器械";
			this.rdoKikai.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 154);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(3);
			this.panel2.Size = new System.Drawing.Size(437, 141);
			this.panel2.TabIndex = 1;
			// 
			// ucGyak
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "ucGyak";
			this.Size = new System.Drawing.Size(437, 295);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDSyuk)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// StartUp must follow InitializeComponent because it styles and parents controls created
		/// there.
		/// </summary>
		public ucGyak() {
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			// InitializeComponent() 呼び出しの後で初期化を追加します。
			StartUp();
		}
		/// <summary>
		/// Setting the mode checks the matching radio button, whose CheckedChanged handler
		/// recolours the captions. Values outside 0 to 2 are stored but check no button, and the
		/// coordinate setters then treat them as sighting mode.
		/// </summary>
		public int InputType {
			get {
				return iInpType;
			}
			set {
				iInpType = value ;
				switch ( iInpType ) {
					case 0 :
						rdoKikai.Checked = true ;
						break ;
					case 1 :
						rdoBack.Checked = true ;
						break ;
					case 2 :
						rdoPoint.Checked = true ;
						break ;
				}
			}
		}
		/// <summary>
		/// Only stores X for the current mode. Set it before ZahyoY, which does the calculation.
		/// </summary>
		public double ZahyoX {
			set {
				switch ( iInpType ) {
					case 0 :
						UcTxIX.ZahyoValue = value ;
						break ;
					case 1 :
						UcTxBX.ZahyoValue = value ;
						break ;
					default :
						dPointX = value ;
						break ;
				}
			}
		}
		/// <summary>
		/// Setting Y is the trigger. Set X first, and in sighting mode also ZahyoName, because
		/// GyakuPointSet reads dPointX and sPointName as they stand.
		/// </summary>
		public double ZahyoY {
			set {
				switch ( iInpType ) {
					case 0 :
						UcTxIY.ZahyoValue = value ;
						break ;
					case 1 :
						UcTxBY.ZahyoValue = value ;
						break ;
					default :
						dPointY = value ;
						break ;
				}
				// Nothing is computed until both the instrument and the backsight X boxes hold
				// text.
				if ( UcTxIX.KakudoString != "" && UcTxBX.KakudoString != "" ) {
					if ( iInpType < 2 ) {
						double dX , dY , dBX , dBY ;
						double dWari ;
						double dSa ;
						double dKakCalc ;
						dX = UcTxIX.ZahyoValue ;
						dY = UcTxIY.ZahyoValue ;
						dBX = UcTxBX.ZahyoValue ;
						dBY = UcTxBY.ZahyoValue ;
						dWari = dBX - dX ;
						dSa = dBY - dY ;
						// Direction angle in degrees, measured from +X toward +Y. ΔX=0, ΔY=1 gives
						// 90 - 0 = 90; ΔX=0, ΔY=-1 gives 90 - 180 = -90, which wraps to 270.
						dKakCalc = 90.0F - Math.Atan2( dWari , dSa ) * 180.0F / Math.PI ;
						if ( dKakCalc < 0.0F ) dKakCalc += 360.0F ;
						// Atan2(0,0) returns 0, which would give 90, so coincident points are
						// forced to 0.
						if ( dWari == 0 && dSa == 0 ) dKakCalc = 0.0F ;
						UcTxBH.KakudoValue = dKakCalc ;
						// A new backsight starts a new grid group: the next sighting writes fresh
						// instrument and backsight rows.
						bFirst = true ;
						bCalcO = false ;
					}
					else {
						GyakuPointSet();
						bCalcO = true ;
					}
				}
			}
		}

		/// <summary>
		/// In sighting mode the name is only held; the next ZahyoY writes it to the grid.
		/// </summary>
		public string ZahyoName {
			set {
				switch ( iInpType ) {
					case 0 :
						UcTxIN.KakudoString = value ;
						break ;
					case 1 :
						UcTxBN.KakudoString = value ;
						break ;
					default :
						sPointName = value ;
						break;
				}
			}
		}
		public string InsatsuUseDocumentName {
			get {
				return sDocumentName ;
			}
		}

		public bool KeisanShimashitayo {
			get {
				return bCalcO ;
			}
		}
		public XmlDocument InsatsuUseXmlDocument {
			get {
				return pxPrn ;
			}
		}
		private void StartUp() {
			panel1.BackColor = Color.Goldenrod ;
			panel3.BackColor = Color.Turquoise;
			this.BackColor = Color.MediumOrchid ;

			Color svColor	= Color.BurlyWood ;
			Color cpColor	= Color.BlanchedAlmond ;
			// Arguments are top, left, width, height, caption width, colours, caption, alignment,
			// Ketasu, HyojiType and read-only. Names use HyojiType 2, coordinates 0 and the
			// direction angle box 1.
			UCPaneSet( ref UcTxIN , ref panel3 , 26 , 10 , 100 , 22 , 30 , svColor , cpColor , "点名" , HorizontalAlignment.Center , 3 , 2 , true ) ;
			UCPaneSet( ref UcTxIX , ref panel3 , 50 , 10 , 100 , 22 , 20 , svColor , cpColor , "X"    , HorizontalAlignment.Right  , 3 , 0 , true ) ;
			UCPaneSet( ref UcTxIY , ref panel3 , 74 , 10 , 100 , 22 , 20 , svColor , cpColor , "Y"    , HorizontalAlignment.Right  , 3 , 0 , true ) ;

			svColor	= Color.Honeydew ;
			cpColor	= Color.Plum ;
			UCPaneSet( ref UcTxBN , ref panel3 ,  26 , 120 , 100 , 22 , 30 , svColor , cpColor , "点名"   , HorizontalAlignment.Center , 3 , 2 , true ) ;
			UCPaneSet( ref UcTxBX , ref panel3 ,  50 , 120 , 100 , 22 , 20 , svColor , cpColor , "X"      , HorizontalAlignment.Right  , 3 , 0 , true ) ;
			UCPaneSet( ref UcTxBY , ref panel3 ,  74 , 120 , 100 , 22 , 20 , svColor , cpColor , "Y"      , HorizontalAlignment.Right  , 3 , 0 , true ) ;
			UCPaneSet( ref UcTxBH , ref panel3 ,  98 ,  90 , 130 , 22 , 50 , svColor , cpColor , "方向角" , HorizontalAlignment.Center , 3 , 1 , true ) ;

			// Set before the CheckedChanged handlers are attached, so no event fires;
			// UcTxForeColorSet is called directly further down instead.
			rdoKikai.Checked = true ;

			uccPanel.Parent = panel2 ;
			uccPanel.Dock	= DockStyle.Fill ;
			uccPanel.UcBackColor	= Color.SandyBrown ;
			uccPanel.PnlBackColor	= Color.SlateBlue ;
			uccPanel.Enabled = false ;

			rdoKikai.CheckedChanged += new EventHandler( RdoTxOnCheck ) ;
			rdoBack.CheckedChanged	+= new EventHandler( RdoTxOnCheck ) ;
			rdoPoint.CheckedChanged += new EventHandler( RdoTxOnCheck ) ;

			UcTxForeColorSet() ;

			dGridView.BackgroundColor		= Color.LightSkyBlue ;
			dGridView.DefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleRight ;
			dGridView.DefaultCellStyle.BackColor	= Color.BlanchedAlmond ;
			dGridView.RowHeadersDefaultCellStyle.Alignment	= DataGridViewContentAlignment.MiddleCenter ;
			dGridView.RowHeadersDefaultCellStyle.BackColor	= Color.Firebrick ;
			dGridView.GridColor		= Color.Navy ;
			// With no new-row placeholder, Rows.Count equals the data rows, which the Count - 1
			// indexing and every row loop assume.
			dGridView.AllowUserToAddRows = false ;
			dGridView.RowHeadersWidth		= 30 ;

			// Other code reads these columns by index: 0 Fore, 1 point, 2 Hoko, 3 Kyok, 4 Length,
			// 5 XZa, 6 YZa.
			DataGridViewTextBoxColumn DataColumn = new DataGridViewTextBoxColumn();
			DataColumn.HeaderText		= "機械点";
			DataColumn.Width			= 70 ;
			DataColumn.Name				= "Fore" ;
			DataColumn.ReadOnly			= true ;
			DataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;
			dGridView.Columns.Add(DataColumn);

			DataColumn = new DataGridViewTextBoxColumn();
			DataColumn.HeaderText		= "視準点";
			DataColumn.Width			= 70 ;
			// point is the only column left editable, so edited names reach the graph labels,
			// reports and exports.
			DataColumn.Name				= "point" ;
			DataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;
			dGridView.Columns.Add(DataColumn);

			DataColumn = new DataGridViewTextBoxColumn();
			DataColumn.HeaderText		= "方向角";
			DataColumn.Width			= 70 ;
			DataColumn.Name				= "Hoko" ;
			DataColumn.ReadOnly			= true ;
			DataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;
			dGridView.Columns.Add(DataColumn);

			DataColumn = new DataGridViewTextBoxColumn();
			DataColumn.HeaderText		= "夾角";
			DataColumn.Width			= 70 ;
			DataColumn.Name				= "Kyok" ;
			DataColumn.ReadOnly			= true ;
			DataColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter ;
			dGridView.Columns.Add(DataColumn);

			DataColumn = new DataGridViewTextBoxColumn();
			DataColumn.HeaderText		= "距離";
			DataColumn.Width			= 60 ;
			DataColumn.Name				= "Length";
			DataColumn.ReadOnly			= true ;
			dGridView.Columns.Add(DataColumn);

			DataColumn = new DataGridViewTextBoxColumn();
			DataColumn.HeaderText		= "X座標";
			DataColumn.Width			= 70 ;
			DataColumn.Name				= "XZa" ;
			DataColumn.ReadOnly			= true ;
			dGridView.Columns.Add(DataColumn);

			DataColumn = new DataGridViewTextBoxColumn();
			DataColumn.HeaderText		= "Y座標";
			DataColumn.Width			= 70 ;
			DataColumn.Name				= "YZa" ;
			DataColumn.ReadOnly			= true ;
			dGridView.Columns.Add(DataColumn);

			btnClear.Click += new EventHandler( BtnClearOnClick ) ;
		}
		/// <summary>
		/// Parents one coordinate box to pNel and copies position, size, colours, caption and
		/// display settings onto it.
		/// </summary>
		private void UCPaneSet( ref uccTextZahyo ucTZ , ref Panel pNel , int iTop , int iLeft , int iWidth , int iHeight , int iCWidth , Color cBack , Color cCBack , string sCaps , HorizontalAlignment hAlign , int iKet , int iType , bool bRead )
		{
			ucTZ.Parent			= pNel ;
			ucTZ.Top			= iTop ;
			ucTZ.Left			= iLeft ;
			ucTZ.Height			= iHeight ;
			ucTZ.Width			= iWidth ;
			ucTZ.CaptionWidth	= iCWidth ;
			ucTZ.BackColor		= cBack ;
			ucTZ.CaptionBackColor	= cCBack ;
			ucTZ.ZahyoCaption	= sCaps ;
			ucTZ.HyojiAlign		= hAlign ;
			ucTZ.Ketasu			= iKet ;
			ucTZ.HyojiType		= iType ;
			ucTZ.TextReadOnly	= bRead ;
		}
		/// <summary>
		/// Resets every caption to black, then marks the active group blue. Sighting mode has no
		/// boxes to mark and instead refreshes ppDoc, which needs the control to already sit on its
		/// frmCalcData form.
		/// </summary>
		private void UcTxForeColorSet()
		{
			Color cColor	= Color.Black ;
			UcTxIX.CaptionForeColor		= cColor ;
			UcTxIY.CaptionForeColor		= cColor ;
			UcTxIN.CaptionForeColor		= cColor ;
			UcTxBX.CaptionForeColor		= cColor ;
			UcTxBY.CaptionForeColor		= cColor ;
			UcTxBN.CaptionForeColor		= cColor ;
			UcTxBH.CaptionForeColor		= cColor ;
			cColor	= Color.Blue ;
			switch( iInpType ) {
				case 0 :
					UcTxIX.CaptionForeColor		= cColor ;
					UcTxIY.CaptionForeColor		= cColor ;
					UcTxIN.CaptionForeColor		= cColor ;
					break ;
				case 1 :
					UcTxBX.CaptionForeColor		= cColor ;
					UcTxBY.CaptionForeColor		= cColor ;
					UcTxBN.CaptionForeColor		= cColor ;
					UcTxBH.CaptionForeColor		= cColor ;
					break ;
				case 2 :
					pXmlDocGet() ;
					break ;
			}
		}
		/// <summary>
		/// Appends rows for the pending sighting point, then rebuilds the graph. When bFirst is set
		/// it first writes the instrument row and the backsight row, so each group starts with
		/// them.
		/// </summary>
		private void GyakuPointSet()
		{
			double dX , dY , dBX , dBY , dBH , dWari1 , dWari2 , dDist ;
			double dRadian ;
			string sMojis		= "" ;
			int    iRowIndex	= 0 ;
			double dKakCalc ;

			dX = UcTxIX.ZahyoValue ;
			dY = UcTxIY.ZahyoValue ;
			dBX = UcTxBX.ZahyoValue ;
			dBY = UcTxBY.ZahyoValue ;
			dBH = UcTxBH.KakudoValue ;
			dWari1 = dBX - dX ;
			dWari2 = dBY - dY ;
			dRadian = dBH ;
			dRadian *= Math.PI ;
			dRadian /= 180.0F ;
			dDist = Math.Sqrt( dWari1 * dWari1 + dWari2 * dWari2 ) ;
			// Distances are truncated, not rounded, to millimetres: 12.3459 becomes 12.345.
			dDist = Math.Floor( dDist * 1000.0F) / 1000.0F ;
			if ( bFirst ) {
				dGridView.Rows.Add() ;
				iRowIndex	= dGridView.Rows.Count - 1 ;
				dGridView["Fore" , iRowIndex ].Value		= UcTxIN.KakudoString ;
				dGridView["Length", iRowIndex ].Value		= "-" ;
				dGridView["XZa"	, iRowIndex ].Value			= UcTxIX.KakudoString ;
				dGridView["YZa"	, iRowIndex ].Value			= UcTxIY.KakudoString ;
				dGridView.Rows.Add() ;
				iRowIndex	= dGridView.Rows.Count - 1 ;
				dGridView["point" ,iRowIndex ].Value		= UcTxBN.KakudoString ;
				//ここが0-00-00の点です
				sMojis	= UcTxBH.KakudoString ;
				// Reformats the angle box text, treating its last five characters as a separator
				// plus two minute and two second digits: "45.3020" becomes "45-30-20". Text
				// shorter than five characters makes Substring throw.
				sMojis	= sMojis.Substring( 0 , sMojis.Length - 5 ) + "-" + sMojis.Substring( sMojis.Length - 4 , 2 ) + "-" + sMojis.Substring( sMojis.Length - 2 , 2 ) ;
				dGridView["Hoko" , iRowIndex ].Value		= sMojis ;
				dGridView["Kyok" , iRowIndex ].Value		= "0-00-00";
				dGridView["Length", iRowIndex ].Value		= dDist.ToString( "0.000" ) ;
				dGridView["XZa"	, iRowIndex ].Value			= UcTxBX.KakudoString ;
				dGridView["YZa"	, iRowIndex ].Value			= UcTxBY.KakudoString ;
				bFirst	= false ;
			}
			dGridView.Rows.Add() ;
			iRowIndex	= dGridView.Rows.Count - 1 ;
			dGridView["point" ,iRowIndex ].Value		= sPointName ;
			dWari1 = dPointX - dX ;
			dWari2 = dPointY - dY ;
			// Same direction-angle formula as in ZahyoY, here from the instrument to the sighting
			// point.
			dKakCalc = 90.0F - Math.Atan2( dWari1 , dWari2 ) * 180.0F / Math.PI ;
			if ( dKakCalc < 0.0F ) dKakCalc += 360.0F ;
			dGridView["Hoko" , iRowIndex ].Value		= pKakudoString( dKakCalc ) ;
			// Included angle is sighting direction minus backsight direction, wrapped into 0 to
			// 360: 30 - 350 = -320 becomes 40.
			dKakCalc -= dBH ;
			if ( dKakCalc < 0.0F ) dKakCalc += 360.0F ;
			dGridView["Kyok" , iRowIndex ].Value		= pKakudoString( dKakCalc ) ;
			dDist = Math.Sqrt( dWari1 * dWari1 + dWari2 * dWari2 ) ;
			dDist = Math.Floor( dDist * 1000.0F) / 1000.0F ;
			dGridView["Length", iRowIndex ].Value		= dDist.ToString( "0.000" ) ;
			dGridView["XZa"	, iRowIndex ].Value			= dPointX.ToString("0.000") ;
			dGridView["YZa"	, iRowIndex ].Value			= dPointY.ToString("0.000") ;
			// Re-fetches the parent's graph document before appending to it, then hands it to the
			// panel and repaints.
			pXmlDocGet() ;
			pGridDataGet() ;
			uccPanel.Enabled	= true ;
			uccPanel.GraphXml	= ppDoc ;
			uccPanel.Refresh() ;
		}
		/// <summary>
		/// Replaces ppDoc with the parent form's ZXDocument. The cast throws unless ParentForm is a
		/// frmCalcData.
		/// </summary>
		private void pXmlDocGet()
		{
			frmCalcData fP = (frmCalcData)this.ParentForm;
			ppDoc 	= fP.ZXDocument ;
			fP		= null ;
		}
		/// <summary>
		/// Walks every row and appends to the document's top-level msgazo element. For each
		/// non-instrument row it adds a line from the group's instrument point to that row's point,
		/// plus a green point marker. The first line after an instrument row (the backsight) is red
		/// and the rest are yellow.
		/// </summary>
		private void pGridDataGet()
		{
			string		sColor;
			XmlElement	xEle;
			double		dSx	= 0.0F ;
			double		dSy = 0.0F ;
			double		dGx	= 0.0F ;
			double		dGy = 0.0F ;
			bool		bFlag ;

			sColor	= "Yellow" ;
			for ( int i = 0 ; i < dGridView.Rows.Count ; i++ ) {
				// An instrument row is recognised by its "-" distance; it sets the line start and
				// draws nothing.
				if ( dGridView["Length", i ].Value.ToString() == "-" ) {
					sColor	= "Red" ;
					dSx	= Convert.ToDouble( dGridView["XZa" , i ].Value ) ;
					dSy = Convert.ToDouble( dGridView["YZa" , i ].Value ) ;
					bFlag = true ;
				}
				else {
					dGx	= Convert.ToDouble( dGridView["XZa" , i ].Value ) ;
					dGy = Convert.ToDouble( dGridView["YZa" , i ].Value ) ;
					bFlag = false ;
				}
				if ( bFlag == false ) {
					xEle	= ppDoc.CreateElement( "line" ) ;
					xEle.InnerText = dSx.ToString() + "," + dSy.ToString() + ";" + dGx.ToString() + "," + dGy.ToString() ;
					xEle.SetAttribute( "color" , sColor ) ;
					xEle.SetAttribute( "width" , "1" ) ;
					ppDoc["msgazo"].AppendChild( xEle ) ;
					xEle	= ppDoc.CreateElement( "point" ) ;
					xEle.InnerText	= dGx.ToString() + "," + dGy.ToString() ;
					xEle.SetAttribute( "color" , "Green" ) ;
					ppDoc["msgazo"].AppendChild( xEle ) ;
					sColor	= "Yellow" ;
				}
			}
		}
		/// <summary>
		/// Converts decimal degrees to D-MM-SS with rounded seconds. For 123.5125: degrees 123,
		/// then 0.5125 × 60 = 30.75 gives 30 minutes, and the rest × 3600 gives 45 seconds, so
		/// "123-30-45".
		/// </summary>
		private string pKakudoString( double dk )
		{
			string sKak		= dk.ToString( "000.00000" ) ;

			int iDo		= Convert.ToInt32( sKak.Substring( 0 , 3 ) ) ;
			double dFun	= ( dk - iDo ) * 60.0F ;
			string sFun	= dFun.ToString( "00.00000" ) ;
			int iFun	= Convert.ToInt32( sFun.Substring( 0 , 2 ) ) ;
			double dByo	= ( dk - iDo - Convert.ToDouble( iFun ) / 60.0F ) * 3600.0F ;
			int iByo	= Convert.ToInt32( dByo ) ;
			// Rounding up to 60 carries. For 10.9999: 59 minutes and 59.64 seconds, which rounds
			// to 60, so the result becomes 11-00-00.
			if ( iByo == 60 ) { iByo = 0 ; iFun++ ; }
			if ( iFun == 60 ) { iFun = 0 ; iDo++ ; }
			return string.Format( "{0}-{1:00}-{2:00}" , iDo , iFun , iByo ) ;
		}
		/// <summary>
		/// Builds report XML from the grid with clsXmlDocMake, converts it through PrinDocMake and
		/// returns the print document. With an empty grid it returns a blank PrintDocument and
		/// leaves pxPrn and sDocumentName as they were.
		/// </summary>
		public PrintDocument ResultPrintDocumentGet() {
			PrintDocument	pDoc		= new PrintDocument() ;
			clsXmlDocMake	xDoc		= new clsXmlDocMake() ;
			PrinDocMake		prnDoc		= new PrinDocMake() ;
			string			sDocName	= "" ;
			string			stemp2		= "" ;
			string			stemp3		= "" ;
			string			stemp4		= "" ;
			string			sPage		= "" ;
			int				iPage		= 0 ;
			int				iRowIndex	= 0 ;
			int				iLinePos	= 0 ;
			bool			bFlag		= false ;
			stemp3		= "逆トラバース計算書" ;
			// stemp4 becomes the header date/time text, controlled by flags 3 and 4.
			if ( bSetKan[3] ) stemp4 = System.DateTime.Now.ToLongDateString() ;
			if ( bSetKan[4] ) stemp4 += "  " + System.DateTime.Now.ToLongTimeString() ;
			if ( dGridView.Rows.Count > 0 ) {
				xDoc.MakeDeclaration() ;
				xDoc.MakeRootElement( "chohyo" ) ;
				xDoc.MakeVersion( "2.0" ) ;
				xDoc.MakeSettings( "A4" , "true" , "false" , "default" , "1" , "false" ) ;
				iPage		= 0 ;
				iRowIndex	= 0 ;
				// Per-traverse layout. Each group, from an instrument row up to the next one, gets
				// its own pages with a graph; small groups may share a page.
				if ( bSetKan[5] ) {
					//逆トラも一筆1ページやて
					int iNums	= 0 ;
					int iLoop1	= 0 ;
					int iLoop2	= 0 ;
					int iLoop3	= 0 ;
					int iLoop4	= 0 ;
					int iLoop5	= 0 ;
					int iLoop6	= 0 ;
					int iLoop7	= 0 ;
					int iLoop8	= 0 ;
					int iLoop9	= 0 ;
					int iLoop10	= 0 ;
					bool bLaps1		= false ;
					bool bLaps2		= false ;
					// Counts groups by the non-null Fore cell of their instrument rows.
					for ( iLoop1 = 0 ; iLoop1 < dGridView.Rows.Count ; iLoop1++ ) if ( dGridView[0,iLoop1].Value != null ) iNums++ ;
					int[] iSuus	= new int[ iNums ] ;
					for ( iLoop1 = 0 ; iLoop1 < iNums ; iLoop1++ ) iSuus[ iLoop1 ] = 0 ;
					iNums	= 0 ;
					// iSuus holds each group's row count, taking row 0 as the start of a group.
					// Rows I,B,P,P,I,B,P give iSuus = [4,3], and iNums ends at 1, the last group
					// index.
					for ( iLoop1 = 1 ; iLoop1 < dGridView.Rows.Count ; iLoop1++ ) if ( dGridView[0,iLoop1].Value != null ) {
						iSuus[iNums]	= iLoop1 - iRowIndex ;
						iNums++ ;
						iRowIndex		= iLoop1 ;
					}
					iSuus[iNums]	= dGridView.Rows.Count - iRowIndex ;
					#region "1枚に輪郭複数"
					iLoop3		= 0 ;
					iLoop4		= 0 ;
					iLoop5		= 0 ;
					iLoop6		= 0 ;
					iLoop7		= 0 ;
					iLoop8		= 0 ;
					bLaps1		= false ;
					bLaps2		= false ;
					iRowIndex	= 0 ;
					iLinePos	= 0 ;
					for ( int iLoop = 0 ; iLoop <= iNums ; iLoop++ ) {
						if ( iLoop > 0 ) xDoc.NewPageMake() ;
						iLoop1	= iSuus[iLoop] ;
						// iLoop7 to iLoop8 is this group's row range, and iLoop9 is the first row
						// of the next group; the graph calls use them.
						iLoop7	= iLoop6 ;
						iLoop8	= iLoop7 + iLoop1 - 1 ;
						iLoop9	= iLoop8 + 1 ;
						// Groups over 25 rows first print full pages of 25 rows under a 26-line
						// header, then the remainder is handled below.
						while ( iLoop1 > 25 ) {
							iLoop2	= iLoop6;
							iLoop3	= iLoop2 + 25 ;
							iLinePos	= 0 ;
							#region " ２５行以上の書き取り"
							for ( iLoop4 = iLoop2 ; iLoop4 < iLoop3 ; iLoop4++ ) {
								if ( iLinePos == 0 ) {
									iPage++ ;
									sPage	= "Page :  " + iPage.ToString() ;
									PrnPageHead( xDoc , 26, stemp3 , sPage , stemp4 ) ;
								}
								if ( dGridView[0 , iLoop4].Value != null ) {
									// Row text sits 6 units per line below the header's bottom
									// line at 39.
									iLoop5 = iLinePos * 6 + 39 ;
									xDoc.AddItems( "textformat" , "near,," ) ;
									stemp2	= dGridView[0 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "13," + iLoop5.ToString() + ";30,7" , "" ) ;
									xDoc.AddItems( "textformat" , "far,," ) ;
									stemp2	= dGridView[5 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "45," + iLoop5.ToString() + ";25,7" , "" ) ;
									stemp2	= dGridView[6 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "75," + iLoop5.ToString() + ";25,7" , "" ) ;
									bFlag	= true ;
								}
								else {
									// bFlag means the previous row was an instrument row. The
									// backsight row then steps back one line so both share a
									// printed line, and it prints no included angle.
									if ( bFlag ) iLinePos-- ;
									iLoop5 = iLinePos * 6 + 39 ;
									xDoc.AddItems( "textformat" , "near,," ) ;
									stemp2	= dGridView[1 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "107," + iLoop5.ToString() + ";30,7" , "" ) ;
									xDoc.AddItems( "textformat" , "far,," ) ;
									stemp2	= dGridView[5 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "137," + iLoop5.ToString() + ";25,7" , "" ) ;
									stemp2	= dGridView[6 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "167," + iLoop5.ToString() + ";25,7" , "" ) ;
									xDoc.AddItems( "textformat" , "far,," ) ;
									stemp2	= dGridView[2 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "197," + iLoop5.ToString() + ";26,7" , "" ) ;
									if ( bFlag ) bFlag	= false ;
									else {
										stemp2	= dGridView[3 , iLoop4].Value.ToString() ;
										xDoc.AddItems( "text" , stemp2 , "227," + iLoop5.ToString() + ";26,7" , "" ) ;
									}
									stemp2	= dGridView[4 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "257," + iLoop5.ToString() + ";24,7" , "" ) ;
								}
								iLinePos++ ;
							}
							#endregion
							iLoop1	-= 25 ;
							iLoop6	+= 25 ;
							xDoc.NewPageMake() ;
						}
						iLinePos	= 0 ;
						iLoop2		= iLoop6 ;
						bLaps1		= false ;
						bLaps2		= false ;
						// A remainder of 12 or more rows fills a 26-line table page and pushes the
						// graph onto a page of its own (bLaps2).
						if ( iLoop1 >= 12 ) {
							iPage++ ;
							sPage	= "Page :  " + iPage.ToString() ;
							PrnPageHead( xDoc , 26 , stemp3 , sPage , stemp4 ) ;
							bLaps2	= true ;
						}
						else {
							// A short remainder may take the next group onto the same page when
							// their combined rows stay at 11 or fewer. Then iLoop10 marks that
							// group's last row, both graphs are drawn, and the loop skips that
							// group.
							if ( iLoop < iNums ) {
								iLoop1	+= iSuus[iLoop+1] ;
								if ( iLoop1 > 11 ) {
									iLoop1	-= iSuus[iLoop+1] ;
								}
								else {
									bLaps1	= true ;
									iLoop10	= iLoop9 + iSuus[iLoop+1] - 1 ;
									iLoop++ ;
								}
								iLinePos++ ;
							}
							iPage++ ;
							sPage	= "Page :  " + iPage.ToString() ;
							PrnPageHead( xDoc , 12 , stemp3 , sPage , stemp4 ) ;
						}
						// iLoop3 equals iLoop6 at this point, so adding the remaining count gives
						// the exclusive end row.
						iLoop3		+= iLoop1 ;
						iLoop6		= iLoop3 ;
						for ( iLoop4 = iLoop2 ; iLoop4 < iLoop3 ; iLoop4++ ) {
							if ( dGridView[0 , iLoop4].Value != null ) {
								iLoop5 = iLinePos * 6 + 39 ;
								xDoc.AddItems( "textformat" , "near,," ) ;
								stemp2	= dGridView[0 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "13," + iLoop5.ToString() + ";30,7" , "" ) ;
								xDoc.AddItems( "textformat" , "far,," ) ;
								stemp2	= dGridView[5 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "45," + iLoop5.ToString() + ";25,7" , "" ) ;
								stemp2	= dGridView[6 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "75," + iLoop5.ToString() + ";25,7" , "" ) ;
								bFlag	= true ;
							}
							else {
								if ( bFlag ) iLinePos-- ;
								iLoop5 = iLinePos * 6 + 39 ;
								xDoc.AddItems( "textformat" , "near,," ) ;
								stemp2	= dGridView[1 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "107," + iLoop5.ToString() + ";30,7" , "" ) ;
								xDoc.AddItems( "textformat" , "far,," ) ;
								stemp2	= dGridView[5 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "137," + iLoop5.ToString() + ";25,7" , "" ) ;
								stemp2	= dGridView[6 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "167," + iLoop5.ToString() + ";25,7" , "" ) ;
								xDoc.AddItems( "textformat" , "far,," ) ;
								stemp2	= dGridView[2 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "197," + iLoop5.ToString() + ";26,7" , "" ) ;
								if ( bFlag ) bFlag	= false ;
								else {
									stemp2	= dGridView[3 , iLoop4].Value.ToString() ;
									xDoc.AddItems( "text" , stemp2 , "227," + iLoop5.ToString() + ";26,7" , "" ) ;
								}
								stemp2	= dGridView[4 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "257," + iLoop5.ToString() + ";24,7" , "" ) ;
							}
							iLinePos++ ;
						}
						// The separate graph page gets a header with no table rows.
						if ( bLaps2 ) {
							xDoc.NewPageMake() ;
							iPage++ ;
							sPage	= "Page :  " + iPage.ToString() ;
							PrnPageHead( xDoc , 0 , stemp3 , sPage , stemp4 ) ;
						}
						PrnGraphMake( xDoc , iLoop7 , iLoop8 , false , bLaps2 ) ;
						// The merged group's graph goes beside the first one, using bDouble.
						if ( bLaps1 ) PrnGraphMake( xDoc , iLoop9 , iLoop10 , true , bLaps2 ) ;
					}
					#endregion
				}
				else {
					// Plain layout: rows run continuously at 26 printed lines per page, and a new
					// page starts only if rows remain.
					for ( int iLoop4 = 0 ; iLoop4 < dGridView.Rows.Count ; iLoop4++ ) {
						if ( iLinePos == 0 ) {
							iPage++ ;
							sPage	= "Page :  " + iPage.ToString() ;
							PrnPageHead( xDoc , 26 , stemp3  , sPage , stemp4 ) ;
						}
						if ( dGridView[0 , iLoop4].Value != null ) {
							int iLoop5 = iLinePos * 6 + 39 ;
							xDoc.AddItems( "textformat" , "near,," ) ;
							stemp2	= dGridView[0 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "13," + iLoop5.ToString() + ";30,7" , "" ) ;
							xDoc.AddItems( "textformat" , "far,," ) ;
							stemp2	= dGridView[5 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "45," + iLoop5.ToString() + ";25,7" , "" ) ;
							stemp2	= dGridView[6 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "75," + iLoop5.ToString() + ";25,7" , "" ) ;
							bFlag	= true ;
						}
						else {
							if ( bFlag ) iLinePos-- ;
							int iLoop5 = iLinePos * 6 + 39 ;
							xDoc.AddItems( "textformat" , "near,," ) ;
							stemp2	= dGridView[1 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "107," + iLoop5.ToString() + ";30,7" , "" ) ;
							xDoc.AddItems( "textformat" , "far,," ) ;
							stemp2	= dGridView[5 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "137," + iLoop5.ToString() + ";25,7" , "" ) ;
							stemp2	= dGridView[6 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "167," + iLoop5.ToString() + ";25,7" , "" ) ;
							xDoc.AddItems( "textformat" , "far,," ) ;
							stemp2	= dGridView[2 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "197," + iLoop5.ToString() + ";26,7" , "" ) ;
							if ( bFlag ) bFlag	= false ;
							else {
								stemp2	= dGridView[3 , iLoop4].Value.ToString() ;
								xDoc.AddItems( "text" , stemp2 , "227," + iLoop5.ToString() + ";26,7" , "" ) ;
							}
							stemp2	= dGridView[4 , iLoop4].Value.ToString() ;
							xDoc.AddItems( "text" , stemp2 , "257," + iLoop5.ToString() + ";24,7" , "" ) ;
						}
						iLinePos++ ;
						if ( iLinePos == 26 ) {
							if ( iLoop4 < dGridView.Rows.Count - 1 ) xDoc.NewPageMake() ;
							iLinePos	= 0 ;
						}
					}
				}
				xDoc.MakeItems( true ) ;
				// Document name is the current year, month, day, hour, minute and second as
				// digits.
				sDocName	+= System.DateTime.Now.Year.ToString() +
						   System.DateTime.Now.Month.ToString("00") +
						   System.DateTime.Now.Day.ToString("00") +
						   System.DateTime.Now.Hour.ToString("00") +
						   System.DateTime.Now.Minute.ToString("00") +
						   System.DateTime.Now.Second.ToString("00") ;
				xDoc.MakeRootElement() ;
				prnDoc.XDocument	= xDoc.XDocument ;
				prnDoc.DocumentName	= sDocName ;
				prnDoc.ReturnPrintDocument() ;
				pDoc				= prnDoc.PDocument ;
				// Kept for InsatsuUseXmlDocument and InsatsuUseDocumentName.
				pxPrn				= xDoc.XDocument ;
				sDocumentName		= sDocName ;
				xDoc	= null ;
				prnDoc	= null ;
			}
			return pDoc;
		}
		/// <summary>
		/// Draws the title, page number, date, column captions and ruling for a table of iGyoNum
		/// rows; callers pass 0, 12 or 26.
		/// </summary>
		private void PrnPageHead( clsXmlDocMake cXml , int iGyoNum , string sTitle , string sPage , string sHiduke ) {
			int iLinePos	= 0 ;
			cXml.MakeItems( false );
			cXml.AddItems( "lineset" , "black,,0.3" ) ;
			// Box height ends on the last row line. For 12 rows, 12*6+14 = 86, reaching 25+86 =
			// 111, which is the line of row index 11 (11*6+45). At 22 or more rows it is fixed at
			// 170, the value for 26 rows.
			if ( iGyoNum < 22 ) iLinePos = iGyoNum * 6 + 14 ;
			else				iLinePos = 170 ;
			cXml.AddItems( "box" , "1,12,25,272," + iLinePos.ToString() ) ;
			cXml.AddItems( "lineset" , "black,,0.2" ) ;
			cXml.AddItems( "line" , "12,39,284,39" ) ;
			cXml.AddItems( "lineset" , "black,,0.13" ) ;
			cXml.AddItems( "line" , "12,32,196,32" ) ;
			for ( int i = 0 ; i < iGyoNum ; i++ ) {
				iLinePos = i * 6 + 45 ;
				cXml.AddItems( "line" , "12," + iLinePos.ToString() + ",284," + iLinePos.ToString() ) ;
			}
			// With no rows the column lines stop at the header's bottom line, 39; otherwise they
			// reach the last row line left by the loop.
			if ( iGyoNum == 0 ) iLinePos	= 39 ;
			cXml.AddItems( "line" , "44,32,44," + iLinePos.ToString() ) ;
			cXml.AddItems( "line" , "74,32,74," + iLinePos.ToString() ) ;
			cXml.AddItems( "line" , "106,25,106," + iLinePos.ToString() ) ;
			cXml.AddItems( "line" , "136,32,136," + iLinePos.ToString() ) ;
			cXml.AddItems( "line" , "166,32,166," + iLinePos.ToString() ) ;
			cXml.AddItems( "line" , "196,25,196," + iLinePos.ToString() ) ;
			cXml.AddItems( "line" , "226,25,226," + iLinePos.ToString() ) ;
			cXml.AddItems( "line" , "256,25,256," + iLinePos.ToString() ) ;
			cXml.AddItems( "font" , "ＭＳ ゴシック, 15, 2," );
			cXml.AddItems( "textformat" , "center,center,false" );
			cXml.AddItems( "text" , sTitle , "80,15;130,9" , "" );
			cXml.AddItems( "font" , ", 10, 1,") ;
			cXml.AddItems( "textformat" , "far,," );
			if ( sPage != "" ) cXml.AddItems( "text" , sPage , "220,10;65,6" , "" ) ;
			if ( sHiduke != "" ) cXml.AddItems( "text" , sHiduke , "200,17;85,7" , "") ;
			cXml.AddItems( "textformat" , "center,," );
			cXml.AddItems( "text" , "器　械　点" ,"13,26;90,6" , "");
			cXml.AddItems( "text" , "視　準　点" ,"106,26;90,6" , "");
			cXml.AddItems( "text" , "測 点 名" ,"13,33;30,6" , "");
			cXml.AddItems( "text" , "Ｘ 座 標" ,"45,33;28,6" , "");
			cXml.AddItems( "text" , "Ｙ 座 標" ,"75,33;28,6" , "");
			cXml.AddItems( "text" , "測 点 名" ,"107,33;30,6" , "");
			cXml.AddItems( "text" , "Ｘ 座 標" ,"137,33;28,6" , "");
			cXml.AddItems( "text" , "Ｙ 座 標" ,"167,33;28,6" , "");
			cXml.AddItems( "text" , "方向角" , "197,26;28,13" , "");
			cXml.AddItems( "text" , "夾　角" , "227,26;28,13" , "");
			cXml.AddItems( "text" , "距 離" , "257,26;26,13" , "") ;
		}
		/// <summary>
		/// Draws one group: lines from its first row (the instrument point, labelled from Fore) to
		/// each later row (labelled from point). Survey X maps to the page's vertical axis, with
		/// the minus sign turning larger X upward, and Y to the horizontal axis, scaled by dWari
		/// around the group's centre.
		/// </summary>
		private void PrnGraphMake( clsXmlDocMake cXml , int iStart , int iEnd , bool bDouble , bool bGorgo ) {
			double dCentX	= 0.0F ;
			double dCentY	= 0.0F ;
			double dWari	= 0.0F ;
			double dX		= 0.0F ;
			double dY		= 0.0F ;
			double dMoveX	= 0.0F ;
			double dMoveY	= 0.0F ;
			string sPoints	= "" ;
			string sMojis	= "" ;
			//画面中心点・中心線の寸法比算出
			PrnGraphUseCenterCalc( ref dCentX , ref dCentY , ref dWari , iStart , iEnd ) ;
			//図形の表示場所（図の正面の中央位置）および点データの出力
			dMoveX	= 155.0F ;
			dMoveY	= 75.0F ;
			// bDouble moves the centre right to 210 for a second graph on the page; bGorgo moves
			// it up to 80 when the graph has a page of its own.
			if ( bDouble ) dMoveY	= 210 ;
			if ( bGorgo	 ) dMoveX	= 80 ;
			cXml.AddItems( "font" , ", 10, 1,") ;
			cXml.AddItems( "textformat" , "near,," );
			cXml.AddItems( "lineset" , "blue,,0.1" );
			dY	= Convert.ToDouble( dGridView["XZa" , iStart ].Value ) ;
			dX	= Convert.ToDouble( dGridView["YZa" , iStart ].Value ) ;
			dY	= - ( dY - dCentX ) / dWari + dMoveX ;
			dX	= ( dX - dCentY ) / dWari + dMoveY ;
			sPoints	= dX.ToString() + "," + dY.ToString() ;
			sMojis	= dGridView["Fore" , iStart ].Value.ToString() ;
			cXml.AddItems( "text" , sMojis , sPoints + ";26,5" , "" ) ;
			cXml.AddItems( "lineset" , "black,,0.15" );
			for ( int i = iStart + 1 ; i <= iEnd ; i++ ) {
				dY	= Convert.ToDouble( dGridView["XZa" , i ].Value ) ;
				dX	= Convert.ToDouble( dGridView["YZa" , i ].Value ) ;
				dY	= - ( dY - dCentX ) / dWari + dMoveX ;
				dX	= ( dX - dCentY ) / dWari + dMoveY ;
				// sPoints stays at the instrument point, so every line radiates from it.
				cXml.AddItems( "line" , sPoints + "," + dX.ToString() + "," + dY.ToString() );
				sMojis	= dGridView["point" , i ].Value.ToString() ;
				cXml.AddItems( "text" ,  sMojis , dX.ToString() + "," + dY.ToString() + ";26,5"  , "" );
			}
		}
		/// <summary>
		/// Centre is the midpoint of the rows' bounding box. dWari is the larger of X range/75 and
		/// Y range/120, so the drawing fits 75 high by 120 wide. Ranges of 150 and 120 give 2 and
		/// 1, so dWari is 2 and the drawing is 75 by 60.
		/// </summary>
		private void PrnGraphUseCenterCalc( ref double dCentX , ref double dCentY , ref double dWari , int iStart , int iEnd ) {
			double dTarX1	= 0.0F ;
			double dTarY1	= 0.0F ;
			double dTarX2	= 0.0F ;
			double dTarY2	= 0.0F ;
			double dTarX3	= 0.0F ;
			double dTarY3	= 0.0F ;
			dTarX1	= Convert.ToDouble( dGridView["XZa" , iStart ].Value ) ;
			dTarY1	= Convert.ToDouble( dGridView["YZa" , iStart ].Value ) ;
			dTarX3	= dTarX1 ;
			dTarY3	= dTarY1 ;
			for ( int i = iStart + 1 ; i <= iEnd ; i++ ) {
				dTarX2	= Convert.ToDouble( dGridView["XZa" , i ].Value ) ;
				dTarY2	= Convert.ToDouble( dGridView["YZa" , i ].Value ) ;
				dTarX1	= Math.Max( dTarX1 , dTarX2 ) ;
				dTarY1	= Math.Max( dTarY1 , dTarY2 ) ;
				dTarX3	= Math.Min( dTarX3 , dTarX2 ) ;
				dTarY3	= Math.Min( dTarY3 , dTarY2 ) ;
			}
			dCentX	= ( dTarX1 + dTarX3 ) / 2.0F ;
			dCentY	= ( dTarY1 + dTarY3 ) / 2.0F ;
			dTarX2	= ( dTarX1 - dTarX3 ) / 75.0F ;
			dTarY2	= ( dTarY1 - dTarY3 ) / 120.0F ;
			dWari	= Math.Max( dTarX2 , dTarY2 ) ;
			// Identical coordinates would give 0, so 1 is used to avoid dividing by zero.
			if ( dWari == 0.0F ) dWari = 1.0F ;
		}
		/// <summary>
		/// Keeps the caller's array itself, so later changes to it show here.
		/// ResultPrintDocumentGet reads indices 3 to 5, so the array needs at least six entries.
		/// </summary>
		public void KankyoSentai( bool[] bSet ) {
			bSetKan	= bSet ;
		}

		/// <summary>
		/// Converts between decimal degrees and packed D.MMSS values: iType 1 unpacks and 2 packs.
		/// </summary>
		private double KakudoValueChange( double dKak , int iType ) {
			double dReturns		= 0.0F ;
			double dTemp		= 0.0F ;
			double dSeconds	= 0.0F ;
			string sMojis		= dKak.ToString( "00000.0000" ) ;
			switch ( iType ) {
				case 1 :
					// Reads fixed positions of the "00000.0000" text: 123.4530 becomes
					// "00123.4530", giving 123 + 45/60 + 30/3600 = 123.758333.
					dReturns	= Convert.ToDouble( sMojis.Substring( 0 , 5 ) ) ;
					dReturns	+= Convert.ToDouble( sMojis.Substring( 6 , 2 ) ) / 60.0F ;
					dReturns	+= Convert.ToDouble( sMojis.Substring( 8 , 2 ) ) / 3600.0F ;
					break ;
				case 2 :
					dTemp	= dKak ;
					// Shifts the angle once toward 0 to 360, then packs it. For 123.758333 the
					// fraction is 2730 seconds: 30 left over and 2700 in whole minutes, giving 123
					// + 0.45 + 0.003 = 123.453.
					if ( dTemp > 360.0F ) dTemp -= 360.0F ;
					if ( dTemp < 0.0F ) dTemp += 360.0F ;
					dReturns	= Math.Floor( dTemp ) ;
					dSeconds	= Math.Round( ( dTemp - dReturns ) * 3600.0F , 0 ) ;
					// A fraction that rounds to 3600 seconds becomes the next whole degree.
					if ( dSeconds == 3600.0F ) {
						dReturns++ ;
					}
					else {
						double dRyou	= dSeconds % 60.0F ;
						double dSyous	= dSeconds - dRyou ;
						dReturns	+= dSyous / 6000.0F ;
						dReturns	+= dRyou / 10000.0F ;
					}
					break ;
				default :
					dReturns	= Math.Floor( dKak ) ;
					dSeconds	= Math.Round( ( dKak - dReturns ) * 3600.0F , 0 ) ;
					if ( dSeconds == 3600.0F ) {
						dReturns++ ;
					}
					else {
						dReturns += Math.Ceiling( dSeconds / 60.0F ) / 100.0F ;
						dReturns += dSeconds % 60.0F / 10000.0F ;
					}
					break ;
			}
			return dReturns ;
		}

		/// <summary>
		/// Builds csvuse XML with a header row and one nine-field row per backsight or sighting
		/// row; each instrument row is held and written at the front of its backsight row.
		/// </summary>
		public XmlDocument CsvUseDocumentMake() {
			string			sData			= "" ;
			string			sLastData		= "" ;
			bool			bLateFlag		= false ;
			pxDoc							= new XmlDocument();
			clsXmlDocMake	xDoc			= new clsXmlDocMake() ;
			xDoc.MakeDeclaration();
			xDoc.MakeRootElement( "csvuse" );
			xDoc.AddItem1( "row" , "器械点,Ｘ座標,Ｙ座標,視準点,Ｘ座標,Ｙ座標,方向角,夾角,距離" );
			for ( int i = 0 ; i < dGridView.Rows.Count ; i++ ) {
				if ( dGridView[0,i].Value != null ) {
					sData = dGridView[0,i].Value.ToString() + "," +
							dGridView[5,i].Value.ToString() + "," +
							dGridView[6,i].Value.ToString() + "," ;
					bLateFlag	= true ;
				}
				else {
					sLastData	= dGridView[1,i].Value.ToString() + "," +
								  dGridView[5,i].Value.ToString() + "," +
								  dGridView[6,i].Value.ToString() + "," +
								  dGridView[2,i].Value.ToString() + "," ;
					// A backsight row gets the instrument fields, the backsight name, X, Y and
					// direction, an empty included-angle field, and then the distance.
					if ( bLateFlag )
					{
						sData	+= sLastData + "," ;
						bLateFlag = false;
					}
					else
					{
						// Sighting rows leave the three instrument fields empty and fill in the
						// included angle.
						sData	= ",,," + sLastData + dGridView[3,i].Value.ToString() + "," ;
					}
					sData	+= dGridView[4,i].Value.ToString();
					xDoc.AddItem1( "row" , sData );
					sData		= "" ;
					sLastData	= "" ;
				}
			}
			xDoc.MakeRootElement();
			pxDoc		= xDoc.XDocument ;
			xDoc		= null ;
			return pxDoc ;
		}

		/// <summary>
		/// Writes sfcuse rows tagged by role. An instrument row gives LB; its backsight gives an LC
		/// row followed by an LD row repeating the instrument; each further sighting gives LF. Only
		/// names and coordinates are written.
		/// </summary>
		public XmlDocument SfcUseDocumentMake() {
			string			sData			= "" ;
			string			sLastData		= "" ;
			bool			bLateFlag		= false ;
			pxSfc							= new XmlDocument();
			clsXmlDocMake	xDoc			= new clsXmlDocMake() ;
			xDoc.MakeDeclaration();
			xDoc.MakeRootElement( "sfcuse" );
			for ( int i = 0 ; i < dGridView.Rows.Count ; i++ ) {
				if ( dGridView[0,i].Value != null ) {
					sData = dGridView[0,i].Value.ToString() + "," +
							dGridView[5,i].Value.ToString() + "," +
							dGridView[6,i].Value.ToString() ;
					sLastData = "LB," + sData ;
					xDoc.AddItem1( "row" , sLastData );
					bLateFlag	= true ;
				}
				else {
					sLastData	= dGridView[1,i].Value.ToString() + "," +
								  dGridView[5,i].Value.ToString() + "," +
								  dGridView[6,i].Value.ToString() ;
					if ( bLateFlag )
					{
						sLastData	= "LC," + sLastData;
						xDoc.AddItem1( "row" , sLastData );
						sLastData	= "LD," + sData ;
						xDoc.AddItem1( "row" , sLastData );
						bLateFlag = false;
					}
					else
					{
						sLastData = "LF," + sLastData;
						xDoc.AddItem1( "row" , sLastData );
					}
				}
			}
			xDoc.MakeRootElement();
			pxSfc		= xDoc.XDocument ;
			xDoc		= null ;
			return pxSfc ;
		}
		/// <summary>
		/// Shared by all three radio buttons. CheckedChanged fires for the button losing the check
		/// and the one gaining it, so this runs twice per switch and settles on whichever is
		/// checked.
		/// </summary>
		private void RdoTxOnCheck( object obj , EventArgs ea ) {
			if ( rdoKikai.Checked ) iInpType = 0 ;
			if ( rdoBack.Checked  ) iInpType = 1 ;
			if ( rdoPoint.Checked ) iInpType = 2 ;
			UcTxForeColorSet() ;
		}
		/// <summary>
		/// Empties the grid and gives the panel a freshly fetched parent document. bFirst makes the
		/// next sighting rewrite the instrument and backsight rows.
		/// </summary>
		private void BtnClearOnClick( object obj , EventArgs ea ) {
			dGridView.Rows.Clear() ;
			pXmlDocGet() ;
			uccPanel.GraphXml	= ppDoc ;
			bCalcO	= false ;
			bFirst	= true ;
		}
	}
}
