/*
 * Computes new point coordinates from a station point, a reference point, an entered angle and a
 * distance, and logs each result as a row of dGView. The uccTextZahyo fields hold the inputs and
 * the result. The host form fills the station and reference points through ZahyoX, ZahyoY and
 * ZahyoName, and which point they target depends on the radio-button mode kept in iInpType. Each
 * calculation appends a grid row and redraws uccPanel from the whole grid, and the move buttons
 * then step the station along the chain. The grid is the only source for every export:
 * ResultPrintDocumentGet lays it out as printable pages with plots, and CsvUseDocumentMake and
 * SfcUseDocumentMake turn it into row-based XML documents, while bCalcO gates registration and
 * printing.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace BriteLin
{
	public class ucTrab : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dGView;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdoInput;
		private System.Windows.Forms.RadioButton rdoBack;
		private System.Windows.Forms.RadioButton rdoFore;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnCalc;
		private System.Windows.Forms.Button btnToro;
		private System.Windows.Forms.CheckBox chkHoko;
		private System.Windows.Forms.Button btnMoveFore;
		private System.Windows.Forms.Button btnMoveBack;
		private System.Windows.Forms.Button btnGCls;
		private System.Windows.Forms.CheckBox chkNorth;
		private System.Windows.Forms.NumericUpDown numUDSyuk;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// The uccK* fields hold the point a new point is measured from, and the uccB* fields hold
		/// the reference point. uccBKZahyo holds the bearing from the first point to the second,
		/// uccFKZahyo the entered angle and uccLLZahyo the distance. The uccN* fields hold the new
		/// point's name and its computed coordinates. StartUp places and configures all twelve.
		/// </summary>
		private uccTextZahyo uccKXZahyo = new uccTextZahyo();
		private uccTextZahyo uccKYZahyo = new uccTextZahyo();
		private uccTextZahyo uccKNZahyo = new uccTextZahyo();
		private uccTextZahyo uccBXZahyo = new uccTextZahyo();
		private uccTextZahyo uccBYZahyo = new uccTextZahyo();
		private uccTextZahyo uccBNZahyo = new uccTextZahyo();
		private uccTextZahyo uccBKZahyo = new uccTextZahyo();
		private uccTextZahyo uccFKZahyo = new uccTextZahyo();
		private uccTextZahyo uccLLZahyo = new uccTextZahyo();
		private uccTextZahyo uccNXZahyo = new uccTextZahyo();
		private uccTextZahyo uccNYZahyo = new uccTextZahyo();
		private uccTextZahyo uccNNZahyo = new uccTextZahyo();
		/// <summary>
		/// Plot of the grid's lines and labels. It stays disabled until PannZaAddFromGrid first
		/// fills it after a calculation.
		/// </summary>
		private uccZahyoPanel uccPanel = new uccZahyoPanel();
		/// <summary>
		/// Set to true only by BtnCalcOnClicked. It is cleared by the ZahyoX setter, by
		/// HokokakuKeisan() and by clearing the grid. BtnToroOnClicked and ResultPrintDocumentGet
		/// do nothing while it is false.
		/// </summary>
		private bool bCalcO = false;
		/// <summary>
		/// 0 matches rdoFore, 1 matches rdoBack and 2 matches rdoInput. It selects which field the
		/// Zahyo properties write to.
		/// </summary>
		private int iInpType = 0;
		/// <summary>
		/// Counter used by NextName only when the new-name field is empty, so names like New-1 and
		/// New-2 come from it.
		/// </summary>
		private int iNewNum = 0;
		/// <summary>
		/// Shared by two paths: BtnClearOnClicked loads the host form's document into it for
		/// uccPanel, and CsvUseDocumentMake replaces it with the CSV document it builds.
		/// </summary>
		private XmlDocument pxDoc = new XmlDocument();
		/// <summary>
		/// Holds the last print layout built by ResultPrintDocumentGet and is exposed through
		/// InsatsuUseXmlDocument.
		/// </summary>
		private XmlDocument ppDoc = new XmlDocument();
		/// <summary>
		/// Holds the last document built by SfcUseDocumentMake.
		/// </summary>
		private XmlDocument pxSfc = new XmlDocument();
		private bool[] bSetKan = { true, true, true, true, true, true };//0.Section0 1.Section2
																		//2.mark 3.Date 4.Time 5.sokuten
		private string sDocumentName = "";
		// 必要なデザイナ変数です。
		private System.ComponentModel.IContainer components = null;
		
	//コンストラクタ
		public ucTrab()
		{
			// この呼び出しは Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
			// StartUp must run after InitializeComponent, because it parents the field controls
			// into the designer's group boxes and adds columns to the designer-created dGView.
			StartUp();
		}

	//プロパティ
	
		//InputType
		public int InputType
		{
			// Setting a value from 0 to 2 checks the matching radio button, and that button's
			// CheckedChanged handler writes iInpType again, so the field and the radios stay in
			// step. Any other value is stored without touching the radios.
			get{ return iInpType; }
			set{ 
				iInpType = value;
				switch(iInpType)
				{
					case 0 :
						rdoFore.Checked = true;
						break;
					case 1:
						rdoBack.Checked = true;
						break;
					case 2:
						rdoInput.Checked = true;
						break;
				}
			}
		}

		//ZahyoX
		public double ZahyoX
		{
			// The getter always reads the computed new point, whatever the mode. The setter writes
			// the station X in mode 0 and the reference X in mode 1, and ignores mode 2.
			get{ return uccNXZahyo.ZahyoValue; }
			set{ 
				switch(iInpType)
				{
					case 0 :
						uccKXZahyo.ZahyoValue = value;
						break;
					case 1:
						uccBXZahyo.ZahyoValue = value;
						break;
				}
				// Any X change invalidates the last result, so registering and printing stay off
				// until the next calculation.
				bCalcO = false;
			}
		}
		//ZahyoY
		public double ZahyoY
		{
			get{ return uccNYZahyo.ZahyoValue; }
			set{ 
				switch(iInpType)
				{
					case 0 :
						uccKYZahyo.ZahyoValue = value;
						break;
					case 1:
						uccBYZahyo.ZahyoValue = value;
						break;
				}
				//-----
				//北にチェックが入っているときの、計算をどうするか。
				if(iInpType < 2)
				{
					// Only modes 0 and 1 reach here. Setting Y completes a point, so callers
					// should set ZahyoX before ZahyoY, because the bearing below is worked out
					// from whatever X is current.
					if(iInpType == 0 && chkNorth.Checked)
					{
						// With the north box checked, a station entry places the reference point
						// 100 units further along +X with the same Y. HokokakuKeisan would rate
						// that as bearing 0, so the bearing is set to 0 directly.
						uccBXZahyo.ZahyoValue = uccKXZahyo.ZahyoValue + 100;
						uccBYZahyo.ZahyoValue = uccKYZahyo.ZahyoValue;
						uccBKZahyo.KakudoValue = 0;
					}else{
						// The bearing is recomputed only once both X fields have text.
						// HokokakuKeisan also clears bCalcO.
						if(uccKXZahyo.KakudoString != "" && uccBXZahyo.KakudoString != "") 
						{
							HokokakuKeisan();
						}
					}
				}
			}
		}
		//ZahyoName
		public string ZahyoName
		{
			// In mode 2 the getter returns the new-point name and the setter does nothing.
			get{ 
				string sBango = "";
				switch(iInpType)
				{
					case 0 :
						sBango = uccKNZahyo.KakudoString;
						break;
					case 1:
						sBango = uccBNZahyo.KakudoString;
						break;
					default:
						sBango = uccNNZahyo.KakudoString;
						break;
				}
				return sBango;
			}
			set{
				switch(iInpType)
				{
					case 0 :
						uccKNZahyo.KakudoString = value;
						break;
					case 1:
						uccBNZahyo.KakudoString = value;
						break;
				}
			}
		}

		//InsatsuDocumentName
		public string InsatsuUseDocumentName
		{
			get{
				return sDocumentName;
			}
		}
		//KeisanShimashitayo
		public bool KeisanShimashitayo
		{
			get{ return bCalcO; }
		}

		//InsatsuUseXmlDocument
		public XmlDocument InsatsuUseXmlDocument
		{
			get{ return ppDoc; }
		}
		//RdoTypeOnCheckChanged
		private void RdoTypeOnCheckChanged(object obj, EventArgs ea)
		{
			// All three radio buttons share this handler. It runs both for the button being
			// unchecked and for the one being checked, and each test stands alone, so the button
			// that is checked decides the mode.
			if(rdoFore.Checked) iInpType = 0;
			if(rdoBack.Checked) iInpType = 1;
			if(rdoInput.Checked) iInpType = 2;
		}
		private void RdoNyuOnClicked(object obj, EventArgs ea)
		{
			// Clicking the input radio starts a fresh entry by clearing the angle and distance
			// fields.
			uccFKZahyo.KakudoString = "";
			uccLLZahyo.KakudoString = "";
		}
		/// <summary>
		/// Runs only when IsCalcOK passes. It computes the new point, appends a grid row, advances
		/// the new-point name, redraws uccPanel from every grid row and returns focus to the angle
		/// field for the next entry.
		/// </summary>
		private void BtnCalcOnClicked(object obj, EventArgs ea)
		{
			if(!IsCalcOK()) return;
			double dKX = uccKXZahyo.ZahyoValue;
			double dKY = uccKYZahyo.ZahyoValue;
			double dBX = uccBXZahyo.ZahyoValue;
			double dBY = uccBYZahyo.ZahyoValue;
			double dBK = uccBKZahyo.KakudoValue;
			double dSu = uccFKZahyo.KakudoTextValue;
			double dLn = uccLLZahyo.ZahyoValue;
			double dBX_KX = dBX - dKX;
			double dBY_KY = dBY - dKY;
			double dDX = 0;
			double dDY = 0;
			//

			//----
			double dHoukaku = 0;
			double dHeikin = 0;
			// Without chkHoko, the entered angle is measured from the reference bearing, so
			// uccBKZahyo is added to it. With chkHoko, the entered angle is used as the bearing
			// itself. Both values are treated as degrees: a bearing of 350 plus an angle of 30
			// gives 380, which cos and sin treat as 20.
			if(!chkHoko.Checked) dSu += dBK;
			dHoukaku = dSu;
			dSu *= Math.PI;
			dSu /= 180;

			// Math.Sqrt(dLn * dLn) is the absolute distance, so a negative entry still points
			// forward. It is then multiplied by the numUDSyuk factor, which the designer sets to
			// 1.
			dHeikin = Math.Sqrt(dLn * dLn);
			dHeikin *= Convert.ToDouble(numUDSyuk.Value);

			// X follows the cosine and Y the sine, so bearing 0 runs along +X and bearing 90 along
			// +Y. Example: station (1000, 2000), bearing 90, distance 50 and factor 1 give dDX ≈ 0
			// and dDY = 50, so the new point is (1000, 2050).
			dDX = Math.Cos(dSu) * dHeikin;
			dDY = Math.Sin(dSu) * dHeikin;
			//---
			uccNXZahyo.ZahyoValue = dDX + dKX;
			uccNYZahyo.ZahyoValue = dDY + dKY;
			bCalcO = true;
			//------
			if(uccNNZahyo.KakudoString == "") uccNNZahyo.KakudoString = "New-1";
			// An empty new-point name is defaulted first. The row stores the text of every input
			// and of the result, and later code reads rows both by column name and by position.
			// TorokuB starts as "False" so the row can be registered once.
			dGView.Rows.Add();
			int iGRow = dGView.Rows.Count - 1;
			dGView["Fore", iGRow].Value = uccKNZahyo.KakudoString;
			dGView["Back", iGRow].Value = uccBNZahyo.KakudoString;
			dGView["Houkou", iGRow].Value = uccBKZahyo.KakudoString;
			dGView["Suihei", iGRow].Value = uccFKZahyo.KakudoString;
			dGView["Length", iGRow].Value = uccLLZahyo.KakudoString;
			dGView["NewX", iGRow].Value = uccNXZahyo.KakudoString;
			dGView["NewY", iGRow].Value = uccNYZahyo.KakudoString;
			dGView["ForeX", iGRow].Value = uccKXZahyo.KakudoString;
			dGView["ForeY", iGRow].Value = uccKYZahyo.KakudoString;
			dGView["BackX", iGRow].Value = uccBXZahyo.KakudoString;
			dGView["BackY", iGRow].Value = uccBYZahyo.KakudoString;
			dGView["point", iGRow].Value = uccNNZahyo.KakudoString;
			dGView["TorokuB", iGRow].Value = "False";
			dGView["DelX", iGRow].Value = dDX.ToString("0.000");
			dGView["DelY", iGRow].Value = dDY.ToString("0.000");
			// HoKak stores the bearing in the packed form from KakudoValueChange. 380 becomes
			// 20.0000, and 45.2625 becomes 45.1545.
			dGView["HoKak", iGRow].Value = KakudoValueChange(dHoukaku, 2).ToString("0.0000");//方向角確認用
			// The move buttons are enabled only once the station has a name.
			if(uccKNZahyo.KakudoString != "")
			{
				if(uccNNZahyo.KakudoString != "") btnMoveFore.Enabled = true;
				if(uccBNZahyo.KakudoString != "") btnMoveBack.Enabled = true;
			}
			//
			//入力を新たに入れる。
			uccFKZahyo.KakudoString = "";
			uccLLZahyo.KakudoString = "";
			//座標名入れ替え
			if(uccNNZahyo.KakudoString == "")
			{
				uccNNZahyo.KakudoString = NextName();
			}else{
				// The row just added always carries the current name, so the name field advances
				// after every calculation: New-1 becomes New-2 and P12 becomes P13.
				if(dGView.Rows.Count > 0) 
				{
					if(dGView["point",dGView.Rows.Count - 1].Value.ToString() == uccNNZahyo.KakudoString)
						uccNNZahyo.KakudoString = NextName();
				}
			}
			//---
			PannZaAddFromGrid();
			uccFKZahyo.Focus();

		}
		/// <summary>
		/// Sends the selected row's new point to the host form, at most once per row.
		/// </summary>
		private void BtnToroOnClicked(object obj, EventArgs ea)
		{
			if(!bCalcO) return;
			int iDgRow = dGView.Rows.Count;
			if(!(iDgRow > 0)) return;
			// Needs a current cell. The host must be a frmCalcData, or the cast below throws
			// InvalidCastException.
			int iGRow = dGView.CurrentCell.RowIndex;
			if(!Convert.ToBoolean(dGView["TorokuB", iGRow].Value))
			{
				frmCalcData fFcalc = (frmCalcData)this.ParentForm;
				fFcalc.RetZahyo(dGView["point", iGRow].Value.ToString() 
						,Convert.ToDouble(dGView["NewX", iGRow].Value) 
						,Convert.ToDouble(dGView["NewY", iGRow].Value),0);
				// The flag and the "*" row header mark the row as sent, so clicking again on the
				// same row does nothing.
				dGView["TorokuB", iGRow].Value = "True";
				dGView.Rows[iGRow].HeaderCell.Value = "*";
				fFcalc = null;
			}
		}
		/// <summary>
		/// Resets every field for a new chain but keeps the grid rows.
		/// </summary>
		private void BtnClearOnClicked(object obj, EventArgs ea)
		{
			uccKNZahyo.KakudoString = "";
			uccKXZahyo.KakudoString = "";
			uccKYZahyo.KakudoString = "";
			uccBNZahyo.KakudoString = "";
			uccBXZahyo.KakudoString = "";
			uccBYZahyo.KakudoString = "";
			uccBKZahyo.KakudoString = "";
			uccFKZahyo.KakudoString = "";
			uccLLZahyo.KakudoString = "";
			uccNNZahyo.KakudoString = "";
			uccNXZahyo.KakudoString = "";
			uccNYZahyo.KakudoString = "";
			// Setting Checked in code does not raise the Click handler ChkNorthOnClicked, so the
			// back radio and the move-back button are re-enabled here by hand.
			chkNorth.Checked = false;
			rdoBack.Enabled = true;
			btnMoveBack.Enabled = true;
			//--
			pXmlDocGet();//座標データを調べている
			// pxDoc is replaced by the host form's ZXDocument. It is shown in uccPanel only if it
			// has nodes, otherwise the panel keeps its last drawing.
			if(pxDoc.ChildNodes.Count > 0) uccPanel.GraphXml = pxDoc;
		}
		private void BtnGClsOnClicked(object obj, EventArgs ea)
		{
			// Clearing the rows also clears bCalcO, so registering and printing stay off until the
			// next calculation. uccPanel keeps its last drawing.
			dGView.Rows.Clear();
			bCalcO = false;
		}
		private void ChkHokoOnClicked(object obj, EventArgs ea)
		{
			// The caption follows chkHoko, which IsCalcOK and BtnCalcOnClicked also read to decide
			// whether the angle is a bearing.
			if(chkHoko.Checked)
			{
				uccFKZahyo.ZahyoCaption = "方向角";
			}else{
				uccFKZahyo.ZahyoCaption = "水平角";
			}
		}
		/// <summary>
		/// Steps along the chain: the current station becomes the reference point, and the last
		/// computed point becomes the station. It needs a new-point name, a computed X and a
		/// station name.
		/// </summary>
		private void BtnMoveForeOnClicked(object obj, EventArgs ea)
		{
			if(uccNNZahyo.KakudoString == "") return;
			if(uccNXZahyo.KakudoString == "") return;
			if(uccKNZahyo.KakudoString == "") return;
			//----
			chkNorth.Checked = false;
			// chkNorth was just unchecked in code, which does not run ChkNorthOnClicked, so the
			// back radio is re-enabled explicitly.
			rdoBack.Enabled = true;
			// The station must be copied into the reference fields before it is overwritten below,
			// or the old station would be lost.
			uccBNZahyo.KakudoString = uccKNZahyo.KakudoString;
			uccBXZahyo.KakudoString = uccKXZahyo.KakudoString;
			uccBYZahyo.KakudoString = uccKYZahyo.KakudoString;
			//
			if(dGView.Rows.Count > 0)
			{
				// The station name comes from the last grid row, not from the name field, which
				// BtnCalcOnClicked has already advanced. With an empty grid the old station name
				// stays.
				int iLrow = dGView.Rows.Count - 1;
				uccKNZahyo.KakudoString = dGView["point", iLrow].Value.ToString();
			}
			uccKXZahyo.KakudoString = uccNXZahyo.KakudoString;
			uccKYZahyo.KakudoString = uccNYZahyo.KakudoString;
			if(uccNNZahyo.KakudoString == "") uccNNZahyo.KakudoString = NextName();
			//
			uccNXZahyo.KakudoString = "";
			// The result and input fields are emptied, so the next calculation needs a new angle
			// and distance.
			uccNYZahyo.KakudoString = "";
			uccFKZahyo.KakudoString = "";
			uccLLZahyo.KakudoString = "";
			rdoInput.Checked = true;
			// Recomputes the bearing from the new station back to the old one. From (1000, 2050)
			// to (1000, 2000) gives dSX 0 and dSY -50, so atan2 is 180 and the bearing is 90 - 180
			// + 360 = 270.
			HokokakuKeisan();
		}
		private void BtnMoveBackOnClicked(object obj, EventArgs ea)
		{
			// Swaps the station and reference names and coordinates through sWork, then recomputes
			// the bearing, which turns it by 180 degrees. Both names must be present.
			if(uccBNZahyo.KakudoString == "") return;
			if(uccKNZahyo.KakudoString == "") return;
			string sWork = "";
			sWork = uccKNZahyo.KakudoString;
			uccKNZahyo.KakudoString = uccBNZahyo.KakudoString;
			uccBNZahyo.KakudoString = sWork;
			sWork = uccKXZahyo.KakudoString;
			uccKXZahyo.KakudoString = uccBXZahyo.KakudoString;
			uccBXZahyo.KakudoString = sWork;
			sWork = uccKYZahyo.KakudoString;
			uccKYZahyo.KakudoString = uccBYZahyo.KakudoString;
			uccBYZahyo.KakudoString = sWork;
			rdoInput.Checked = true;
			HokokakuKeisan();
		}
		private void ChkNorthOnClicked(object obj, EventArgs ea)
		{
			// When checked, the reference point becomes "(North)" and its back controls are
			// locked, because there is no real point to swap with or enter.
			if(chkNorth.Checked)
			{
				rdoBack.Enabled = false;
				// Without a station name yet, the user is steered to station entry. The ZahyoY
				// setter then places the north point once Y arrives.
				if(uccKNZahyo.KakudoString == "") rdoFore.Checked = true;
				else rdoInput.Checked = true;
				btnMoveBack.Enabled = false;
				uccBNZahyo.KakudoString = "(North)";
				if(uccKNZahyo.KakudoString != "")
				{
					// 100 units along +X from the station gives bearing 0 under HokokakuKeisan's
					// formula, so 0 is set directly.
					uccBXZahyo.ZahyoValue = uccKXZahyo.ZahyoValue + 100;
					uccBYZahyo.ZahyoValue = uccKYZahyo.ZahyoValue;
					uccBKZahyo.KakudoValue = 0;
				}else{
					// Zero coordinates are used until a station exists. The ZahyoY setter replaces
					// them.
					uccBXZahyo.ZahyoValue = 0;
					uccBYZahyo.ZahyoValue = 0;
				}
			}else{
				// Unchecking restores the back controls and selects back mode so a real reference
				// point can be entered.
				rdoBack.Enabled = true;
				btnMoveBack.Enabled = true;
				rdoBack.Checked = true;
			}
		}
		private void StartUp()
		{
			Color cBC1 = Color.BurlyWood;
			Color cBC2 = Color.BlanchedAlmond;
			// The arguments are top, left, width, height, caption width, two colours, caption,
			// alignment, Ketasu, HyojiType and read-only. Only the angle, distance and new-name
			// fields are editable (false), so station and reference values arrive through the
			// properties or the move buttons.
			UCGroup2Set(ref uccKNZahyo,ref groupBox2, 30,10,95,22,30,cBC1,cBC2,"点名",HorizontalAlignment.Center,3,2,true);
			UCGroup2Set(ref uccKXZahyo,ref groupBox2, 53,10,95,22,20,cBC1,cBC2,"X",HorizontalAlignment.Right,3,0,true);
			UCGroup2Set(ref uccKYZahyo,ref groupBox2, 76,10,95,22,20,cBC1,cBC2,"Y",HorizontalAlignment.Right,3,0,true);
			cBC2 = Color.SeaShell;
			UCGroup2Set(ref uccBNZahyo,ref groupBox2, 30,115,95,22,30,cBC1,cBC2,"点名",HorizontalAlignment.Center,3,2,true);
			UCGroup2Set(ref uccBXZahyo,ref groupBox2, 53,115,95,22,20,cBC1,cBC2,"X",HorizontalAlignment.Right,3,0,true);
			UCGroup2Set(ref uccBYZahyo,ref groupBox2, 76,115,95,22,20,cBC1,cBC2,"Y",HorizontalAlignment.Right,3,0,true);
			UCGroup2Set(ref uccBKZahyo,ref groupBox2, 99,105,105,22,43,cBC1,cBC2,"方向角",HorizontalAlignment.Center,3,1,true);
			cBC2 = Color.MintCream;
			UCGroup2Set(ref uccFKZahyo,ref groupBox2, 125,10,105,22,43,cBC1,cBC2,"水平角",HorizontalAlignment.Center,3,1,false);
			UCGroup2Set(ref uccLLZahyo,ref groupBox2, 148,10,105,22,43,cBC1,cBC2,"距　離",HorizontalAlignment.Right,3,0,false);
			UCGroup2Set(ref uccNNZahyo,ref groupBox2, 171,10,105,22,43,cBC1,cBC2,"新点名",HorizontalAlignment.Center,3,2,false);
			//----
			cBC1 = Color.PaleGoldenrod;
			cBC2 = Color.Moccasin;
			UCGroup2Set(ref uccNXZahyo,ref groupBox3, 18,6,95,22,20,cBC1,cBC2,"X",HorizontalAlignment.Right,3,0,true);
			UCGroup2Set(ref uccNYZahyo,ref groupBox3, 41,6,95,22,20,cBC1,cBC2,"Y",HorizontalAlignment.Right,3,0,true);
			//
			uccPanel.Parent = panel1;
			// The panel fills panel1 below the inputs and stays disabled until PannZaAddFromGrid
			// supplies a drawing.
			uccPanel.Dock = DockStyle.Fill;
			uccPanel.UcBackColor = Color.SandyBrown;
			uccPanel.PnlBackColor = Color.SlateBlue;
			uccPanel.Enabled = false;
			//---
			dGView.BackgroundColor = Color.LightSkyBlue;
			dGView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGView.DefaultCellStyle.BackColor = Color.BlanchedAlmond;
			dGView.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
			dGView.GridColor = Color.Navy;
			// Rows come only from BtnCalcOnClicked.
			dGView.AllowUserToAddRows = false;
			dGView.RowHeadersWidth = 40;
			//--列作る
			DataGridViewTextBoxColumn dGTCol = new DataGridViewTextBoxColumn();
			// Column order matters because print, CSV and SFC code index cells by position. The
			// order is 0 point, 1 Fore, 2 Back, 3 Houkou, 4 Suihei, 5 Length, 6 NewX, 7 NewY, 8
			// ForeX, 9 ForeY, 10 BackX, 11 BackY, 12 TorokuB, 13 DelX, 14 DelY and 15 HoKak.
			dGTCol.HeaderText = "視準点";
			dGTCol.Width = 70;
			dGTCol.Name = "point";
			dGTCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "機械点";
			dGTCol.Width = 70;
			dGTCol.Name = "Fore";
			dGTCol.ReadOnly = true;
			dGTCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "後視点";
			dGTCol.Width = 70;
			dGTCol.Name = "Back";
			dGTCol.ReadOnly = true;
			dGTCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "方向角";
			dGTCol.Width = 70;
			dGTCol.Name = "Houkou";
			dGTCol.ReadOnly = true;
			dGTCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "水平角";
			dGTCol.Width = 70;
			dGTCol.Name = "Suihei";
			dGTCol.ReadOnly = true;
			dGTCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "距離";
			dGTCol.Width = 60;
			dGTCol.Name = "Length";
			dGTCol.ReadOnly = true;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "X座標";
			dGTCol.Width = 70;
			dGTCol.Name = "NewX";
			dGTCol.ReadOnly = true;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "Y座標";
			dGTCol.Width = 70;
			dGTCol.Name = "NewY";
			dGTCol.ReadOnly = true;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "機械X";
			dGTCol.Width = 70;
			dGTCol.Name = "ForeX";
			dGTCol.ReadOnly = true;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "機械Y";
			dGTCol.Width = 70;
			dGTCol.Name = "ForeY";
			dGTCol.ReadOnly = true;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "後視X";
			dGTCol.Width = 70;
			dGTCol.Name = "BackX";
			dGTCol.ReadOnly = true;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "後視Y";
			dGTCol.Width = 70;
			dGTCol.Name = "BackY";
			dGTCol.ReadOnly = true;
			dGView.Columns.Add(dGTCol);
			// The last four columns are hidden. They hold the registration flag and values used
			// only by printing and export.
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "登録";
			dGTCol.Width = 30;
			dGTCol.Name = "TorokuB";
			dGTCol.ReadOnly = true;
			dGTCol.Visible = false;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "DX";
			dGTCol.Width = 50;
			dGTCol.Name = "DelX";
			dGTCol.ReadOnly = true;
			dGTCol.Visible = false;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "DY";
			dGTCol.Width = 50;
			dGTCol.Name = "DelY";
			dGTCol.ReadOnly = true;
			dGTCol.Visible = false;
			dGView.Columns.Add(dGTCol);
			dGTCol = new DataGridViewTextBoxColumn();
			dGTCol.HeaderText = "方向角2";
			dGTCol.Width = 50;
			dGTCol.Name = "HoKak";
			dGTCol.ReadOnly = true;
			dGTCol.Visible = false;
			dGView.Columns.Add(dGTCol);
			dGTCol = null;
			//------
			rdoBack.CheckedChanged += new System.EventHandler(RdoTypeOnCheckChanged);
			// Checking rdoFore after these handlers are attached runs RdoTypeOnCheckChanged, so
			// iInpType starts in step with the radios.
			rdoFore.CheckedChanged += new System.EventHandler(RdoTypeOnCheckChanged);
			rdoInput.CheckedChanged += new System.EventHandler(RdoTypeOnCheckChanged);
			rdoInput.Click += new System.EventHandler(RdoNyuOnClicked);
			btnCalc.Click += new System.EventHandler(BtnCalcOnClicked);
			btnToro.Click += new System.EventHandler(BtnToroOnClicked);
			btnClear.Click += new System.EventHandler(BtnClearOnClicked);
			btnMoveFore.Click += new System.EventHandler(BtnMoveForeOnClicked);
			btnMoveBack.Click += new System.EventHandler(BtnMoveBackOnClicked);
			btnGCls.Click += new System.EventHandler(BtnGClsOnClicked);
			//
			rdoFore.Checked = true;
			// The check boxes use Click rather than CheckedChanged, so code that sets Checked
			// bypasses these handlers.
			chkHoko.Click += new System.EventHandler(ChkHokoOnClicked);
			chkNorth.Click += new System.EventHandler(ChkNorthOnClicked);
			//ToolTip設定
			ToolTip ttKansu = new ToolTip();
			// The tooltip object is kept alive by its association with the controls after the
			// local reference is dropped.
			ttKansu.SetToolTip(btnCalc,"現在の器械点バックから計算します");
			ttKansu.SetToolTip(btnClear,"器械点や入力値をリセットします");
			ttKansu.SetToolTip(btnGCls,"グリッドのデータを全て消去します");
			ttKansu.SetToolTip(btnMoveBack,"器械点とバックを入れ替えます");
			ttKansu.SetToolTip(btnMoveFore,"器械点をバックにし、視準点に器械を移動します");
			ttKansu.SetToolTip(btnToro,"計算結果を座標一覧に登録します");
			ttKansu.SetToolTip(chkHoko,"夾角ではなく正式な方向角を入れるとき");
			ttKansu.SetToolTip(chkNorth,"登録座標ではなく仮の北をバックにするとき");
			ttKansu = null;
			//---
		}
		private void UCGroup2Set(
							  ref  uccTextZahyo ucTZ
								  , ref GroupBox gBox
								  , int iTop
								  , int iLeft
								  , int iWidth
								  , int iHeight
								  , int iCWidth
								  , Color cBack
								  , Color cCBack
								  , string sCaps
								  , HorizontalAlignment hAlign
								  , int iKet
								  , int iType
								  , bool bRead)
		{
			// ucTZ and gBox are passed by ref, but only their members are set.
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
		//計算できるかのチェック
		private bool IsCalcOK()
		{
			// A calculation needs input mode, station X and Y, an angle and a distance. Unless the
			// angle is itself a bearing, it also needs the reference X, Y and bearing. Only
			// whether the text is empty is checked.
			bool bResult = true;
			if(!rdoInput.Checked) bResult = false;
			if(uccKXZahyo.KakudoString == "") bResult = false;
			if(uccKYZahyo.KakudoString == "") bResult = false;
			if(!chkHoko.Checked)
			{
				if(uccBXZahyo.KakudoString == "") bResult = false;
				if(uccBYZahyo.KakudoString == "") bResult = false;
				if(uccBKZahyo.KakudoString == "") bResult = false;
			}
			if(uccFKZahyo.KakudoString == "") bResult = false;
			if(uccLLZahyo.KakudoString == "") bResult = false;

			return bResult;
		}
		//登録できるかのチェック
		private bool IsToroOK()
		{
			// True only when the new point has a name and both coordinates.
			bool bResult = true;
			if(uccNNZahyo.KakudoString == "") bResult = false;
			if(uccNXZahyo.KakudoString == "") bResult = false;
			if(uccNYZahyo.KakudoString == "") bResult = false;
			return bResult;
		}
		//テキストデータ新点名作成
		private string NextName()
		{
			string sStr = "";
			// An empty field draws from iNewNum: the first call gives New-1, the next New-2.
			if(uccNNZahyo.KakudoString == "")
			{
				iNewNum ++;
				sStr = "New-" + Convert.ToString(iNewNum);
			}else{
				// Otherwise the trailing run of digit characters is found and incremented, and the
				// prefix is kept.
				int iLeng = 0;
				int iRoop = 0;
				int i2L = 0;
				bool bNumber = false;
				iLeng = uccNNZahyo.KakudoString.Length;
				i2L = iLeng;
				for(iRoop = iLeng -1;iRoop >= 0;iRoop--)
				{
					i2L --;
					// Codes 48 to 57 are the characters '0' to '9'. The scan runs right to left
					// and stops at the first non-digit.
					switch(Convert.ToInt32(Convert.ToChar(uccNNZahyo.KakudoString.Substring(iRoop,1))))
					{
						case 48: case 49: case 50: case 51: case 52:
						case 53: case 54: case 55: case 56: case 57:
							bNumber = false;
							break;
						default : 
							bNumber = true;
							break;
					}
					if(bNumber)
						break;
				}
				// i2L ends at the index where the trailing digits start. For "P12" the scan stops
				// on 'P' at index 0, so i2L becomes 1.
				if(bNumber) i2L ++;
				// No trailing digits, so "1" is appended: "A" gives "A1".
				if(iLeng == i2L)
				{
					sStr = uccNNZahyo.KakudoString + "1";
				}else{
					// "P12" splits into "P" and 12, giving "P13". "New-9" gives "New-10". An
					// all-digit name like "123" has an empty prefix and gives "124".
					sStr = uccNNZahyo.KakudoString.Substring(0,i2L);
					int iNext = Convert.ToInt32(uccNNZahyo.KakudoString.Substring(i2L
						,iLeng-i2L)) + 1;
					sStr = sStr + iNext.ToString();
				}
			}
			return sStr;
		}
		//ひとつ前の座標情報
		private void pXmlDocGet()
		{
			// The host must be a frmCalcData, or the cast throws.
			frmCalcData fFC = (frmCalcData)this.ParentForm;
			pxDoc = fFC.ZXDocument;
			fFC = null;
		}
		//方向角再計算
		private void HokokakuKeisan()
		{
			double dKX2 = uccKXZahyo.ZahyoValue;
			double dKY2 = uccKYZahyo.ZahyoValue;
			double dBX2 = uccBXZahyo.ZahyoValue;
			double dBY2 = uccBYZahyo.ZahyoValue;

			// The bearing is measured clockwise from +X toward +Y, in degrees within [0, 360).
			double dSX = dBX2 - dKX2;
			double dSY = dBY2 - dKY2;
			// atan2(dSX, dSY) is the angle from +Y, so 90 minus it is the angle from +X. Due +X
			// (dSX 100, dSY 0) gives 0, due +Y gives 90, due -X gives 180, and due -Y gives -90,
			// which becomes 270.
			double dHoukaku = 90- Math.Atan2(dSX,dSY) * 180 / Math.PI;
			if(dHoukaku < 0) dHoukaku += 360;
			// atan2(0, 0) returns 0, which would give 90, so coincident points are forced to 0.
			if(dSX == 0 && dSY == 0) dHoukaku = 0;
			uccBKZahyo.KakudoValue = dHoukaku;
			// A changed bearing invalidates the last result.
			bCalcO = false;

		}
		private double HokokakuKeisan(double dKX
										, double dKY
										, double dBX
										, double dBY)
		{
			// Same formula as the parameterless overload, but as a pure function of four
			// coordinates that touches no fields and leaves bCalcO alone.
			double dSX = dBX - dKX;
			double dSY = dBY - dKY;
			double dHoukaku = 90- Math.Atan2(dSX,dSY) * 180 / Math.PI;
			if(dHoukaku < 0) dHoukaku += 360;
			if(dSX == 0 && dSY == 0) dHoukaku = 0;
			return dHoukaku;
		}
		//xml作成(結果用)
		public PrintDocument ResultPrintDocumentGet()
		{
			// Returns an empty PrintDocument unless a calculation has run. Otherwise it builds the
			// page layout XML from the grid, renders it through PrinDocMake and keeps the XML in
			// ppDoc and its name in sDocumentName.
			PrintDocument pResPdoc = new PrintDocument();
			clsXmlDocMake cXml = new clsXmlDocMake();
			PrinDocMake pPrD = new PrinDocMake();
			string sWork = "";
			string sTitle = "";
			string sDate = "";
			string sPage = "";
			string sKikai = "";
			string sKikai2 = "";
			string sBack = "";
			string sBack2 = "";
			int iPageNum = 0;
			int iBango = 0;//測点番号
			int iTategyo = 0;//縦に入る行数
			int iForm = 0;//フォームコピー番号

			sTitle = "トラバース計算書";
			// bSetKan[3] adds the date and bSetKan[4] adds the time to the page header.
			if(bSetKan[3]) sDate = DateTime.Now.ToLongDateString();
			if(bSetKan[4]) sDate = sDate + "  " + DateTime.Now.ToLongTimeString();
			if(bCalcO)
			{
				// The document order is declaration, root, version and settings, then the pages,
				// then MakeItems(true) and the closing MakeRootElement call.
				cXml.MakeDeclaration();
				cXml.MakeRootElement("chohyo");
				cXml.MakeVersion("2.0");
				cXml.MakeSettings("A4","true","false","default","1","false");
				//------------------------
				iPageNum = 0;//ページ番号
				iBango = 0;//測点番号
				sKikai2 = "";
				sBack2 = "";
				// bSetKan[5] selects section layout. A section is a run of consecutive rows with
				// the same station and reference names, and each section gets its own page area
				// and plot.
				if(bSetKan[5])			//器械点により幕を区切る
				{
					//---------------------
					int iMkbnNum = 0;
					// First pass: count the sections. The empty starting names make the first row
					// open section 1. Station and reference names A/B,A/B,A/B,C/A,C/A give 2
					// sections.
					sKikai = "";
					sKikai2 = "";
					sBack = "";
					sBack2 = "";
					int[] iZyunze;
					//幕単位を求める
					for(int iRoop = 0;iRoop < dGView.Rows.Count;iRoop++)
					{
						sKikai = dGView["Fore",iRoop].Value.ToString();
						sBack = dGView["Back",iRoop].Value.ToString();
						if(sKikai != sKikai2 || sBack != sBack2) iMkbnNum ++;
						sKikai2 = sKikai;
						sBack2 = sBack;
					}
					iZyunze = new int[iMkbnNum];
					for(int iRoop = 0;iRoop < iMkbnNum;iRoop++) iZyunze[iRoop] = 0;
					iMkbnNum = 0;
					sKikai = "";
					// Second pass: record each section's row count. For the example, row 3 changes
					// names, so iZyunze[0] = 3 - 0 = 3 and iBango moves to 3. The line after the
					// loop sets iZyunze[1] = 5 - 3 = 2.
					sKikai2 = dGView["Fore",0].Value.ToString();
					sBack = "";
					sBack2 = dGView["Back",0].Value.ToString();
					//幕の行数を求める。
					for(int iRoop = 0;iRoop < dGView.Rows.Count;iRoop++)
					{
						sKikai = dGView["Fore",iRoop].Value.ToString();
						sBack = dGView["Back",iRoop].Value.ToString();
						if(sKikai != sKikai2 || sBack != sBack2)
						{
							iZyunze[iMkbnNum] = iRoop - iBango;
							iMkbnNum ++;
							iBango = iRoop;
						}
						sKikai2 = sKikai;
						sBack2 = sBack;
					}
					// After this, iMkbnNum is the index of the last section, not the count, which
					// is why the page loop below runs while iForm <= iMkbnNum.
					iZyunze[iMkbnNum] = dGView.Rows.Count - iBango;
					//----
					int iArea = 0;//機械点でまとめて一つの図と位置の箱
					int[] iPlace1 = new int[3];
					int iStart = 0;
					int iEnds = 0;
					int iGgoHikari = 0;
					int iGgoHikari2 = 0;
					int iArea2 = 0;
					bool bIkkatsuB = false;
					bool bGoControl = false;
					iBango = 0;
					sKikai = "";
					sBack = "";
					for(iForm = 0;iForm <= iMkbnNum;iForm++)
					{
						// Each section after the first starts on a new page.
						if(iForm > 0) cXml.NewPageMake();
						iArea = iZyunze[iForm];
						// iStart and iGgoHikari2 are the section's first and last rows for its
						// plot. iArea2 is the next section's first row, used when two sections
						// share a page.
						iStart = iGgoHikari;
						iGgoHikari2 = iStart + iArea - 1;
						iArea2 = iGgoHikari2 + 1;
						while(iArea > 26)
						{
							// A section over 26 rows is printed 26 rows per full page. A 30-row
							// section prints rows 0 to 25, leaving iArea 4 for the code below.
							iPlace1[0] = iGgoHikari;
							iPlace1[1] = iPlace1[0] + 26;
							iBango = 0;
							for(int iRoop = iPlace1[0];iRoop < iPlace1[1];iRoop++)
							{
								if(iBango == 0)
								{
									iPageNum ++;
									sPage = "Page :  " + iPageNum.ToString();
									if(iRoop < dGView.Rows.Count) PrnPageHead(cXml, 27, sTitle, sPage, sDate);
								}
								sKikai2 = dGView[1,iRoop].Value.ToString();
								sBack2 = dGView[2,iRoop].Value.ToString();
								if(sKikai2 != sKikai || sBack2 != sBack)
								{
									iTategyo = iBango * 6 + 33;
									PrnPageForm(cXml, sKikai2, sBack2, iRoop, iTategyo);
									iBango ++;
								}
								iTategyo = iBango * 6 + 33;
								PrnPageForm(cXml, sKikai2, iRoop, iTategyo);
								sKikai = sKikai2;
								sBack = sBack2;
								iBango ++;

							}
							// The printed rows are consumed, and the next chunk starts on a new
							// page.
							iArea -= 26;
							iGgoHikari += 26;
							cXml.NewPageMake();
						}
						//
						iBango = 0;
						iPlace1[0] = iGgoHikari;
						bGoControl = false;
						bIkkatsuB = false;
						// A remainder of 13 rows or more fills a 27-line page, and its plot goes
						// on a page of its own.
						if(iArea >= 13 )
						{
							iPageNum ++;
							sPage = "Page :  " + iPageNum.ToString();
							PrnPageHead(cXml, 27, sTitle, sPage, sDate);
							bIkkatsuB = true;
						}else{
							// A smaller remainder may share a half page with the next section if
							// the two together are at most 12 rows. Sections of 3 and 2 rows
							// combine to 5, so they print together with two plots side by side,
							// and iForm skips the second section.
							if(iForm < iMkbnNum)
							{
								iArea += iZyunze[iForm + 1];
								if(iArea > 12)
								{
									iArea -= iZyunze[iForm + 1];
								}else{
									// The combined section ends at iEnds. For 3 and 2 rows from
									// row 0, iArea2 is 3 and iEnds is 3 + 2 - 1 = 4.
									bGoControl = true;
									
									iEnds = iArea2 + iZyunze[iForm + 1] - 1;
									iForm ++;
								}
							}
							iPageNum ++;
							sPage = "Page :  " + iPageNum.ToString();
							// A half-page frame with 13 lines leaves room for the plot below it.
							PrnPageHead(cXml, 13, sTitle, sPage, sDate);
								
						}
						// iPlace1 spans the rows printed on this page, and iGgoHikari moves past
						// them for the next section.
						iPlace1[1] = iPlace1[0] + iArea;
						iGgoHikari = iPlace1[1];
						for(int iRoop = iPlace1[0];iRoop < iPlace1[1];iRoop++)
						{
							sKikai2 = dGView[1,iRoop].Value.ToString();
							sBack2 = dGView[2,iRoop].Value.ToString();
							if(sKikai2 != sKikai || sBack2 != sBack)
							{
								iTategyo = iBango * 6 + 33;
								PrnPageForm(cXml, sKikai2, sBack2, iRoop, iTategyo);
								iBango ++;
							}
							iTategyo = iBango * 6 + 33;
							PrnPageForm(cXml, sKikai2, iRoop, iTategyo);
							sKikai = sKikai2;
							sBack = sBack2;
							iBango ++;

						}
						if(bIkkatsuB)
						{
							cXml.NewPageMake();
							iPageNum ++;
							sPage = "Page :  " + iPageNum.ToString();
							// A frame with 0 lines draws only the header band, leaving the page
							// free for the plot.
							PrnPageHead(cXml, 0, sTitle, sPage, sDate);
						}
//グラフ作りまーす
						PrnGraphMake(cXml, iStart, iGgoHikari2, false, bIkkatsuB);
						if(bGoControl) PrnGraphMake(cXml, iArea2, iEnds, true, bIkkatsuB);

					}
				}else{
					// Continuous layout: all rows flow on 27-line pages, with a station line
					// wherever the station or reference name changes.
					for(iForm = 0;iForm < dGView.Rows.Count;iForm++)
					{
						if(iBango == 0)
						{
							// iBango is the line counter on the current page, and 0 means a page
							// must be started.
							if(iForm > 0) cXml.NewPageMake();
							iPageNum ++;
							sPage = "Page :  " + iPageNum.ToString();
							if(iForm < dGView.Rows.Count) PrnPageHead(cXml, 27, sTitle, sPage, sDate);
						}
						sKikai = dGView[1,iForm].Value.ToString();
						sBack = dGView[2,iForm].Value.ToString();
						if(sKikai != sKikai2 || sBack != sBack2)
						{
							iTategyo = iBango * 6 + 33;
							PrnPageForm(cXml, sKikai, sBack, iForm, iTategyo);
							iBango ++;
							// A station line that fills the 27th line forces a new page before its
							// first point line.
							if(iBango == 27)
							{
								cXml.NewPageMake();
								iPageNum ++;
								sPage = "Page :  " + iPageNum.ToString();
								if(iForm < dGView.Rows.Count) PrnPageHead(cXml, 27, sTitle, sPage, sDate);
								iBango = 0;
							}
						}
						iTategyo = iBango * 6 + 33;
						PrnPageForm(cXml, sKikai, iForm, iTategyo);
						sKikai2 = sKikai;
						sBack2 = sBack;
						iBango ++;
						// Filling the 27th line resets the counter, so the next row opens a new
						// page at the top of the loop.
						if(iBango == 27)
						{
							iBango = 0;
						}
					}
				}
				cXml.MakeItems(true);//写真とCSV・SFCファイル保存用記録
				// The document name is a fourteen-digit timestamp: a four-digit year, then two
				// digits each for month, day, hour, minute and second.
				sWork = sWork + DateTime.Now.Year.ToString() 
					+ DateTime.Now.Month.ToString("00")
					+ DateTime.Now.Day.ToString("00") 
					+ DateTime.Now.Hour.ToString("00")
					+ DateTime.Now.Minute.ToString("00") 
					+ DateTime.Now.Second.ToString("00");
				cXml.MakeRootElement();
				//-------
				pPrD.XDocument = cXml.XDocument;
				// The finished XML is handed to PrinDocMake, and ReturnPrintDocument produces the
				// PrintDocument read from PDocument.
				pPrD.DocumentName = sWork;
				pPrD.ReturnPrintDocument();
				pResPdoc = pPrD.PDocument;
				//----
				ppDoc = cXml.XDocument;
				// Kept for InsatsuUseDocumentName and InsatsuUseXmlDocument, so both are valid
				// only after a print build.
				sDocumentName = sWork;
				//----
				cXml = null;
				pPrD = null;
			}
			return pResPdoc;

		}
		//新ページ書くよーー
		private void PrnPageHead(clsXmlDocMake cXml
								,int iGyoNum
								,string sTitle
								,string sPage
								,string sHiduke)
		{
			// Starts a page item and draws the table frame for iGyoNum lines, the column rules,
			// the title, the page and date text, and the column headings.
			int iGrow = 0;

			cXml.MakeItems(false);
			//枠作り
			cXml.AddItems("lineset","black,,0.25");
			// The last box value is iGrow. 13 lines give 13 * 6 + 8 = 86, 0 lines give 8, and 27
			// lines take the else branch and give 170, which equals 27 * 6 + 8.
			if(iGyoNum < 22) iGrow = iGyoNum * 6 + 8;
				else iGrow = 170;
			cXml.AddItems("box","1,12,25,272," + iGrow.ToString());
			//中身罫線作り
			cXml.AddItems("lineset","black,,0.2");
			// This rule at 33 separates the heading band from the first line.
			cXml.AddItems("line","12,33,284,33");
			cXml.AddItems("lineset","black,,0.13");
			// Horizontal rules between lines sit at 33 + 6i. The loop leaves iGrow at the last
			// rule, and adding 6 reaches the bottom of the last line: 111 for 13 lines.
			for(int i = 1;i < iGyoNum;i++)
			{
				iGrow = i * 6 + 33;
				cXml.AddItems("line","12," + iGrow.ToString() + ",284," + iGrow.ToString());
			}
			iGrow += 6;
			// With 0 lines the loop never runs, so iGrow would be 8 + 6. The vertical rules are
			// therefore cut at the heading band instead.
			if(iGyoNum == 0) iGrow = 33;
			// The column boundaries at 40, 68, 96, 124, 146, 168, 190, 218 and 246 match the x
			// positions of the headings and of the cell text in PrnPageForm.
			cXml.AddItems("line","40,25,40," + iGrow.ToString());
			cXml.AddItems("line","68,25,68," + iGrow.ToString());
			cXml.AddItems("line","96,25,96," + iGrow.ToString());
			cXml.AddItems("line","124,25,124," + iGrow.ToString());
			cXml.AddItems("line","146,25,146," + iGrow.ToString());
			cXml.AddItems("line","168,25,168," + iGrow.ToString());
			cXml.AddItems("line","190,25,190," + iGrow.ToString());
			cXml.AddItems("line","218,25,218," + iGrow.ToString());
			cXml.AddItems("line","246,25,246," + iGrow.ToString());

			//タイトル部分
			cXml.AddItems("font","ＭＳ ゴシック, 15, 2,");
			// The title is centred, while the page and date text use "far" format.
			cXml.AddItems("textformat","center,center,false");
			cXml.AddItems("text",sTitle, "80,15;130,9", "");
			cXml.AddItems("font",", 10, 1,");
			cXml.AddItems("textformat","far,,");
			if(sPage != "") cXml.AddItems("text",sPage, "220,10;65,6", "");//page
			if(sHiduke != "") cXml.AddItems("text",sHiduke, "200,17;85,7", "");//Date
			cXml.AddItems("textformat","center,,");
			//縦軸文字部分
			cXml.AddItems("text","器械点", "13,26;26,7", "");
			// Headings span 26 to 33, above the first line at 33.
			cXml.AddItems("text","視準点", "41,26;26,7", "");
			cXml.AddItems("text","水平角", "69,26;26,7", "");
			cXml.AddItems("text","方向角", "97,26;26,7", "");
			cXml.AddItems("text","距 離", "125,26;20,7", "");
			cXml.AddItems("text","Δ Ｘ", "147,26;20,7", "");
			cXml.AddItems("text","Δ Ｙ", "169,26;20,7", "");
			cXml.AddItems("text","Ｘ 座 標", "191,26;26,7", "");
			cXml.AddItems("text","Ｙ 座 標", "219,26;26,7", "");
			cXml.AddItems("text","測　　点", "247,26;36,7", "");

		}
		//新ページ文字書きます
		private void PrnPageForm(clsXmlDocMake cXml
									,string sKikai
									,string sBack
									,int i
									,int iTate)
		{
			// Writes a section's station line: the station name, the reference name, the station
			// name again in the last column, the reference bearing and the station coordinates.
			string sStr = "";

			cXml.AddItems("textformat","near,,");
			cXml.AddItems("text",sKikai, "13," + iTate.ToString() + ";26,7","");
			cXml.AddItems("text",sBack, "41," + iTate.ToString() + ";26,7","");
			cXml.AddItems("text",sKikai, "247," + iTate.ToString() + ";36,7","");
			cXml.AddItems("textformat","far,,");
			sStr = dGView[3,i].Value.ToString();
			// Splits packed angle text into three dash-separated parts. "90.3000" becomes
			// "90-30-00" and "123.4512" becomes "123-45-12". Empty text is left as is.
			if(sStr != "") sStr = sStr.Substring(0,sStr.Length-5) + "-" + sStr.Substring(sStr.Length-4,2)
				+ "-" + sStr.Substring(sStr.Length-2,2);
			cXml.AddItems("text",sStr, "97," + iTate.ToString() + ";24,7","");
			sStr = dGView[8,i].Value.ToString();
			cXml.AddItems("text",sStr, "191," + iTate.ToString() + ";25,7","");
			sStr = dGView[9,i].Value.ToString();
			cXml.AddItems("text",sStr, "219," + iTate.ToString() + ";25,7","");

		}
		/// <summary>
		/// Writes one point line: the station name, the point name in both name columns, the
		/// entered angle, the bearing from HoKak, the distance, the dX and dY offsets and the new
		/// coordinates.
		/// </summary>
		private void PrnPageForm(clsXmlDocMake cXml
									,string sKikai
									,int i
									,int iTate)
		{
			string sStr = "";

			cXml.AddItems("textformat","near,,");
			cXml.AddItems("text",sKikai, "13," + iTate.ToString() + ";26,7","");
			sStr = dGView[0,i].Value.ToString();
			cXml.AddItems("text",sStr, "41," + iTate.ToString() + ";26,7","");
			cXml.AddItems("text",sStr, "247," + iTate.ToString() + ";36,7","");
			cXml.AddItems("textformat","far,,");
			sStr = dGView[4,i].Value.ToString();
			// Unlike the bearing in the other overload, these cells are split without an empty
			// check, so each must hold at least five characters. HoKak always does, because of its
			// "0.0000" format.
			sStr = sStr.Substring(0,sStr.Length-5) + "-" + sStr.Substring(sStr.Length-4,2)
				+ "-" + sStr.Substring(sStr.Length-2,2);
			cXml.AddItems("text",sStr, "69," + iTate.ToString() + ";24,7","");
			sStr = dGView[15,i].Value.ToString();
			sStr = sStr.Substring(0,sStr.Length-5) + "-" + sStr.Substring(sStr.Length-4,2)
				+ "-" + sStr.Substring(sStr.Length-2,2);
			cXml.AddItems("text",sStr, "97," + iTate.ToString() + ";24,7","");
			sStr = dGView[5,i].Value.ToString();
			cXml.AddItems("text",sStr, "125," + iTate.ToString() + ";19,7","");
			sStr = dGView[13,i].Value.ToString();
			cXml.AddItems("text",sStr, "147," + iTate.ToString() + ";19,7","");
			sStr = dGView[14,i].Value.ToString();
			cXml.AddItems("text",sStr, "169," + iTate.ToString() + ";19,7","");
			sStr = dGView[6,i].Value.ToString();
			cXml.AddItems("text",sStr, "191," + iTate.ToString() + ";25,7","");
			sStr = dGView[7,i].Value.ToString();
			cXml.AddItems("text",sStr, "219," + iTate.ToString() + ";25,7","");

		}
		//グラフ作りましょ
		private void PrnGraphMake(clsXmlDocMake cXml
									, int iStart
									, int iEnd
									, bool bDouble
									, bool bGorgo)
		{
			// Plots one section: the reference point, a blue line to the station, then a black
			// line from the station to each new point in rows iStart to iEnd, each labelled with
			// its name.
			double dCentX = 0;//中心Ｘ座標
			double dCentY = 0;//中心Ｙ座標
			double dWari = 0;//割合
			double dX = 0;
			double dY = 0;
			double dX2 = 0;
			double dY2 = 0;
			double dDefX = 0;//原点座標Ｘ
			double dDefY = 0;//原点座標Ｙ
			string sRet = "";
			string sStr = "";


			PrnGraphUseCenterCalc(ref dCentX, ref dCentY,ref dWari,iStart,iEnd);
			// The plot's centre on the page is x 75 and y 155, moved to x 210 for a second section
			// and to y 80 on a plot-only page.
			dDefY = 155;
			dDefX = 75;
			if(bDouble) dDefX = 210;
			if(bGorgo) dDefY = 80;
//----------
			cXml.AddItems("font",", 10, 1,");
			cXml.AddItems("textformat","near,,");
			cXml.AddItems("lineset","blue,,0.1");
			// Without reference coordinates, for example when the bearing was entered directly,
			// the reference mark falls on the station.
			dX2 = Convert.ToDouble(dGView["ForeX",iStart].Value);		//後視点なし（方向角入力）は器械点に
			dY2 = Convert.ToDouble(dGView["ForeY",iStart].Value);
			if(dGView["BackX",iStart].Value.ToString() != "") dX2 = Convert.ToDouble(dGView["BackX",iStart].Value);
			if(dGView["BackY",iStart].Value.ToString() != "") dY2 = Convert.ToDouble(dGView["BackY",iStart].Value);
			// X maps to page y with its sign flipped, and Y maps to page x. With centre (1000,
			// 2000), scale 2 and a point at (1020, 2010), page x is 10 / 2 + 75 = 80 and page y is
			// -20 / 2 + 155 = 145.
			dX2 = -(dX2 - dCentX) / dWari + dDefY;
			dY2 = (dY2 - dCentY) / dWari + dDefX;
			// Page positions are written as x then y.
			sRet = dY2 + "," + dX2;
			sStr = dGView["Back",iStart].Value.ToString();
			cXml.AddItems("text",sStr,sRet + ";26,5","");
			//
			dX = Convert.ToDouble(dGView["ForeX",iStart].Value);
			dY = Convert.ToDouble(dGView["ForeY",iStart].Value);
			dX = -(dX - dCentX) / dWari + dDefY;
			dY = (dY - dCentY) / dWari + dDefX;
			cXml.AddItems("line", sRet + "," + dY + "," + dX);
			// sRet keeps the station's page position, so every line in the loop starts from the
			// first row's station, which is the same for the whole section.
			sRet = dY + "," + dX;
			sStr = dGView["Fore",iStart].Value.ToString();
			cXml.AddItems("text",sStr,sRet + ";26,5","");

			cXml.AddItems("lineset","black,,0.15");
			for(int i = iStart;i <= iEnd;i++)
			{
				dX = Convert.ToDouble(dGView["NewX",i].Value);
				dY = Convert.ToDouble(dGView["NewY",i].Value);
				dX = -(dX - dCentX) / dWari + dDefY;
				dY = (dY - dCentY) / dWari + dDefX;
				cXml.AddItems("line", sRet + "," + dY + "," + dX);
				sStr = dGView["point",i].Value.ToString();
				cXml.AddItems("text",sStr,dY + "," + dX + ";26,5","");
			}


		}
		//グラフ表示用計算
		private void PrnGraphUseCenterCalc(ref double dCentX
											, ref double dCentY
											, ref double dWari
											, int iStart
											, int iEnd)
		{
			// Finds the centre and the units-per-page-unit scale that fit every new, station and
			// reference point of rows iStart to iEnd.
			double dMaxX = 0;
			double dMaxY = 0;
			double dMinX = 0;
			double dMinY = 0;
			double dX = 0;
			double dY = 0;
			//
			dMaxX = Convert.ToDouble(dGView["NewX",iStart].Value);
			dMaxY = Convert.ToDouble(dGView["NewY",iStart].Value);
			dMinX = dMaxX;
			dMinY = dMaxY;
			for(int i = iStart;i <= iEnd;i++)
			{
				dX = Convert.ToDouble(dGView["NewX",i].Value);
				dY = Convert.ToDouble(dGView["NewY",i].Value);
				dMaxX = Math.Max(dMaxX,dX);
				dMaxY = Math.Max(dMaxY,dY);
				dMinX = Math.Min(dMinX,dX);
				dMinY = Math.Min(dMinY,dY);
				dX = Convert.ToDouble(dGView["ForeX",i].Value);
				dY = Convert.ToDouble(dGView["ForeY",i].Value);
				dMaxX = Math.Max(dMaxX,dX);
				dMaxY = Math.Max(dMaxY,dY);
				dMinX = Math.Min(dMinX,dX);
				dMinY = Math.Min(dMinY,dY);
				// An empty reference X keeps dX at the station X just read.
				if(dGView["BackX",i].Value.ToString() != "") dX = Convert.ToDouble(dGView["BackX",i].Value);	//後視点なしは器械点のまま
				if(dGView["BackY",i].Value.ToString() != "") dY = Convert.ToDouble(dGView["BackY",i].Value);
				dMaxX = Math.Max(dMaxX,dX);
				dMaxY = Math.Max(dMaxY,dY);
				dMinX = Math.Min(dMinX,dX);
				dMinY = Math.Min(dMinY,dY);
			}
			// The centre is the midpoint of the bounding box.
			dCentX = (dMaxX + dMinX) / 2;
			dCentY = (dMaxY + dMinY) / 2;
			// X spread must fit 75 page units and Y spread 120. X spanning 150 and Y spanning 120
			// give 2 and 1, so the scale is 2.
			dX = (dMaxX - dMinX) / 75;
			dY = (dMaxY - dMinY) / 120;
			dWari = Math.Max(dX,dY);
			// A single point or identical points give zero spread, so the scale becomes 1 to avoid
			// dividing by zero.
			if(dWari == 0) dWari = 1;
		}
		//環境設定
		public void KankyoSentai(bool[] bSet)
		{
			// The array is kept by reference, not copied. ResultPrintDocumentGet reads indexes 3,
			// 4 and 5, so it needs at least six elements.
			bSetKan = bSet;
		}
		//csv形式で取る
		public XmlDocument CsvUseDocumentMake()
		{
			// Builds a "csvuse" document with a heading row, then one station row per name change
			// and one row per grid row. Every row has ten comma-separated fields.
			string sItem1 = "";
			string sItem2 = "";
			string sItem3 = "";
			string str1 = "";
			string str2 = "";
			string strSok = "";
			string strSok2 = "";
			// This replaces the shared pxDoc, including any document loaded by BtnClearOnClicked.
			pxDoc = new XmlDocument();
			clsXmlDocMake cXml = new clsXmlDocMake();
			cXml.MakeDeclaration();
			cXml.MakeRootElement("csvuse");
			cXml.AddItem1("row","器械点,視準点,水平角,方向角,距離,ΔＸ,ΔＹ,Ｘ座標,Ｙ座標,測点");
			for(int i = 0;i < dGView.Rows.Count;i ++)
			{
				// Commas inside names, ASCII or full-width, become "_" so they cannot split
				// fields. Other cells are written as they stand.
				strSok = SokutenCommaEscape(dGView[1,i].Value.ToString(),"_");
				strSok2 = SokutenCommaEscape(dGView[2,i].Value.ToString(),"_");
				sItem1 = "";
				// A station row leaves the angle, distance and offset fields empty and ends with
				// the station name: station, reference, "", bearing, "", "", "", X, Y, station.
				if(strSok != str1 || strSok2 != str2)
				{
					sItem1 = strSok + "," + strSok2 + ",,";
					sItem3 = dGView[3,i].Value.ToString();
					if(sItem3 != "") sItem3 = sItem3.Substring(0,sItem3.Length-5) + "-"
						+ sItem3.Substring(sItem3.Length-4,2) + "-"
						+ sItem3.Substring(sItem3.Length-2,2);
					sItem1 = sItem1 + sItem3 + ",,,,"
						+ dGView[8,i].Value.ToString() + "," 
						+ dGView[9,i].Value.ToString() + "," + strSok;
					cXml.AddItem1("row",sItem1);
				}
				// A point row fills all ten fields: station, point, angle, bearing, distance, dX,
				// dY, new X, new Y, point.
				sItem2 = SokutenCommaEscape(dGView[0,i].Value.ToString(),"_");
				sItem1 = strSok + "," + sItem2 + ",";
				sItem3 = dGView[4,i].Value.ToString();
				sItem1 = sItem1 + sItem3.Substring(0,sItem3.Length-5) + "-"
					+ sItem3.Substring(sItem3.Length-4,2) + "-"
					+ sItem3.Substring(sItem3.Length-2,2) + ",";
				sItem3 = dGView[15,i].Value.ToString();
				sItem1 = sItem1 + sItem3.Substring(0,sItem3.Length-5) + "-"
					+ sItem3.Substring(sItem3.Length-4,2) + "-"
					+ sItem3.Substring(sItem3.Length-2,2) + ","
					+ dGView[5,i].Value.ToString() + "," 
					+ dGView[13,i].Value.ToString() + "," 
					+ dGView[14,i].Value.ToString() + "," 
					+ dGView[6,i].Value.ToString() + "," 
					+ dGView[7,i].Value.ToString() + "," + sItem2;
				cXml.AddItem1("row",sItem1);
				str1 = strSok;
				str2 = strSok2;
			}
			cXml.MakeRootElement();
			pxDoc = cXml.XDocument;
			cXml = null;
			//---------------
			return pxDoc;
		}

		//ＳＦＣファイル作成
		public XmlDocument SfcUseDocumentMake()
		{
			// Builds an "sfcuse" document: on each station or reference name change it writes an
			// LB row with the station coordinates and an LC row with the reference coordinates,
			// then an LF row with each new point. Names are not escaped here.
			string sItem1 = "";
			string sItem2 = "";
			string str1 = "";
			string str2 = "";
			string strSok = "";
			string strSok2 = "";
			pxSfc = new XmlDocument();
			clsXmlDocMake cXml = new clsXmlDocMake();
			cXml.MakeDeclaration();
			cXml.MakeRootElement("sfcuse");
			for(int i = 0;i < dGView.Rows.Count;i ++)
			{
				strSok = dGView[1,i].Value.ToString();
				strSok2 = dGView[2,i].Value.ToString();
				if(strSok != str1 || strSok2 != str2)
				{
					sItem1 = "LB," + strSok + "," 
						+ dGView[8,i].Value.ToString() + ","
						+ dGView[9,i].Value.ToString();
					cXml.AddItem1("row",sItem1);
					sItem1 = "LC," + strSok2 + "," 
						+ dGView[10,i].Value.ToString() + ","
						+ dGView[11,i].Value.ToString();
					cXml.AddItem1("row",sItem1);
				}
				sItem2 = dGView[0,i].Value.ToString();
				sItem1 = "LF," + sItem2 + "," 
					+ dGView[6,i].Value.ToString() + ","
					+ dGView[7,i].Value.ToString();
				cXml.AddItem1("row",sItem1);
				str1 = strSok;
				str2 = strSok2;
			}
			cXml.MakeRootElement();
			pxSfc = cXml.XDocument;
			cXml = null;
		
			return pxSfc;
		}
		//ManualCalc時の計算結果表示用
		private void DGridDataSetGet(ref double[] dDat, int iRow, bool bKou)
		{
			/* dDat[]
			 * 0 .. 新点X	1 ..新点Y	2 .. 視準点X	3 .. 視準点Y
			 * 4 .. 後視点X	5 .. 後視点Y	6 .. 方向角　	7 .. 水平角
			 * 8 .. 距　離　
			 * 
			*/
			if(bKou)
			{
				dGView["CalcNX",iRow].Value = dDat[0].ToString("0.000");
				dGView["CalcNY",iRow].Value = dDat[1].ToString("0.000");
				dGView["CalcFX",iRow].Value = dDat[2].ToString("0.000");
				dGView["CalcFY",iRow].Value = dDat[3].ToString("0.000");
				dGView["CalcBX",iRow].Value = dDat[4].ToString("0.000");
				dGView["CalcBY",iRow].Value = dDat[5].ToString("0.000");
				dGView["CalcHK",iRow].Value = dDat[6].ToString("0.0000");
				dGView["CalcSH",iRow].Value = dDat[7].ToString("0.0000");
				dGView["CalcLN",iRow].Value = dDat[8].ToString("0.000");
			}else{
				dDat[0] = Convert.ToDouble(dGView["NewX",iRow].Value);
				dDat[1] = Convert.ToDouble(dGView["NewY",iRow].Value);
				dDat[2] = Convert.ToDouble(dGView["ForeX",iRow].Value);
				dDat[3] = Convert.ToDouble(dGView["ForeY",iRow].Value);
				dDat[4] = Convert.ToDouble(dGView["BackX",iRow].Value);
				dDat[5] = Convert.ToDouble(dGView["BackY",iRow].Value);
				dDat[6] = Convert.ToDouble(dGView["Houkou",iRow].Value);
				dDat[7] = Convert.ToDouble(dGView["Suihei",iRow].Value);
				dDat[8] = Convert.ToDouble(dGView["Length",iRow].Value);	
			}
		}

		//Calculate時の結果をグリッド用の配列から切りだして入れてます
		private void DGridDataSetGet(ref double[,] dDat,int iRow,bool bKou)
		{
			/* dDat[,]
			 * 0 .. 新点X	1 ..新点Y	2 .. 視準点X	3 .. 視準点Y
			 * 4 .. 後視点X	5 .. 後視点Y	6 .. 方向角　	7 .. 水平角
			 * 8 .. 距　離　
			 * 
			*/
			if(bKou)
			{
				// In the two-dimensional form, both directions use row iRow of dDat: writes take
				// its elements 10 to 18 and reads fill its elements 0 to 8.
				dGView["CalcNX",iRow].Value = dDat[iRow,10].ToString("0.000");
				dGView["CalcNY",iRow].Value = dDat[iRow,11].ToString("0.000");
				dGView["CalcFX",iRow].Value = dDat[iRow,12].ToString("0.000");
				dGView["CalcFY",iRow].Value = dDat[iRow,13].ToString("0.000");
				dGView["CalcBX",iRow].Value = dDat[iRow,14].ToString("0.000");
				dGView["CalcBY",iRow].Value = dDat[iRow,15].ToString("0.000");
				dGView["CalcHK",iRow].Value = dDat[iRow,16].ToString("0.0000");
				dGView["CalcSH",iRow].Value = dDat[iRow,17].ToString("0.0000");
				dGView["CalcLN",iRow].Value = dDat[iRow,18].ToString("0.000");
			}else{
				dDat[iRow,0] = Convert.ToDouble(dGView["NewX",iRow].Value);
				dDat[iRow,1] = Convert.ToDouble(dGView["NewY",iRow].Value);
				dDat[iRow,2] = Convert.ToDouble(dGView["ForeX",iRow].Value);
				dDat[iRow,3] = Convert.ToDouble(dGView["ForeY",iRow].Value);
				dDat[iRow,4] = Convert.ToDouble(dGView["BackX",iRow].Value);
				dDat[iRow,5] = Convert.ToDouble(dGView["BackY",iRow].Value);
				dDat[iRow,6] = Convert.ToDouble(dGView["Houkou",iRow].Value);
				dDat[iRow,7] = Convert.ToDouble(dGView["Suihei",iRow].Value);
				dDat[iRow,8] = Convert.ToDouble(dGView["Length",iRow].Value);	
			}
		}
		//60進法を変換する
		private double KakudoValueChange(double dKak, int iType)
		{
			//	iType は
			// 1なら度分秒⇒６０進値
			// 2なら６０進値⇒度分秒
			//
			double dNo1 = 0;
			// The packed form D.MMSS uses two digits of minutes and two of seconds after the
			// point. In this class it is called only with iType 2.
			double dNo2 = 0;
			double dNo3 = 0;
			// Type 1 slices this fixed ten-character text, so its input must be non-negative and
			// below 100000.
			string sStr = dKak.ToString("00000.0000");
			switch(iType)
			{
				case 1:
					// "00045.1545" gives 45 + 15 / 60 + 45 / 3600 = 45.2625.
					dNo1 = Convert.ToDouble(sStr.Substring(0,5));
					dNo1 += Convert.ToDouble(sStr.Substring(6,2)) / 60;
					dNo1 += Convert.ToDouble(sStr.Substring(8,2)) / 3600;
					break;
				case 2:
					double dZenkaku = dKak;
					// A single 360 is removed or added, so 380 becomes 20 and -30 becomes 330.
					if(dZenkaku > 360) dZenkaku -= 360;
					if(dZenkaku < 0) dZenkaku += 360;
					// The fraction is rounded to whole seconds: 45.2625 gives 945 seconds.
					dNo1 = Math.Floor(dZenkaku);
					dNo2 = Math.Round((dZenkaku - dNo1) * 3600,0);
					// A fraction that rounds to 3600 seconds carries into the next degree.
					// 10.99999 gives 3599.964, which rounds to 3600, so the result is 11.
					if(dNo2 == 3600)
					{
						dNo1 ++;
					}else{
						// 945 seconds split into 45 seconds and 900, so the result is 45 + 900 /
						// 6000 + 45 / 10000 = 45.1545.
						dNo3 = dNo2 % 60;
						double dNo4 = dNo2 - dNo3;
						dNo1 += dNo4 / 6000;
						dNo1 += dNo3 / 10000;
					}
					break;
				default:
					dNo1 = Math.Floor(dKak);
					dNo2 = Math.Round((dKak - dNo1) * 3600,0);
					if(dNo2 == 3600)
					{
						dNo1 ++;
					}else{
						dNo1 += Math.Ceiling(dNo2 / 60) / 100;
						dNo1 += (dNo2 % 60) / 10000;
					}
					break;
			}

			return dNo1;
		}
		//contolPanelでも表示だぁーーー
		private void PannZaAddFromGrid()
		{
			// Builds an "msgazo" document from every grid row in two passes. The first pass adds
			// green station-to-reference lines with white name labels. The second adds yellow
			// station-to-new-point lines with yellow labels, so all green items come before the
			// yellow ones.
			clsXmlDocMake cXml = new clsXmlDocMake();
			cXml.MakeDeclaration();
			cXml.MakeRootElement("msgazo");
			string sItems  = "";
			string str1 = "";
			string str2 = "";
			string strS1 = "";
			string strS2 = "";
			string strS3 = "";
			string strS4 = "";
			// Coordinates go in as the grid's raw text, X before Y, with no page scaling, unlike
			// the print plot.
			int iRowCo = dGView.Rows.Count;
			for(int i = 0;i < iRowCo;i++)
			{
				strS1 = dGView["ForeX",i].Value.ToString();
				strS2 = dGView["ForeY",i].Value.ToString();
				strS3 = dGView["BackX",i].Value.ToString();
				strS4 = dGView["BackY",i].Value.ToString();
				// With no reference point, the green line collapses onto the station.
				if(strS3 == "") { strS3 = strS1; strS4 = strS2; }		//後視点なし（方向角入力）は器械点に
				sItems = strS1 + "," + strS2 + ";" + strS3 + "," + strS4;
				cXml.MakeItems("line");
				cXml.AddAttribute("color","Green");
				cXml.AddAttribute("width","1");
				cXml.AddInnerText(sItems);
				cXml.MakeItems();
				str1 = dGView["Fore",i].Value.ToString();
				sItems = strS1 + "," + strS2;
				cXml.MakeItems("text");
				cXml.AddAttribute("color","White");
				cXml.AddAttribute("font","ＭＳ ゴシック");
				cXml.AddAttribute("size","10");
				cXml.AddAttribute("txt",str1);
				cXml.AddInnerText(sItems);
				cXml.MakeItems();
				str1 = dGView["Back",i].Value.ToString();
				sItems = strS3 + "," + strS4;
				cXml.MakeItems("text");
				cXml.AddAttribute("color","White");
				cXml.AddAttribute("font","ＭＳ ゴシック");
				cXml.AddAttribute("size","10");
				cXml.AddAttribute("txt",str1);
				cXml.AddInnerText(sItems);
				cXml.MakeItems();
			}
			for(int i = 0;i < iRowCo;i++)
			{
				strS1 = dGView["ForeX",i].Value.ToString();
				strS2 = dGView["ForeY",i].Value.ToString();
				strS3 = dGView["NewX",i].Value.ToString();
				strS4 = dGView["NewY",i].Value.ToString();
				sItems = strS1 + "," + strS2 + ";" + strS3 + "," + strS4;
				cXml.MakeItems("line");
				cXml.AddAttribute("color","Yellow");
				cXml.AddAttribute("width","2");
				cXml.AddInnerText(sItems);
				cXml.MakeItems();
				str1 = dGView["point",i].Value.ToString();
				sItems = strS3 + "," + strS4;
				cXml.MakeItems("text");
				cXml.AddAttribute("color","Yellow");
				cXml.AddAttribute("font","ＭＳ ゴシック");
				cXml.AddAttribute("size","10");
				cXml.AddAttribute("txt",str1);
				cXml.AddInnerText(sItems);
				cXml.MakeItems();
			}
			cXml.MakeRootElement();
			//-----表示しちゃう。
			uccPanel.GraphXml = cXml.XDocument;
			// Enabling the panel and refreshing it shows the new drawing at once.
			uccPanel.Enabled = true;
			uccPanel.Refresh();
		}
		private string SokutenCommaEscape(string sData, string sEscChr)
		{
			// Copies sData one character at a time, replacing each ASCII or full-width comma with
			// sEscChr: "A,1" with "_" becomes "A_1". An empty input returns "".
			string sStr = "";
			for(int i = 0;i < sData.Length;i++)
				if(sData.Substring(i,1) == ","  || sData.Substring(i,1) == "，") 
					sStr += sEscChr; 
				else sStr += sData.Substring(i,1);
			return sStr;
		}
