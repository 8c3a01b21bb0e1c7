/*
 * Computes a new point's X, Y and Z from a machine point, a back point and an observed angle pair
 * and distance, inside a Windows Forms user control. The parent form fills the machine or back
 * point through InputType and the Zahyo properties. Setting Z also derives the azimuth between the
 * two points. In manual mode the calculate button reads every field, writes the new point, appends
 * lines and points to the parent form's graph XML and adds a grid row. The bCalcO flag links
 * calculation to the register button, which passes the new point to the parent form and advances
 * the point name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;


namespace BriteLin
{
  /// <summary>
	/// UC3DTrab - 座標計算 UC
	/// </summary>
	public class uc3DTrab : UserControl
	{
		private Panel panel2;
		private DataGridView dGView;
		private GroupBox groupBox2;
		private Button btnToro;
		private Button btnCalc;
		private RadioButton rdoInput;
		private RadioButton rdoBack;
		private RadioButton rdoFore;
		private GroupBox groupBox3;
		private Panel panel1;
		private CheckBox chkLenH;
		private Button btnClear;
		private NumericUpDown numUDSyuk;
		private Label label1;

		/// <summary>
		/// Machine point fields: X, Y, Z, machine height and point name; StartUp places them in the
		/// top rows of groupBox2.
		/// </summary>
		private uccTextZahyo uccKXZahyo = new uccTextZahyo();
		private uccTextZahyo uccKYZahyo = new uccTextZahyo();
		private uccTextZahyo uccKZZahyo = new uccTextZahyo();
		private uccTextZahyo uccKHZahyo = new uccTextZahyo();
		private uccTextZahyo uccKNZahyo = new uccTextZahyo();

		/// <summary>
		/// Back point fields: X, Y, Z, back-sight height and point name, laid out in the second
		/// block of groupBox2.
		/// </summary>
		private uccTextZahyo uccBXZahyo = new uccTextZahyo();
		private uccTextZahyo uccBYZahyo = new uccTextZahyo();
		private uccTextZahyo uccBZZahyo = new uccTextZahyo();
		private uccTextZahyo uccBHZahyo = new uccTextZahyo();
		private uccTextZahyo uccBNZahyo = new uccTextZahyo();

		/// <summary>
		/// Azimuth (filled by the ZahyoZ setter), then the observation fields: horizontal angle,
		/// vertical angle, target height and the distance whose meaning chkLenH switches between
		/// horizontal and slope.
		/// </summary>
		private uccTextZahyo uccBKZahyo = new uccTextZahyo();
		private uccTextZahyo uccFKZahyo = new uccTextZahyo();
		private uccTextZahyo uccFVZahyo = new uccTextZahyo();
		private uccTextZahyo uccFHZahyo = new uccTextZahyo();
		private uccTextZahyo uccLLZahyo = new uccTextZahyo();

		/// <summary>
		/// New point result fields written by BtnCalcOnClicked; the name field is the one NextName
		/// advances.
		/// </summary>
		private uccTextZahyo uccNXZahyo = new uccTextZahyo();
		private uccTextZahyo uccNYZahyo = new uccTextZahyo();
		private uccTextZahyo uccNZZahyo = new uccTextZahyo();
		private uccTextZahyo uccNNZahyo = new uccTextZahyo();

		private uccZahyoPanel uccPanel = new uccZahyoPanel();

		private bool bThree = false;
		/// <summary>
		/// Set true only at the end of a successful calculation and cleared by the coordinate
		/// setters, so registration is refused once inputs change after the last calculation.
		/// </summary>
		private bool bCalcO = false;
		/// <summary>
		/// Kept in step with the radio buttons by RdoTypeOnCheckChanged and by the InputType
		/// setter.
		/// </summary>
		private int iInpType = 0;
		/** 入力タイプ 0:機械点指定 1:後視点指定 2:手入力 */

		private XmlDocument pxDoc = new XmlDocument();
		/// <summary>
		/// Replaced on each calculation by the parent form's ZXDocument, so graph elements are
		/// appended to that document.
		/// </summary>
		private XmlDocument ppDoc = new XmlDocument();
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// 座標計算 UC のデフォルトコンストラクタ
		/// </summary>
		public uc3DTrab()
		{
			// InitializeComponent must run first, because StartUp parents the coordinate fields
			// into groupBox2 and groupBox3, which it creates.
			InitializeComponent();
			StartUp();
		}

		public int  InputType
		{
			set {
				iInpType = value;
				// Checking a radio button raises CheckedChanged, so RdoTypeOnCheckChanged also
				// runs and sets iInpType again from the checked button. Other values are stored
				// but leave the radios unchanged.
				switch (iInpType) {
					case 0 :
						rdoFore.Checked = true;
						break;
					case 1 :
						rdoBack.Checked = true;
						break;
					case 2 :
						rdoInput.Checked = true;
						break;
				}
			
				// Calculate and register are enabled only in manual mode; in modes 0 and 1 the
				// parent form only feeds points.
				btnCalc.Enabled = rdoInput.Checked;
				btnToro.Enabled = rdoInput.Checked;

			}
			get { return iInpType; }
		}

		public double ZahyoX
		{
			set {
				// Mode 0 writes the machine point and mode 1 writes the back point. In mode 2 the
				// value is dropped, but the calculation flag is still cleared. The getter always
				// reads the new point.
				switch (iInpType) {
					case 0 :
						uccKXZahyo.ZahyoValue = value;
						break;
					case 1 :
						uccBXZahyo.ZahyoValue = value;
						break;
				}
				bCalcO = false;
			}
			get { return uccNXZahyo.ZahyoValue; }
		}
		public double ZahyoY
		{
			
			set {
				switch (iInpType) {
					case 0 :
						uccKYZahyo.ZahyoValue = value;
						break;
					case 1 :
						uccBYZahyo.ZahyoValue = value;
						break;
				}
				bCalcO = false;
			}
			get { return uccNYZahyo.ZahyoValue; }
		}
		public double ZahyoZ
		{
			set {
				switch (iInpType) {
					case 0 :
						uccKZZahyo.ZahyoValue = value;
						// Tag keeps the raw double next to the displayed value.
						uccKZZahyo.Tag = value;
						break;
					case 1 :
						uccBZZahyo.ZahyoValue = value;
						uccBZZahyo.Tag = value;
						break;
				}
				// Set X and Y before Z, because the azimuth is computed from whatever both points
				// hold at this moment and needs both X fields to be non-empty.
				if (iInpType < 2) {
					if (uccKXZahyo.KakudoString != "") {
						if (uccBXZahyo.KakudoString != "") {
							double x1 = uccKXZahyo.ZahyoValue;
							double y1 = uccKYZahyo.ZahyoValue;
							double x2 = uccBXZahyo.ZahyoValue;
							double y2 = uccBYZahyo.ZahyoValue;
							double dX = x2 - x1;
							double dY = y2 - y1;
							// Azimuth is measured from the X axis toward Y and folded into 0 up to
							// 360. For example, dX=0, dY=10 gives 90; dX=10, dY=0 gives 0; dX=-10,
							// dY=0 gives 180; dX=0, dY=-10 gives -90, which the next line turns
							// into 270.
							double dHoukaku = 90 - Math.Atan2(dX,dY) * 180 / Math.PI;
							if (dHoukaku < 0) dHoukaku += 360;
							// Coincident points would give 90 from Atan2(0,0), so they are forced
							// to 0 instead.
							if (dX == 0 && dY == 0) dHoukaku = 0;	
							uccBKZahyo.KakudoValue = dHoukaku;
							bCalcO = false;
						}
					}
				}
			}
			get {
				if (bThree) return uccNZZahyo.ZahyoValue;
				else		return Convert.ToDouble(uccNZZahyo.Tag);
			}
		}


		public string ZahyoName
		{
			get {
				string csbuf = "";
				// Mode 2 and any other value read the new point name; the setter below ignores
				// modes other than 0 and 1.
				switch (iInpType) {
					case 0 :
						csbuf = uccKNZahyo.KakudoString;
						break;
					case 1 :
						csbuf = uccBNZahyo.KakudoString;
						break;
					default:
						csbuf = uccNNZahyo.KakudoString;
						break;
				}
				return csbuf;
			}
			set {
				switch (iInpType) {
					case 0 :
						uccKNZahyo.KakudoString = value;
						break;
					case 1 :
						uccBNZahyo.KakudoString = value;
						break;
				}
				
			}
		}

		private void RdoTypeOnCheckChanged(object obj, EventArgs ea)
		{
			// The handler fires for the button losing its check as well as the one gaining it, and
			// each time takes the mode from whichever button is checked now.
			if (rdoFore.Checked) iInpType = 0;
			if (rdoBack.Checked) iInpType = 1;
			if (rdoInput.Checked) iInpType = 2;
			
			btnCalc.Enabled = rdoInput.Checked;
			btnToro.Enabled = rdoInput.Checked;
		}

		private void BtnCalcOnClicked(object obj, EventArgs ea)
		{
			// Returns silently unless the control is in manual mode and every input field holds
			// text.
			if (! IsCalcOK() ) return;
			double kx = uccKXZahyo.ZahyoValue;
			double ky = uccKYZahyo.ZahyoValue;
			double kz = uccKZZahyo.ZahyoValue;
			double bx = uccBXZahyo.ZahyoValue;
			double by = uccBYZahyo.ZahyoValue;
			double bz = uccBZZahyo.ZahyoValue;
			double kh = uccKHZahyo.ZahyoValue;
			double bh = uccBHZahyo.ZahyoValue;

			double bk = uccBKZahyo.KakudoValue;
			double dValb = uccBKZahyo.KakudoTextValue;
			double fh = uccFHZahyo.ZahyoValue;
			double dVal = uccFKZahyo.KakudoTextValue;
			double fv = uccFVZahyo.KakudoTextValue;
			double ll = uccLLZahyo.ZahyoValue;

			double newx;
			double newy;
			double hlen;
			double slen;
			double vlen;
			double sec;

			// The horizontal angle is added to the azimuth in degrees, then converted to radians
			// for Cos and Sin below.
			dVal += bk;
			dVal = dVal * Math.PI;
			dVal = dVal / 180;
			
			// sec is the cosine of the elevation above horizontal. fv=90 gives 1; fv=60 gives
			// cos(-30°)≈0.866. A zero result is replaced by 1, so the division below never uses a
			// zero divisor.
			sec = Math.Cos ((fv - 90) * Math.PI / 180);
			if ( sec == 0.0) sec = 1.0;
			// With the box checked the entered distance is horizontal and the slope distance is
			// derived from it; otherwise it is the reverse. For example, slope 100 at fv=60 gives
			// hlen≈86.603 and vlen=50.
			if (chkLenH.Checked) {
				hlen = ll;
				slen = hlen / sec;
			} else {			
				slen = ll;
				hlen = sec * slen;
			}
			vlen = Math.Sqrt ( slen * slen - hlen * hlen );
			// Vertical angles above 90 point downward, so the height difference becomes negative.
			if (fv > 90) vlen *= -1;
			// The factor scales only the horizontal distance, after vlen has been taken, so
			// heights are unaffected. The grid later shows this scaled value.
			hlen *= Convert.ToDouble(numUDSyuk.Value);
						
			newx = Math.Cos(dVal) * hlen;
			newy = Math.Sin(dVal) * hlen;

			uccNXZahyo.ZahyoValue = newx + kx;
			uccNYZahyo.ZahyoValue = newy + ky;
			// New Z = machine Z + machine height + height difference − target height. For example,
			// 10 + 1.5 + 50 − 1.6 = 59.9. When machine Z is -10000 or below, the new Z field keeps
			// its previous value.
			if (uccKZZahyo.ZahyoValue > -10000) uccNZZahyo.ZahyoValue = uccKZZahyo.ZahyoValue + kh + vlen - fh;
			
			bCalcO = true;
			// A blank new name is filled with the next name in sequence.
			if (uccNNZahyo.KakudoString == "") uccNNZahyo.KakudoString = NextName();

			frmCalcData fp;
			// The cast requires this control to sit on a frmCalcData form.
			fp = (frmCalcData)(this.ParentForm);
			ppDoc = fp.ZXDocument;
			fp = null;

			XmlElement csbuf;

			// Graph elements are appended under the msgazo root, so each calculation adds to the
			// earlier drawing. The elements are: a yellow machine-to-back line, a red
			// machine-to-new line, and blue, green and magenta points.
			csbuf = ppDoc.CreateElement("line");
			csbuf.InnerText = kx.ToString() + "," + 
							  ky.ToString() + ";" +
							  bx.ToString() + "," +
							  by.ToString();
			csbuf.SetAttribute("color","Yellow");
			csbuf.SetAttribute("width","2");
			ppDoc["msgazo"].AppendChild(csbuf);

			csbuf = ppDoc.CreateElement("line");
			csbuf.InnerText = kx.ToString() + "," + 
							  ky.ToString() + ";" +
							  uccNXZahyo.ZahyoValue.ToString() + "," +
							  uccNYZahyo.ZahyoValue.ToString();
			csbuf.SetAttribute("color","Red");
			csbuf.SetAttribute("width","2");
			ppDoc["msgazo"].AppendChild(csbuf);

			csbuf = ppDoc.CreateElement("point");
			csbuf.InnerText = kx.ToString() + "," + 
							  ky.ToString();
			csbuf.SetAttribute("color","Blue");
			ppDoc["msgazo"].AppendChild(csbuf);

			csbuf = ppDoc.CreateElement("point");
			csbuf.InnerText = bx.ToString() + "," + 
							  by.ToString();
			csbuf.SetAttribute("color","Green");
			ppDoc["msgazo"].AppendChild(csbuf);

			csbuf = ppDoc.CreateElement("point");
			csbuf.InnerText = uccNXZahyo.ZahyoValue.ToString() + "," + 
							  uccNYZahyo.ZahyoValue.ToString();
			csbuf.SetAttribute("color","Magenta");
			ppDoc["msgazo"].AppendChild(csbuf);

			// The updated document is handed to the graph panel and redrawn.
			uccPanel.GraphXml = ppDoc;
			uccPanel.Refresh();

			// AllowUserToAddRows is off, so the row just added is the last one. Cells are
			// addressed by the column names set in StartUp.
			dGView.Rows.Add();
			int iGNum = dGView.Rows.Count - 1;
			dGView["Fore",     iGNum].Value = uccKNZahyo.KakudoString;
			dGView["Back",     iGNum].Value = uccBNZahyo.KakudoString;
			dGView["Houkou",   iGNum].Value = uccFKZahyo.KakudoString;
			dGView["Enchok",   iGNum].Value = uccFVZahyo.KakudoString;
			dGView["LengthH",  iGNum].Value = hlen.ToString("0.000");
			dGView["LengthS",  iGNum].Value = slen.ToString("0.000");
			dGView["LengthV",  iGNum].Value = vlen.ToString("0.000");
			dGView["NewX",     iGNum].Value = uccNXZahyo.KakudoString;
			dGView["NewY",     iGNum].Value = uccNYZahyo.KakudoString;
			dGView["NewZ",     iGNum].Value = uccNZZahyo.KakudoString;
			dGView["ForeHeight", iGNum].Value = uccKHZahyo.KakudoString;
			dGView["PointHeight",iGNum].Value = uccFHZahyo.KakudoString;
			dGView["BackHeight", iGNum].Value = uccBHZahyo.KakudoString;
			dGView["ForeX",    iGNum].Value = uccKXZahyo.KakudoString;
			dGView["ForeY",    iGNum].Value = uccKYZahyo.KakudoString;
			dGView["ForeZ",    iGNum].Value = uccKZZahyo.KakudoString;
			dGView["BackX",    iGNum].Value = uccBXZahyo.KakudoString;
			dGView["BackY",    iGNum].Value = uccBYZahyo.KakudoString;
			dGView["BackZ",    iGNum].Value = uccBZZahyo.KakudoString;
			dGView["point",    iGNum].Value = uccNNZahyo.KakudoString;
		}

		private void BtnToroOnClicked(object obj, EventArgs ea)
		{
			if (! IsToroOK() ) return;
			// Registration needs a calculation since the last coordinate change, as well as a
			// complete new point.
			if (! bCalcO ) return;
			frmCalcData  frm = ((frmCalcData)(this.ParentForm));
			frm.RetZahyo(uccNNZahyo.KakudoString,
						 uccNXZahyo.ZahyoValue, uccNYZahyo.ZahyoValue, uccNZZahyo.ZahyoValue);
			// Advances the name so the next calculation and registration use a fresh point name.
			uccNNZahyo.KakudoString = NextName();
			frm = null;
			
		}

		private void BtnClearOnClick(object obj, EventArgs ea)
		{
			// Clears only the grid rows; the graph XML and the new point fields stay as they were.
			dGView.Rows.Clear();
		}

		private void ChkLenHOnClick(object obj, EventArgs ea)
		{
			// The caption tells the user how BtnCalcOnClicked will read the distance field:
			// horizontal when checked, slope otherwise.
			if (chkLenH.Checked) uccLLZahyo.ZahyoCaption = "水平距離";
			else				 uccLLZahyo.ZahyoCaption = "斜距離"; 
		}

		/// <summary>
		/// uc 画面初期処理
		/// </summary>
		private void StartUp()
		{
			Color cwk1 = Color.BurlyWood;
			Color cwk2 = Color.BlanchedAlmond;

			//機械点
			UCGroup2Set(ref uccKNZahyo, ref groupBox2, 008, 060, 130, 22, 30, cwk1, cwk2, "点名"         , HorizontalAlignment.Center, 3, 2, true );	
			// The last three arguments give the digit count, the display type (2 for names, 1 for
			// angles, 0 for lengths and coordinates) and read-only. Coordinates and point names
			// here are read-only, so they change only through the properties; heights and
			// observations are typed in.
			UCGroup2Set(ref uccKHZahyo, ref groupBox2, 008, 195, 100, 22, 45, cwk1, cwk2, "機械高"       , HorizontalAlignment.Right , 3, 0, false);	
			UCGroup2Set(ref uccKXZahyo, ref groupBox2, 031, 030, 095, 22, 20, cwk1, cwk2, "X"            , HorizontalAlignment.Right , 3, 0, true );	
			UCGroup2Set(ref uccKYZahyo, ref groupBox2, 031, 130, 095, 22, 20, cwk1, cwk2, "Y"            , HorizontalAlignment.Right , 3, 0, true );	
			UCGroup2Set(ref uccKZZahyo, ref groupBox2, 031, 230, 075, 22, 20, cwk1, cwk2, "Z"            , HorizontalAlignment.Right , 3, 0, true );	

			//後視点
			cwk2 = Color.SeaShell;
			UCGroup2Set(ref uccBNZahyo, ref groupBox2, 056, 060, 130, 22, 30, cwk1, cwk2, "点名"         , HorizontalAlignment.Center, 3, 2, true );	
			UCGroup2Set(ref uccBHZahyo, ref groupBox2, 056, 195, 100, 22, 45, cwk1, cwk2, "後視高"       , HorizontalAlignment.Right , 3, 0, false);	
			UCGroup2Set(ref uccBXZahyo, ref groupBox2, 079, 030, 095, 22, 20, cwk1, cwk2, "X"            , HorizontalAlignment.Right , 3, 0, true );	
			UCGroup2Set(ref uccBYZahyo, ref groupBox2, 079, 130, 095, 22, 20, cwk1, cwk2, "Y"            , HorizontalAlignment.Right , 3, 0, true );	
			UCGroup2Set(ref uccBZZahyo, ref groupBox2, 079, 230, 075, 22, 20, cwk1, cwk2, "Z"            , HorizontalAlignment.Right , 3, 0, true );	
			UCGroup2Set(ref uccBKZahyo, ref groupBox2, 103, 195, 110, 22, 45, cwk1, cwk2, "方向角"       , HorizontalAlignment.Center, 3, 1, false);

			//観測値			
			cwk2 = Color.MintCream;
			UCGroup2Set(ref uccFKZahyo, ref groupBox2, 127, 030, 115, 22, 45, cwk1, cwk2, "水平角"       , HorizontalAlignment.Center, 3, 1, false);	
			UCGroup2Set(ref uccLLZahyo, ref groupBox2, 127, 150, 110, 22, 55, cwk1, cwk2, "斜距離"       , HorizontalAlignment.Right , 3, 0, false);	
			UCGroup2Set(ref uccFVZahyo, ref groupBox2, 150, 030, 115, 22, 45, cwk1, cwk2, "鉛直角"       , HorizontalAlignment.Center, 3, 1, false);	
			UCGroup2Set(ref uccFHZahyo, ref groupBox2, 150, 150, 110, 22, 55, cwk1, cwk2, "視準高"       , HorizontalAlignment.Right , 3, 0, false);	

			//新点
			cwk1 = Color.PaleGoldenrod;
			cwk2 = Color.Moccasin;
			// The new point name stays editable, so the user can start a numbering sequence that
			// NextName continues.
			UCGroup2Set(ref uccNNZahyo, ref groupBox3, 008, 060,  140, 22, 45, cwk1, cwk2, "新点名"       , HorizontalAlignment.Center, 3, 2, false);	
			UCGroup2Set(ref uccNXZahyo, ref groupBox3, 031, 025,  095, 22, 20, cwk1, cwk2, "X"            , HorizontalAlignment.Right , 3, 0, true);	
			UCGroup2Set(ref uccNYZahyo, ref groupBox3, 031, 125,  095, 22, 20, cwk1, cwk2, "Y"            , HorizontalAlignment.Right , 3, 0, true);	
			UCGroup2Set(ref uccNZZahyo, ref groupBox3, 031, 225,  075, 22, 20, cwk1, cwk2, "Z"            , HorizontalAlignment.Right , 3, 0, true);	
			
			//グラフパネル
			uccPanel.Parent = panel1;
			uccPanel.Dock = DockStyle.Fill;
			uccPanel.UcBackColor = Color.DeepSkyBlue;
			uccPanel.PnlBackColor = Color.FloralWhite;

			//入力座標結果表
			dGView.BackgroundColor = Color.LightSkyBlue;
			dGView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGView.DefaultCellStyle.BackColor = Color.BlanchedAlmond;
			dGView.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
			dGView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.GridColor = Color.Navy;
			// With this off, a new row appears only through Rows.Add in BtnCalcOnClicked.
			dGView.AllowUserToAddRows = false;
			DataGridViewTextBoxColumn TC;
			TC = new DataGridViewTextBoxColumn();
			// Each column's Name matches the key BtnCalcOnClicked uses when it fills a row.
			TC.HeaderText = "視準点" ; TC.Width = 80; TC.Name = "point";
			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "機械点" ; TC.Width = 80; TC.Name = "Fore" ; TC.ReadOnly = true;
			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "後視点" ; TC.Width = 80; TC.Name = "Back" ; TC.ReadOnly = true;
			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "方向角" ; TC.Width = 90; TC.Name = "Houkou" ; TC.ReadOnly = true;
			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "鉛直角" ; TC.Width = 90; TC.Name = "Enchok" ; TC.ReadOnly = true;
			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "斜距離" ; TC.Width = 70; TC.Name = "LengthS" ; TC.ReadOnly = true;
			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "水平距離" ; TC.Width = 80; TC.Name = "LengthH" ; TC.ReadOnly = true;
			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "高低差" ; TC.Width = 70; TC.Name = "LengthV" ; TC.ReadOnly = true;
   			TC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "X座標" ; TC.Width = 70; TC.Name = "NewX" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "Y座標" ; TC.Width = 70; TC.Name = "NewY" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "Z座標" ; TC.Width = 70; TC.Name = "NewZ" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "機械高" ; TC.Width = 70; TC.Name = "ForeHeight" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "視準高" ; TC.Width = 70; TC.Name = "PointHeight" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "後視高" ; TC.Width = 70; TC.Name = "BackHeight" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "機械X" ; TC.Width = 70; TC.Name = "ForeX" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "機械Y" ; TC.Width = 70; TC.Name = "ForeY" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "機械Z" ; TC.Width = 70; TC.Name = "ForeZ" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "後視X" ; TC.Width = 70; TC.Name = "BackX" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "後視Y" ; TC.Width = 70; TC.Name = "BackY" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
			TC = new DataGridViewTextBoxColumn();
			TC.HeaderText = "後視Z" ; TC.Width = 70; TC.Name = "BackZ" ; TC.ReadOnly = true;
			dGView.Columns.Add(TC);		
		    DataGridViewCheckBoxColumn cbCK = new DataGridViewCheckBoxColumn();
		    cbCK.HeaderText = "水平" ; cbCK.Width = 40; cbCK.Name = "SuiB" ; cbCK.ReadOnly = true;
		    dGView.Columns.Add(cbCK);		

			// All three radios share one handler; Calculate and Register start disabled until
			// manual mode is chosen.
			rdoBack.CheckedChanged += new EventHandler(RdoTypeOnCheckChanged);
			rdoFore.CheckedChanged += new EventHandler(RdoTypeOnCheckChanged);
			rdoInput.CheckedChanged += new EventHandler(RdoTypeOnCheckChanged);
			btnCalc.Click += new EventHandler(BtnCalcOnClicked);
			btnToro.Click += new EventHandler(BtnToroOnClicked);
			btnClear.Click += new EventHandler(BtnClearOnClick);
			btnCalc.Enabled = false;
			btnToro.Enabled = false;

			// Handlers are attached before this line, so checking the machine radio here runs the
			// mode handler.
			rdoFore.Checked = true;
			chkLenH.Click += new EventHandler(ChkLenHOnClick);

		}

		private void UCGroup2Set(ref uccTextZahyo ucTZ, ref GroupBox gBox,
					  int iTop, int iLeft, int iWidth, int iHeight, int iCWidth,
					  Color cBack, Color cCBack, 
					  string sCaps, HorizontalAlignment hAlign, int iKet, int iType, bool bRead)
		{
			// Places one coordinate field in a group box and applies its size, caption width,
			// colours, caption, alignment, digit count, display type and read-only flag.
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

		private bool IsCalcOK()
		{
			// Requires manual mode and text in all thirteen input fields; the machine and back
			// point names are not checked.
			bool bKako = true;
			if (! rdoInput.Checked) bKako = false;
			if (uccKXZahyo.KakudoString == "") bKako = false;
			if (uccKYZahyo.KakudoString == "") bKako = false;
			if (uccBXZahyo.KakudoString == "") bKako = false;
			if (uccBYZahyo.KakudoString == "") bKako = false;
			if (uccBKZahyo.KakudoString == "") bKako = false;
			if (uccFKZahyo.KakudoString == "") bKako = false;
			if (uccLLZahyo.KakudoString == "") bKako = false;
			if (uccKZZahyo.KakudoString == "") bKako = false;
			if (uccKHZahyo.KakudoString == "") bKako = false;
			if (uccBZZahyo.KakudoString == "") bKako = false;
			if (uccBHZahyo.KakudoString == "") bKako = false;
			if (uccFHZahyo.KakudoString == "") bKako = false;
			if (uccFVZahyo.KakudoString == "") bKako = false;

			return bKako;
		}

		private bool IsToroOK()
		{
			bool bKako = true;
			// Registration needs all four new point fields (name, X, Y, Z) to be non-empty.
			if (uccNNZahyo.KakudoString == "") bKako = false;
			if (uccNXZahyo.KakudoString == "") bKako = false;
			if (uccNYZahyo.KakudoString == "") bKako = false;
			if (uccNZZahyo.KakudoString == "") bKako = false;
			return bKako;
		}

		private string NextName()
		{
			// Increments the trailing run of digits in the current new point name. Examples: "P12"
			// gives "P13"; "P09" gives "P10", because leading zeros are lost; "ABC" gives "ABC1";
			// "123" gives "124"; a blank name gives "New-1".
			string csbuf = "";
			bool   bmoji = false;
			if (uccNNZahyo.KakudoString == "" )
				csbuf = "New-1";
			else {
				int i = uccNNZahyo.KakudoString.Length;
				int j = i;
				// Scans from the end. j follows k down, so after a non-digit stop, j is one below
				// where the digits begin. For "P12", the scan stops at 'P' with j=0.
				for (int k = i-1; k >= 0; k--) {	//名前の文字数分マイナスしてループする
					j -= 1;				//添字-1
												//文字列が数値以外なら抜ける	
					switch (
						Convert.ToInt32((Convert.ToChar(uccNNZahyo.KakudoString.Substring(k,1))))
						) {
						case 48:	  //0
						case 49:	  //1
						case 50:	  //2
						case 51:	  //3
						case 52:	  //4
						case 53:	  //5
						case 54:	  //6
						case 55:	  //7
						case 56:	  //8
						case 57:	  //9
							bmoji = false;
							break;
						default:
							bmoji = true;
							break;
					}
					if (bmoji) {
						break;
					}
				}
				// After the correction, j marks where the digits begin; j==i means no trailing
				// digits. An all-digit name leaves j at 0, so the whole name is parsed as the
				// number.
				if (bmoji) j++;		//数字以外で抜けた時だけ、その文字の次から
				if (i == j) {
					csbuf = uccNNZahyo.KakudoString + "1";
				} else {
					csbuf = uccNNZahyo.KakudoString.Substring(0, j);
					// Convert.ToInt32 throws OverflowException when the trailing digits exceed the
					// Int32 range.
					int iForNum = Convert.ToInt32
						(
							uccNNZahyo.KakudoString.Substring(
															j,
															i-j
						   					   				 )
						) + 1;
					csbuf += iForNum.ToString();
				}				
			}
			return csbuf;
		}

		/// <summary>
		/// リソース クリーンアップ
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed designer components are disposed here; the base class releases the
			// control's handle.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the input group and grid are docked in the top panel, and the graph
		/// panel fills the rest. The factor spinner starts at 1 and supplies the multiplier used on
		/// the horizontal distance.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.dGView = new System.Windows.Forms.DataGridView();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnToro = new System.Windows.Forms.Button();
			this.btnCalc = new System.Windows.Forms.Button();
			this.rdoInput = new System.Windows.Forms.RadioButton();
			this.rdoBack = new System.Windows.Forms.RadioButton();
			this.rdoFore = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkLenH = new System.Windows.Forms.CheckBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.numUDSyuk = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGView)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDSyuk)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.panel2.Controls.Add(this.dGView);
			this.panel2.Controls.Add(this.groupBox2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(3);
			this.panel2.Size = new System.Drawing.Size(589, 238);
			this.panel2.TabIndex = 2;
			// 
			// dGView
			// 
			this.dGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGView.Location = new System.Drawing.Point(314, 3);
			this.dGView.Name = "dGView";
			this.dGView.RowTemplate.Height = 21;
			this.dGView.Size = new System.Drawing.Size(272, 232);
			this.dGView.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.numUDSyuk);
			this.groupBox2.Controls.Add(this.btnClear);
			this.groupBox2.Controls.Add(this.chkLenH);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.rdoInput);
			this.groupBox2.Controls.Add(this.rdoBack);
			this.groupBox2.Controls.Add(this.rdoFore);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox2.Location = new System.Drawing.Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(311, 232);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "入力";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnToro);
			this.groupBox3.Controls.Add(this.btnCalc);
			this.groupBox3.Location = new System.Drawing.Point(4, 175);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(302, 55);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "計算結果";
			// 
			// btnToro
			// 
			this.btnToro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.btnToro.Location = new System.Drawing.Point(202, 4);
			this.btnToro.Name = "btnToro";
			this.btnToro.Size = new System.Drawing.Size(44, 26);
			this.btnToro.TabIndex = 1;
			this.btnToro.Text = "登録";
			this.btnToro.UseVisualStyleBackColor = false;
			// 
			// btnCalc
			// 
			this.btnCalc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnCalc.Location = new System.Drawing.Point(252, 4);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new System.Drawing.Size(48, 26);
			this.btnCalc.TabIndex = 0;
			this.btnCalc.Text = "計算";
			this.btnCalc.UseVisualStyleBackColor = false;
			// 
			// rdoInput
			// 
			this.rdoInput.AutoSize = true;
			this.rdoInput.Location = new System.Drawing.Point(10, 108);
			this.rdoInput.Name = "rdoInput";
			this.rdoInput.Size = new System.Drawing.Size(47, 16);
			this.rdoInput.TabIndex = 2;
			this.rdoInput.TabStop = true;
			this.rdoInput.Text = "入力";
			this.rdoInput.UseVisualStyleBackColor = true;
			// 
			// rdoBack
			// 
			this.rdoBack.AutoSize = true;
			this.rdoBack.Location = new System.Drawing.Point(10, 60);
			this.rdoBack.Name = "rdoBack";
			this.rdoBack.Size = new System.Drawing.Size(47, 16);
			this.rdoBack.TabIndex = 1;
			this.rdoBack.TabStop = true;
			this.rdoBack.Text = "後視";
			this.rdoBack.UseVisualStyleBackColor = true;
			// 
			// rdoFore
			// 
			this.rdoFore.AutoSize = true;
			this.rdoFore.Location = new System.Drawing.Point(10, 12);
			this.rdoFore.Name = "rdoFore";
			this.rdoFore.Size = new System.Drawing.Size(47, 16);
			this.rdoFore.TabIndex = 0;
			this.rdoFore.TabStop = true;
			this.rdoFore.Text = "機械";
			this.rdoFore.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 238);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(589, 161);
			this.panel1.TabIndex = 4;
			// 
			// chkLenH
			// 
			this.chkLenH.AutoSize = true;
			this.chkLenH.Location = new System.Drawing.Point(263, 130);
			this.chkLenH.Name = "chkLenH";
			this.chkLenH.Size = new System.Drawing.Size(48, 16);
			this.chkLenH.TabIndex = 5;
			this.chkLenH.Text = "水平";
			this.chkLenH.UseVisualStyleBackColor = true;
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btnClear.Location = new System.Drawing.Point(263, 147);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(41, 26);
			this.btnClear.TabIndex = 6;
			this.btnClear.Text = "ｸﾘｱ";
			this.btnClear.UseVisualStyleBackColor = false;
			// 
			// numUDSyuk
			// 
			this.numUDSyuk.DecimalPlaces = 6;
			this.numUDSyuk.Location = new System.Drawing.Point(110, 106);
			this.numUDSyuk.Maximum = new decimal(new int[] {
            10001,
            0,
            0,
            262144});
			this.numUDSyuk.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            262144});
			this.numUDSyuk.Name = "numUDSyuk";
			this.numUDSyuk.Size = new System.Drawing.Size(75, 19);
			this.numUDSyuk.TabIndex = 7;
			this.numUDSyuk.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numUDSyuk.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(78, 108);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "係数";
			// 
			// uc3DTrab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Name = "uc3DTrab";
			this.Size = new System.Drawing.Size(589, 399);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGView)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numUDSyuk)).EndInit();
			this.ResumeLayout(false);

		}

	}
}