#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// Creates the designer controls only. dGView has no columns here, and the field controls
		/// and plot panel are added afterwards by StartUp.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.dGView = new System.Windows.Forms.DataGridView();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numUDSyuk = new System.Windows.Forms.NumericUpDown();
			this.chkNorth = new System.Windows.Forms.CheckBox();
			this.btnGCls = new System.Windows.Forms.Button();
			this.btnMoveBack = new System.Windows.Forms.Button();
			this.btnMoveFore = new System.Windows.Forms.Button();
			this.chkHoko = new System.Windows.Forms.CheckBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnCalc = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnToro = new System.Windows.Forms.Button();
			this.rdoInput = new System.Windows.Forms.RadioButton();
			this.rdoBack = new System.Windows.Forms.RadioButton();
			this.rdoFore = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGView)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDSyuk)).BeginInit();
			this.groupBox3.SuspendLayout();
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
			this.panel2.Size = new System.Drawing.Size(589, 204);
			this.panel2.TabIndex = 2;
			// 
			// dGView
			// 
			this.dGView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGView.Location = new System.Drawing.Point(328, 3);
			this.dGView.Name = "dGView";
			this.dGView.RowTemplate.Height = 21;
			this.dGView.Size = new System.Drawing.Size(258, 198);
			this.dGView.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.numUDSyuk);
			this.groupBox2.Controls.Add(this.chkNorth);
			this.groupBox2.Controls.Add(this.btnGCls);
			this.groupBox2.Controls.Add(this.btnMoveBack);
			this.groupBox2.Controls.Add(this.btnMoveFore);
			this.groupBox2.Controls.Add(this.chkHoko);
			this.groupBox2.Controls.Add(this.btnClear);
			this.groupBox2.Controls.Add(this.btnCalc);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.rdoInput);
			this.groupBox2.Controls.Add(this.rdoBack);
			this.groupBox2.Controls.Add(this.rdoFore);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox2.Location = new System.Drawing.Point(3, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(325, 198);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "入力";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(118, 149);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 15;
			this.label1.Text = "縮尺係数";
			// 
			// numUDSyuk
			// 
			this.numUDSyuk.DecimalPlaces = 6;
			this.numUDSyuk.Increment = new decimal(new int[] {
            1,
            0,
            0,
            393216});
			this.numUDSyuk.Location = new System.Drawing.Point(172, 146);
			this.numUDSyuk.Maximum = new decimal(new int[] {
            1001,
            0,
            0,
            196608});
			this.numUDSyuk.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            262144});
			this.numUDSyuk.Name = "numUDSyuk";
			this.numUDSyuk.Size = new System.Drawing.Size(80, 19);
			this.numUDSyuk.TabIndex = 14;
			this.numUDSyuk.TabStop = false;
			this.numUDSyuk.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numUDSyuk.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// chkNorth
			// 
			this.chkNorth.AutoSize = true;
			this.chkNorth.Location = new System.Drawing.Point(170, 12);
			this.chkNorth.Name = "chkNorth";
			this.chkNorth.Size = new System.Drawing.Size(44, 16);
			this.chkNorth.TabIndex = 13;
			this.chkNorth.Text = "(北)";
			this.chkNorth.UseVisualStyleBackColor = true;
			// 
			// btnGCls
			// 
			this.btnGCls.BackColor = System.Drawing.Color.Cyan;
			this.btnGCls.Location = new System.Drawing.Point(258, 108);
			this.btnGCls.Name = "btnGCls";
			this.btnGCls.Size = new System.Drawing.Size(64, 28);
			this.btnGCls.TabIndex = 12;
			this.btnGCls.Text = "ｸﾞﾘｯﾄﾞｸﾘｱ";
			this.btnGCls.UseVisualStyleBackColor = false;
			// 
			// btnMoveBack
			// 
			this.btnMoveBack.BackColor = System.Drawing.Color.Thistle;
			this.btnMoveBack.Location = new System.Drawing.Point(258, 166);
			this.btnMoveBack.Name = "btnMoveBack";
			this.btnMoveBack.Size = new System.Drawing.Size(64, 28);
			this.btnMoveBack.TabIndex = 11;
			this.btnMoveBack.Text = "器械入替";
			this.btnMoveBack.UseVisualStyleBackColor = false;
			// 
			// btnMoveFore
			// 
			this.btnMoveFore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.btnMoveFore.Location = new System.Drawing.Point(258, 137);
			this.btnMoveFore.Name = "btnMoveFore";
			this.btnMoveFore.Size = new System.Drawing.Size(64, 28);
			this.btnMoveFore.TabIndex = 10;
			this.btnMoveFore.Text = "器械移動";
			this.btnMoveFore.UseVisualStyleBackColor = false;
			// 
			// chkHoko
			// 
			this.chkHoko.AutoSize = true;
			this.chkHoko.Location = new System.Drawing.Point(118, 128);
			this.chkHoko.Name = "chkHoko";
			this.chkHoko.Size = new System.Drawing.Size(94, 16);
			this.chkHoko.TabIndex = 9;
			this.chkHoko.Text = "方向角で入力";
			this.chkHoko.UseVisualStyleBackColor = true;
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.PaleTurquoise;
			this.btnClear.Location = new System.Drawing.Point(212, 108);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(40, 28);
			this.btnClear.TabIndex = 8;
			this.btnClear.Text = "クリア";
			this.btnClear.UseVisualStyleBackColor = false;
			// 
			// btnCalc
			// 
			this.btnCalc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnCalc.Location = new System.Drawing.Point(118, 166);
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Size = new System.Drawing.Size(130, 28);
			this.btnCalc.TabIndex = 6;
			this.btnCalc.Text = "計算";
			this.btnCalc.UseVisualStyleBackColor = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnToro);
			this.groupBox3.Location = new System.Drawing.Point(214, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(104, 94);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "計算結果";
			// 
			// btnToro
			// 
			this.btnToro.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
			this.btnToro.Location = new System.Drawing.Point(16, 65);
			this.btnToro.Name = "btnToro";
			this.btnToro.Size = new System.Drawing.Size(80, 28);
			this.btnToro.TabIndex = 8;
			this.btnToro.Text = "リストに登録";
			this.btnToro.UseVisualStyleBackColor = false;
			// 
			// rdoInput
			// 
			this.rdoInput.AutoSize = true;
			this.rdoInput.Location = new System.Drawing.Point(19, 107);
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
			this.rdoBack.Location = new System.Drawing.Point(120, 12);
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
			this.rdoFore.Location = new System.Drawing.Point(19, 12);
			this.rdoFore.Name = "rdoFore";
			this.rdoFore.Size = new System.Drawing.Size(47, 16);
			this.rdoFore.TabIndex = 0;
			this.rdoFore.TabStop = true;
			this.rdoFore.Text = "器械";
			this.rdoFore.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 204);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(589, 195);
			this.panel1.TabIndex = 4;
			// 
			// ucTrab
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Name = "ucTrab";
			this.Size = new System.Drawing.Size(589, 399);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGView)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numUDSyuk)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container when called from Dispose().
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

	}
}
