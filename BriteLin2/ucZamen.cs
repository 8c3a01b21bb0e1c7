/*
 * Collects named survey points (name, X, Y) into a grid, computes the closed polygon's area by the
 * coordinate method and its perimeter, and draws the figure on a child panel. Points arrive one at
 * a time through the ZahyoName, ZahyoX and ZahyoY setters, or in bulk from the parent form's XML
 * through the 全挿入 button. Every added row, and every removed row, reruns AreaLengthCalc.
 * AreaLengthCalc fills the hidden grid columns, updates the labels, stores the signed double area
 * and the perimeter in fields, and builds the drawing XML. The print, CSV and SFC builders then
 * read those hidden columns and stored totals, so they show the result of the last calculation.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace BriteLin
{
	/// <summary>
	/// User control that hosts the point grid, the result labels and a uccZahyoPanel for the
	/// figure; the host form must be a frmCalcData for bulk import to work.
	/// </summary>
	public class ucZamen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dGridView;
		private System.Windows.Forms.Button btnAll;
		private System.Windows.Forms.Button btnCls;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblArea;
		private System.Windows.Forms.Label lblLength;
		private System.Windows.Forms.Label lblPoints;
		private System.Windows.Forms.Label label6;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Drawing surface that StartUp docks into panel2; it is fed the XML built by PaneXmlMake,
		/// or an empty document when there are fewer than three points.
		/// </summary>
		private uccZahyoPanel uccPanel = new uccZahyoPanel();		// 図形用
		/// <summary>
		/// Holds the last document built by CsvUseDocumentMake.
		/// </summary>
		private	XmlDocument				pxDoc = new XmlDocument();	// CSV出力用
		/// <summary>
		/// Holds the parent form's coordinate XML read by pXmlDocGet for bulk import; PaneXmlMake
		/// replaces it with a new empty document.
		/// </summary>
		private	XmlDocument				ppDoc = new XmlDocument();
		/// <summary>
		/// Holds the last document built by SfcUseDocumentMake.
		/// </summary>
		private	XmlDocument				pxSfc = new XmlDocument();	// SFC出力用
		/// <summary>
		/// Print layout XML, replaced only when ResultPrintDocumentGet runs with more than two
		/// rows.
		/// </summary>
		private	XmlDocument				pxPrn = new XmlDocument();	//印刷用
		/// <summary>
		/// Pending point: ZahyoName and ZahyoX only store their values here; setting ZahyoY commits
		/// all three to the grid.
		/// </summary>
		private double dPointX = 0;
		private double dPointY = 0;
		private string sPointN = "";
		/// <summary>
		/// Print options. This file reads index 3 (date), 4 (time) and 5 (graph); KankyoSentai can
		/// replace the whole array.
		/// </summary>
		private	bool[]					bSetKan = {true,	// 図ラベル
											true,	// 図番
											true,	// 図名
											true,	// 日付
											true,	// 時刻
											true};	// 図形
		/// <summary>
		/// Signed sum of X_n×(Y_{n+1}−Y_{n−1}) from the last calculation; consumers take half its
		/// absolute value as the area.
		/// </summary>
		private	double dBaimen = 0;
		/// <summary>
		/// Perimeter from the last calculation, summed from distances already rounded to 3
		/// decimals.
		/// </summary>
		private	double dEnchou = 0;
		/// <summary>
		/// Timestamp name given to the last print document.
		/// </summary>
		private	string sDocumentName = "";
		/// <summary>
		/// Set true only at the end of a successful AreaLengthCalc with three or more points;
		/// cleared at the start of each calculation and by the clear button.
		/// </summary>
		private bool bCalc = false;
		/// <summary>
		///  コンストラクタ
		/// </summary>
		public ucZamen()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			// Must run after InitializeComponent, because it uses panel2, dGridView and the
			// buttons created there.
			StartUp();
		}
		/// <summary>
		///  名前
		/// </summary>
		public string ZahyoName
		{
			set
			{
				// Only stored; nothing is added until ZahyoY is set.
				sPointN = value;
			}
		}
		/// <summary>
		///  X座標
		/// </summary>
		public double ZahyoX
		{
			set
			{
				// Only stored; ZahyoY must be set after this for the value to be used.
				dPointX = value;
			}
		}
		/// <summary>
		///  Y座標
		/// </summary>
		public double ZahyoY
		{
			set
			{
				// Setting Y commits the point with whatever name and X are pending, so callers
				// must set ZahyoName and ZahyoX first.
				dPointY = value;
				DGridAdd(sPointN,dPointX,dPointY);
			}
		}
		/// <summary>
		///  印刷に使用する文書名
		/// </summary>
		public string InsatsuUseDocumentName
		{
			get
			{
				// Empty until ResultPrintDocumentGet has built a document from more than two rows.
				return sDocumentName;
			}
		}
		/// <summary>
		///  計算したかのフラグ
		/// </summary>
		public bool KeisanShimashitayo
		{
			// False whenever the grid holds fewer than three points.
			get{return bCalc;}			// フラグ専用プロパティー
		}
		/// <summary>
		///  作成したXMLから印刷に使用するXMLを作成する
		/// </summary>
		public XmlDocument InsatsuUseXmlDocument
		{
			get
			{
				// An empty XmlDocument until a print document has been built.
				return pxPrn;
			}
		}
		private void StartUp()
		{
			// Puts the figure panel inside the lower panel, filling it.
			uccPanel.Parent = panel2;
			uccPanel.Dock = DockStyle.Fill;
			uccPanel.UcBackColor = Color.SandyBrown;		//サンドブラウン
			uccPanel.PnlBackColor = Color.SlateBlue;		//スレートブルー
			// Stays disabled until PaneXmlMake draws a polygon.
			uccPanel.Enabled = false;

			btnCls.Click += new System.EventHandler(this.GridListClearOnClicked);
			btnAll.Click += new System.EventHandler(this.AllPointsAddOnClicked);

			// The RowsAdded handler is empty, because DGridAdd recalculates itself after filling a
			// row.
			dGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(DGridRowsAdded);
			// Any row removal reruns the area and perimeter calculation.
			dGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(DGridRowsRemoved);

			dGridView.BackgroundColor = Color.PapayaWhip;
			dGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			dGridView.DefaultCellStyle.BackColor = Color.LightGreen;
			dGridView.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.RowHeadersDefaultCellStyle.BackColor = Color.Firebrick;
			dGridView.GridColor = Color.Navy;
			// With no blank new-row line, Rows.Count equals the point count, which every loop and
			// the ">2" checks depend on.
			dGridView.AllowUserToAddRows = false;				//新規行を許可しない
			dGridView.RowHeadersWidth = 30;
			dGridView.AlternatingRowsDefaultCellStyle.BackColor = Color.LightCyan;

			// DataGridViewテキストボックスコラム1(点名)
			DataGridViewTextBoxColumn textColumn1 = new DataGridViewTextBoxColumn();
			textColumn1.HeaderText = " Point";		// 点名
			textColumn1.Width = 80;
			// The column names P, X, Y, L, K, G and S are the keys that all other methods use to
			// read and write cells.
			textColumn1.Name = "P";
			textColumn1.ReadOnly = true;			//項目の値を書き替え禁止
			textColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
			textColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			dGridView.Columns.Add(textColumn1);
			// DataGridViewテキストボックスコラム1(X)
			textColumn1 = new DataGridViewTextBoxColumn();
			textColumn1.HeaderText = "   X";
			textColumn1.Width = 80;
			textColumn1.Name = "X";
			textColumn1.ReadOnly = true;
			textColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
			dGridView.Columns.Add(textColumn1);
			// DataGridViewテキストボックスコラム1(Y)
			textColumn1 = new DataGridViewTextBoxColumn();
			textColumn1.HeaderText = "   Y";
			textColumn1.Width = 80;
			textColumn1.Name = "Y";
			textColumn1.ReadOnly = true;
			textColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
			dGridView.Columns.Add(textColumn1);
			// DataGridViewテキストボックスコラム1(距離)
			textColumn1 = new DataGridViewTextBoxColumn();
			// The four hidden columns L, K, G and S are filled by AreaLengthCalc and read by the
			// print and CSV builders.
			textColumn1.HeaderText = "Leng";		// 距離	隠す
			textColumn1.Name = "L";
			textColumn1.Visible = false;			//コラムの可視属性
			dGridView.Columns.Add(textColumn1);			// DataGridViewテキストボックスコラム1(方向角)
			textColumn1 = new DataGridViewTextBoxColumn();
			textColumn1.HeaderText = "Hoko";		// 方向角	隠す
			textColumn1.Name = "K";
			textColumn1.Visible = false;
			dGridView.Columns.Add(textColumn1);			// DataGridViewテキストボックスコラム1(y差)
			textColumn1 = new DataGridViewTextBoxColumn();
			textColumn1.HeaderText = "Ysa";		// Y差(Yn+1－Yn-1)	隠す
			textColumn1.Name = "G";
			textColumn1.Visible = false;
			dGridView.Columns.Add(textColumn1);			// DataGridViewテキストボックスコラム1(倍面積)
			textColumn1 = new DataGridViewTextBoxColumn();
			textColumn1.HeaderText = "Seki";		// X＊(Yn+1－Yn-1)	隠す
			textColumn1.Name = "S";
			textColumn1.Visible = false;
			dGridView.Columns.Add(textColumn1);

			// ヒントの文章をセット
			ToolTip toolTip1 = new ToolTip();
			// Tooltips: 全て登録 means register all; グリッドのクリア means clear the grid.
			toolTip1.SetToolTip(btnAll, "全て登録");
			toolTip1.SetToolTip(btnCls, "グリッドのクリア");
		}
		/// <summary>
		///  計算書XMLの読み込み
		/// </summary>
		private	void	pXmlDocGet()
		{
			// The control must sit on a frmCalcData form; ppDoc takes whatever document its
			// ZXDocument property returns.
			frmCalcData	fdat = (frmCalcData)this.ParentForm;
			ppDoc = fdat.ZXDocument;
			fdat = null;
		}
		/// <summary>
		///  リストに追加する
		/// </summary>
		private void DGridAdd(string sName,double dX,double dY)
		{
			// Appends one point and recalculates. The only duplicate check is against the last
			// row, so a repeat of an earlier, non-adjacent point is still added.
			int		iRow = dGridView.Rows.Count;	//既存の行数
			string	sBnam = "";
			double	dBx = 0;
			double	dBy = 0;

			if(iRow >0)
			{
				sBnam = dGridView["P",iRow-1].Value.ToString();
				dBx = Convert.ToDouble(dGridView["X",iRow-1].Value);
				dBy = Convert.ToDouble(dGridView["Y",iRow-1].Value);
				// The comparison uses the stored 3-decimal text parsed back, so X=1.0004 against a
				// stored "1.000" counts as different and is added again.
				if(sBnam == sName && dBx == dX && dBy == dY) return;
			}

			dGridView.Rows.Add();						//行を追加
			iRow = dGridView.Rows.Count - 1;
			dGridView["P",iRow].Value = sName;
			// Coordinates are stored as 3-decimal text, so every later calculation works on the
			// rounded values.
			dGridView["X",iRow].Value = dX.ToString("0.000");
			dGridView["Y",iRow].Value = dY.ToString("0.000");
			//面積と周長を計算
			AreaLengthCalc();
		}
		/// <summary>
		///  面積と周長を計算
		/// </summary>
		private	void AreaLengthCalc()
		{
			// Reset first, so the flag stays false unless the whole calculation finishes.
			bCalc = false;
			int		iRows = dGridView.Rows.Count;
			//二点以下は計算しない（前の表示と図を消す）
			if(!(iRows >2))
			{
				// With 0 to 2 points no polygon exists: the labels are blanked and the panel gets
				// an empty document.
				lblArea.Text = "";
				lblLength.Text = "";
				lblPoints.Text = "";
				uccPanel.GraphXml = new XmlDocument();
				uccPanel.Refresh();
				return;
			}

			// daHos columns: 0 = X, 1 = Y, 2 = X_n×(Y_{n+1}−Y_{n−1}), 3 = distance to the next
			// point.
			string[]	sPname = new string[iRows];
			double[,]	daHos = new double[iRows,4];
			double	dEnch = 0;
			double	dSeki = 0;
			double	dWork = 0;
			double	dWork2 = 0;
			double	dWork3 = 0;
			double	dBai = 0;
			double	dMen = 0;
			double	dKei = 0;
			double	dTsubo = 0;
			double	dTyou = 0;
			double	dChou = 0;
			for(int ix=0; ix<iRows; ix++)
			{
				daHos[ix,0] = Convert.ToDouble(dGridView["X",ix].Value);
				daHos[ix,1] = Convert.ToDouble(dGridView["Y",ix].Value);
				daHos[ix,2] = 0;				// Ｙn -1 =0,Ｙn+1 = 0,2 = Ｘn*(Ｙn+1－Ｙn-1),3=距離
				daHos[ix,3] = 0;
				sPname[ix] = Convert.ToString(dGridView["P",ix].Value);
			}
			//　1点目の計算
			dSeki = 0;
			// The first point wraps around and uses the last point as its previous neighbour.
			// Square (0,0),(0,10),(10,10),(10,0): term 0 = 0×(10−0) = 0.
			dSeki = daHos[1,1] - daHos[iRows-1,1];
			dMen = dSeki * daHos[0,0];
			// Each term is rounded to 6 decimals through a string round-trip before it is summed,
			// so the total matches the printed S column.
			dMen = Convert.ToDouble(dMen.ToString("0.000000"));
			daHos[0,2] = dMen;
			dBai += dMen;
			dKei = daHos[0,0] - daHos[1,0];
			dEnch = daHos[0,1] - daHos[1,1];
			// The edge runs from point 0 to point 1; its length is rounded to 3 decimals before it
			// joins the perimeter.
			daHos[0,3] = Math.Round(Math.Sqrt(dKei*dKei + dEnch*dEnch),3);
			dTyou += daHos[0,3];
			dGridView["L",0].Value = (daHos[0,3]).ToString("0.000");
			// Bearing of the edge from this point to the next, as text in degrees-minutes-seconds.
			dGridView["K",0].Value = ChokusenHokokak(daHos[0,0].ToString("0.000"),daHos[0,1].ToString("0.000"),
																daHos[1,0].ToString("0.000"),daHos[1,1].ToString("0.000"));
			dGridView["G",0].Value = dSeki.ToString("0.000");
			dGridView["S",0].Value = dMen.ToString("0.000000");

			//  ２～ｎ番目まで
			for(int ix=1; ix<iRows-1; ix++)
			{
				dSeki = 0;
				// Middle points use their true neighbours ix−1 and ix+1. Square example: term 1 =
				// 0×(10−0) = 0, term 2 = 10×(0−10) = −100.
				dSeki = daHos[ix+1,1] - daHos[ix-1,1];
				dMen = dSeki * daHos[ix,0];
				dMen = Convert.ToDouble(dMen.ToString("0.000000"));
				daHos[ix,2] = dMen;
				dBai += dMen;
				dKei = daHos[ix,0] - daHos[ix+1,0];
				dEnch = daHos[ix,1] - daHos[ix+1,1];
				daHos[ix,3] = Math.Round(Math.Sqrt(dKei*dKei + dEnch*dEnch),3);
				dTyou += daHos[ix,3];
				dGridView["L",ix].Value = (daHos[ix,3]).ToString("0.000");
				dGridView["K",ix].Value = ChokusenHokokak(daHos[ix,0].ToString("0.000"),daHos[ix,1].ToString("0.000"),
																	daHos[ix+1,0].ToString("0.000"),daHos[ix+1,1].ToString("0.000"));
				dGridView["G",ix].Value = dSeki.ToString("0.000");
				dGridView["S",ix].Value = dMen.ToString("0.000000");
			}
			//　ｎ点目の計算
			dSeki = 0;
			// The last point wraps around to point 0 as its next neighbour, and its edge closes
			// the polygon. Square example: term 3 = 10×(0−10) = −100, so the sum is −200.
			dSeki = daHos[0,1] - daHos[iRows-2,1];
			dMen = dSeki * daHos[iRows-1,0];
			dMen = Convert.ToDouble(dMen.ToString("0.000000"));
			daHos[iRows-1,2] = dMen;
			dBai += dMen;
			dKei = daHos[iRows-1,0] - daHos[0,0];
			dEnch = daHos[iRows-1,1] - daHos[0,1];
			daHos[iRows-1,3] = Math.Round(Math.Sqrt(dKei*dKei + dEnch*dEnch),3);
			dTyou += daHos[iRows-1,3];
			dGridView["L",iRows-1].Value = (daHos[iRows-1,3]).ToString("0.000");
			dGridView["K",iRows-1].Value = ChokusenHokokak(daHos[iRows-1,0].ToString("0.000"),daHos[iRows-1,1].ToString("0.000"),
																		daHos[0,0].ToString("0.000"),daHos[0,1].ToString("0.000"));
			dGridView["G",iRows-1].Value = dSeki.ToString("0.000");
			dGridView["S",iRows-1].Value = dMen.ToString("0.000000");

			//面積を計算
			dWork = Math.Abs(dBai /2);
			// Unit conversions from the ㎡ value: ÷1,000,000 for k㎡, ÷10,000 for ha, ×0.3025 for 坪,
			// then 坪÷3000 for 町. For example, 100 ㎡ gives 30.25 坪.
			dWork2 = dWork / 1000000;	// k㎡
			dWork3 = dWork / 10000;		// ha
			dTsubo = dWork * 0.3025;	// 坪
			dChou = dTsubo / 3000;		//町
			// The signed sum is kept; the print and CSV outputs take half its absolute value
			// themselves.
			dBaimen = dBai;
			dEnchou = dTyou;
			//画面表示
				lblArea.Text = dWork.ToString("0.000000") + " ㎡ \n" + dWork3.ToString("0.0000000000") + " ha \n" + dWork2.ToString("0.000000000000") + " k㎡\n" +
												dTsubo.ToString("0.00000000") + " 坪 \n" + dChou.ToString("0.0000000000") + " 町 ";
			lblLength.Text = dTyou.ToString("0.00000") + " m ";
			lblPoints.Text = iRows.ToString() + " ";
			//XmlDocument作る
			PaneXmlMake(ref sPname,ref daHos,iRows);
			// Set only after the drawing XML has been built.
			bCalc = true;
		}
		/// <summary>
		///  Panel表示するためのxml文書作成
		/// </summary>
		private void PaneXmlMake(ref string[] sPname,ref double[,] daHos,int iRow)
		{
			// Builds a "msgazo" document of line, point and text elements and hands it to the
			// figure panel.
			uccPanel.Enabled = true;
			ppDoc = null;
			ppDoc = new	XmlDocument();

			clsXmlDocMake	cDoc = new clsXmlDocMake();
			cDoc.MakeDeclaration();
			cDoc.MakeRootElement("msgazo");
			// Seeded with the last point, so the first line element is the closing edge
			// last→first.
			string	sWork = daHos[iRow-1,0].ToString() + ","
							+ daHos[iRow-1,1].ToString();
			int		iRows = dGridView.Rows.Count;
			int		i = 0;
			// 　線
			for(i=0; i<iRow; i++)
			{
				cDoc.MakeItems("line");
				cDoc.AddAttribute("color","Green");
				cDoc.AddAttribute("width","1");
				// Each line element holds one segment "x,y;x,y": the previous point joined to
				// point i. sWork is then reset to point i for the next segment.
				sWork = sWork + ";" + daHos[i,0].ToString() + "," + daHos[i,1].ToString();
				cDoc.AddInnerText(sWork);
				// Each element is opened with MakeItems(name), filled with attributes and inner
				// text, then finished by the parameterless call.
				cDoc.MakeItems();

				//　点
				sWork = daHos[i,0].ToString() + "," + daHos[i,1].ToString();
				cDoc.MakeItems("point");
				cDoc.AddAttribute("color","Cyan");
				cDoc.AddInnerText(sWork);
				cDoc.MakeItems();
			}
			// 　点名
			for(i=0; i<iRow; i++)
			{
				// Label elements carry the point name in "txt" and the coordinates "x,y" as inner
				// text. This is the shape AllPointsAddOnClicked reads from /msgazo/text.
				cDoc.MakeItems("text");
				cDoc.AddAttribute("color","White");
				cDoc.AddAttribute("font","ＭＳ ゴシック");
				cDoc.AddAttribute("size","8");
				cDoc.AddAttribute("txt",sPname[i]);
				sWork = daHos[i,0].ToString() + "," + daHos[i,1].ToString();
				cDoc.AddInnerText(sWork);
				cDoc.MakeItems();
			}
			//完了
			cDoc.MakeRootElement();
			uccPanel.GraphXml = cDoc.XDocument;
			uccPanel.Refresh();
			cDoc = null;
		}

		/// <summary>
		///  印刷用のドキュメントを作成する
		/// </summary>
		public PrintDocument ResultPrintDocumentGet()
		{
			// With two rows or fewer, this new, empty PrintDocument is returned, and pxPrn and
			// sDocumentName stay unchanged.
			PrintDocument		pDoc = new PrintDocument();
			clsXmlDocMake		cXml = new clsXmlDocMake();
			PrinDocMake			pDocMake = new PrinDocMake();
			string				sDocName = "";		// 文書名
			string				sPage = "";
			string				sHiduke = "";
			string				sTitle = "";
			int					iPage = 0;
			int					iGyo = 0;			// 印刷行数
			int					iGyoLine = 0;
			int					i;
			int					iGyoNow = 0;		// キリの良い行(印刷ページのラベルと面積の間)
			int					iRsu;				// 全データ数
			double				dMenseki;				// 面積計算
			//データ作成
			sTitle = "座　標　面　積　計　算　書";
			// If only the time flag is set, the text begins with two spaces.
			if(bSetKan[3] == true)					// 印刷日付
			{
				sHiduke = System.DateTime.Now.ToLongDateString();
			}
			if(bSetKan[4] == true)					// 印刷時刻
			{
				sHiduke = sHiduke + "  " + System.DateTime.Now.ToLongTimeString();
			}
			if(dGridView.Rows.Count >2)
			{
				iRsu = dGridView.Rows.Count;
				iGyo = 0;
				cXml.MakeDeclaration();
				cXml.MakeRootElement("chohyo");
				cXml.MakeVersion("2.0");
				cXml.MakeSettings("A4","false","false","default","1","false");
				iPage = 0;
				iGyoNow = 0;
				//(1) 表示されているデータを表示する
				for(i=0; i<dGridView.Rows.Count; i++)
				{
					// 最初の１ページの場合・最終ページとなる場合
					if(i % 39 == 0)
					{
						// Every 39 data rows starts a page; only pages after the first need an
						// explicit break. The header gets the start row and total so it can size
						// the grid.
						if(i > 0) cXml.NewPageMake();
						iPage++;
						sPage = "Page :  " + iPage.ToString();
						PrnPageHead(cXml,i,iRsu,sTitle,sPage,sHiduke);
						iGyoNow = 0;
					}
					// Row baseline = 43 + 6×rowOnPage + 1; for example, the third row on a page
					// (iGyoNow=2) is placed at 56.
					iGyoLine = (iGyoNow)*6+43+1;
					cXml.AddItems("textformat","near,,");
					// Position strings are "left,top;width,height". The name is left-aligned and
					// the numbers right-aligned.
					cXml.AddItems("text",dGridView["P",i].Value.ToString(),"27," + iGyoLine.ToString() + ";27,5","");
					cXml.AddItems("textformat","far,,");
					cXml.AddItems("text",dGridView["X",i].Value.ToString(),"56," + iGyoLine.ToString() + ";20,5","");
					cXml.AddItems("text",dGridView["Y",i].Value.ToString(),"78," + iGyoLine.ToString() + ";20,5","");
					cXml.AddItems("text",dGridView["L",i].Value.ToString(),"100," + iGyoLine.ToString() + ";18,5","");
					cXml.AddItems("text",dGridView["K",i].Value.ToString(),"120," + iGyoLine.ToString() + ";21,5","");
					cXml.AddItems("text",dGridView["G",i].Value.ToString(),"144," + iGyoLine.ToString() + ";20,5","");
					cXml.AddItems("text",dGridView["S",i].Value.ToString(),"166," + iGyoLine.ToString() + ";32,5","");
					iGyo++;							//全体の行数
					iGyoNow++;						//ページ内の行数
				}	//P
				//最終ページに周長と面積を表示できるかを判定
				if(iGyoNow > 36)
				{
					// Over 36 rows on the last page leaves too little room for the totals box, so
					// it moves to a new page. That header gets start = total, so it draws no data
					// rows. For example, 76 rows puts 37 rows on page 2, which triggers this.
					cXml.NewPageMake();
					iPage++;
					sPage = "Page :  " + iPage.ToString();
					PrnPageHead(cXml,iGyo,iRsu,sTitle,sPage,sHiduke);
					iGyoNow = 0;
				}
				//  周長と倍面積
				cXml.AddItems("lineset",",,0.25");		//黒、単、0.25
				// The totals box starts 4 units below the last row slot and holds two 7-unit
				// lines.
				iGyoLine = (iGyoNow)*6+43 +4;
				int	iGyoLine_1 = iGyoLine + 7;
				int	iGyoLine_2 = iGyoLine + 14;
				cXml.AddItems("box","1,77,"+ iGyoLine.ToString()+ ",123,14");
				cXml.AddItems("lineset",",,0.13");		//黒、単、0.13
				cXml.AddItems("line","77," + iGyoLine_1.ToString() + ",200," + iGyoLine_1.ToString());
				cXml.AddItems("line","99," + iGyoLine.ToString() + ",99," + iGyoLine_1.ToString());
				cXml.AddItems("line","119," + iGyoLine.ToString() + ",119," + iGyoLine_1.ToString());
				cXml.AddItems("line","165," + iGyoLine.ToString() + ",165," + iGyoLine_2.ToString());
				// 標題
				cXml.AddItems("textformat","far,,");
				cXml.AddItems("text","周　長",	"78,"+(iGyoLine)	+ ".5;18,7","");
				cXml.AddItems("text","倍面積計",	"142,"+(iGyoLine)	+ ".5;20,7","");
				cXml.AddItems("text","面積合計",	"142,"+(iGyoLine_1)+ ".5;20,7","");
				cXml.AddItems("text",dEnchou.ToString("0.000"),	"100,"+(iGyoLine)	+ ".5;18,7","");
				cXml.AddItems("text",dBaimen.ToString("0.000000"),	"166,"+(iGyoLine)	+ ".5;32,7","");
				// Printed with 7 decimals, while the on-screen label uses 6.
				dMenseki = Math.Abs(dBaimen/2);
				cXml.AddItems("text",dMenseki.ToString("0.0000000"),	"166,"+(iGyoLine_1)+ ".5;33.8,7","");
				//２、グラフ付き
				if(bSetKan[5] == true)
				{
					// With more than 18 rows on the page the graph gets its own page, whose header
					// (0,0) draws no data grid.
					if(iGyoNow > 18)
					{
						cXml.NewPageMake();
						iPage++;
						sPage = "Page :  " + iPage.ToString();
						PrnPageHead(cXml,0,0,sTitle,sPage,sHiduke);
						iGyoNow = 0;
					}
					PrnGraphMake(cXml,iGyoNow);
				}
				//最終処理
				cXml.MakeItems(true);
				// The document name is a 14-digit year-month-day-hour-minute-second stamp.
				sDocName = sDocName + System.DateTime.Now.Year.ToString()
									+ System.DateTime.Now.Month.ToString("00")
									+ System.DateTime.Now.Day.ToString("00")
									+ System.DateTime.Now.Hour.ToString("00")
									+ System.DateTime.Now.Minute.ToString("00")
									+ System.DateTime.Now.Second.ToString("00");
				cXml.MakeRootElement();
				pDocMake.XDocument = cXml.XDocument;
				pDocMake.DocumentName = sDocName;
				// ReturnPrintDocument must run before PDocument is read.
				pDocMake.ReturnPrintDocument();
				pDoc = pDocMake.PDocument;
				// Kept for InsatsuUseXmlDocument and InsatsuUseDocumentName.
				pxPrn = cXml.XDocument;
				sDocumentName = sDocName;
				cXml = null;
				pDocMake = null;
			}

			return pDoc;
		}
		/// <summary>
		///  印刷用のページのアタマを作る
		/// </summary>
		private void PrnPageHead(clsXmlDocMake cXml,int iKaishi,int iGyoNum,string sTitle,string sPage,string sHiduke)
		{
			int			iNextLine;	// 処理位置
			int			iRsu;		// 図形の処理数

			// Draws the page frame, column labels, title, page number and date for one page of the
			// table.
			cXml.MakeItems(false);		//ページの強制開始は行わない
			cXml.AddItems("lineset","black,,0.25");
			// Rows on this page = total − start, capped at 39; for example, 45 rows with start 39
			// gives 6. The frame is 6 per row plus 8 for the header band from y=35.
			iRsu = iGyoNum - iKaishi;
			if(iRsu > 39) iRsu = 39;
			iNextLine = iRsu*6+8;
			//横線
			cXml.AddItems("box","1,25,35,175,"+iNextLine.ToString());
			cXml.AddItems("lineset","black,,0.2");
			cXml.AddItems("line","25,43,200,43");
			//横線（必要数）
			cXml.AddItems("lineset","black,,0.13");		//黒、単、0.13
			// Row separators sit at 43+6j. For two or more rows, adding 6 to the last one reaches
			// the frame bottom, 43+6×rows, where the vertical lines end.
			iNextLine=37;
			for(int j=1; j<iRsu; j++)
			{
				iNextLine = j*6+43;
				cXml.AddItems("line","25,"+iNextLine.ToString()+",200,"+iNextLine.ToString());
			}
			//	最終行
			iNextLine +=6;
			//縦線
			cXml.AddItems("line","55,35,55,"+iNextLine.ToString());
			cXml.AddItems("line","77,35,77,"+iNextLine.ToString());
			cXml.AddItems("line","99,35,99,"+iNextLine.ToString());
			cXml.AddItems("line","119,35,119,"+iNextLine.ToString());
			cXml.AddItems("line","143,35,143,"+iNextLine.ToString());
			cXml.AddItems("line","165,35,165,"+iNextLine.ToString());
			//tytle
			cXml.AddItems("font","ＭＳ ゴシック, 15, 2,");
			cXml.AddItems("textformat","center,center,false");
			cXml.AddItems("text",sTitle,"45,20;130,9","");
			//page
			cXml.AddItems("font",", 10, 1,");
			cXml.AddItems("textformat","far,,");
			if(sPage != "")		cXml.AddItems("text",sPage,"135,10;65,6","");
			if(sHiduke != "")	cXml.AddItems("text",sHiduke,"115,28;85,7","");
			//labels
			cXml.AddItems("textformat","center,,");
			cXml.AddItems("text","点　名",	"26,36;28,7","");
			cXml.AddItems("text","Ｘn"	,	"56,36;20,7","");
			cXml.AddItems("text","Ｙn"	,	"78,36;20,7","");
			cXml.AddItems("text","距 離"	,	"100,36;18,7","");
			cXml.AddItems("text","方向角"	,	"120,36;22,7","");
			cXml.AddItems("textformat","near,,");
			// The headers are typed with gaps, and the n, n+1 and n−1 subscripts below are drawn
			// into those gaps in 8-point text.
			cXml.AddItems("text","Y   －Y",	"144.8,36;16,7","");
			cXml.AddItems("text", "X  ×(Y   －Y   )",	"166.5,36;34,7","");
			cXml.AddItems("font",",8,,");
			cXml.AddItems("text","n+1",	"146.8,36.5;6,7","");
			cXml.AddItems("text","n-1",	"158,36.5;6,7","");
			cXml.AddItems("text","n",	"168.8,36.5;5,7","");
			cXml.AddItems("text","n+1",	"179.7,36.5;6,7","");
			cXml.AddItems("text","n-1",	"190.5,36.5;6,7","");
			// Restores 10-point text for the data rows that follow.
			cXml.AddItems("font",",10,,");
		}
		/// <summary>
		///  グラフ用のタグを作る
		/// </summary>
		private	void PrnGraphMake(clsXmlDocMake cXml,int iCnt)
		{
			double	dCentX = 0;
			double	dCentY = 0;
			double	dWari = 0;
			double	dXx = 0;
			double	dYy = 0;
			double	dX1 = 0;
			double	dY1 = 0;
			string	sPname = "";
			string	sBefCrd = "";
			string	sNxtCrd = "";
			int		iRowsME = 0;

			// Gets the bounding-box centre and a units-per-page-unit scale from
			// PrnGraphUseCenterCalc.
			PrnGraphUseCenterCalc(ref dCentX,ref dCentY,ref dWari);

			// Vertical centre of the figure: 120 + 6 per row already on the page, pulled up 20
			// when the graph starts a fresh page. The horizontal centre is fixed at 110.
			dX1 = 120 + Convert.ToDouble(iCnt*6);
			dY1 = 110;
			iRowsME = dGridView.Rows.Count - 1;

			if (iCnt == 0) dX1 -= 20;

			cXml.AddItems("font",", 8, 1,");
			cXml.AddItems("textformat","near,,");
			cXml.AddItems("lineset","blue,,0.15");

			//最終行の測点
			dXx =  Convert.ToDouble(dGridView["X",iRowsME].Value);
			dYy = Convert.ToDouble(dGridView["Y",iRowsME].Value);
			// Grid X maps to the page's vertical axis, negated so larger X is drawn higher; grid Y
			// maps to the horizontal axis. The position string is therefore "Y,X".
			dXx = -(dXx - dCentX)/dWari + dX1;
			dYy = (dYy - dCentY)/dWari + dY1;
			sBefCrd = dYy.ToString() + "," + dXx.ToString();

			for(int iSen = 0; iSen <= iRowsME; iSen++)
			{
				dXx =  Convert.ToDouble(dGridView["X",iSen].Value);
				dYy = Convert.ToDouble(dGridView["Y",iSen].Value);
				dXx = -(dXx - dCentX)/dWari + dX1;
				dYy = (dYy - dCentY)/dWari + dY1;
				sNxtCrd = dYy.ToString() + "," + dXx.ToString();
				cXml.AddItems("line",sBefCrd + "," + sNxtCrd);
				sPname = dGridView["P",iSen].Value.ToString();
				// Each point's name is written at its plotted position.
				cXml.AddItems("text",sPname,dYy.ToString() + "," + dXx.ToString() + ";26,5","");
				sBefCrd = sNxtCrd;
			}



		}
		/// <summary>
		///  グラフ用のタグを作る（中心座標と縮尺率の計算）
		/// </summary>
		private void PrnGraphUseCenterCalc(ref double dCentX,ref double dCentY,ref double dWari)
		{
			double	dMaxX = 0;
			double	dMaxY = 0;
			double	dMinX = 0;
			double	dMinY = 0;
			double	dXx = 0;
			double	dYy = 0;
			double	dwkX = 0;
			double	dwkY = 0;

			// Seeds the min/max values from row 0; the caller has already ensured more than two
			// rows.
			dMaxX =  Convert.ToDouble(dGridView["X",0].Value);
			dMaxY = Convert.ToDouble(dGridView["Y",0].Value);
			dMinX = dMaxX;
			dMinY = dMaxY;

			for(int iSen = 1; iSen <= dGridView.Rows.Count -1 ; iSen++)
			{
				dXx =  Convert.ToDouble(dGridView["X",iSen].Value);
				dYy = Convert.ToDouble(dGridView["Y",iSen].Value);
				dMaxX = Math.Max(dMaxX,dXx);
				dMaxY = Math.Max(dMaxY,dYy);
				dMinX = Math.Min(dMinX,dXx);
				dMinY = Math.Min(dMinY,dYy);
			}

			// Centre of the bounding box in grid coordinates.
			dCentX = (dMaxX + dMinX)/2;
			dCentY = (dMaxY + dMinY)/2;

			// The scale fits the X span into 100 page units and the Y span into 150, taking the
			// tighter of the two. For example, X 0..200 and Y 0..300 both give 2.
			dwkX = (dMaxX - dMinX)/100;
			dwkY = (dMaxY - dMinY)/150;
			dWari = Math.Max(dwkX,dwkY);
			// When every point is the same the spans are zero; 1 avoids division by zero.
			if (dWari == 0) dWari = 1;


		}
		/// <summary>
		///  点線距離を調べる
		/// </summary>
		private	string TenkaraKyori(string sX1,string sY1,string sX2,string sY2)
		{
			// Parses four coordinate strings and returns their straight-line distance as 3-decimal
			// text.
			double	x1 = Convert.ToDouble(sX1);
			double	y1 = Convert.ToDouble(sY1);
			double	x2 = Convert.ToDouble(sX2);
			double	y2 = Convert.ToDouble(sY2);
			double	dx = x1-x2;
			double	dy = y1-y2;

			return (Math.Sqrt(dx*dx + dy*dy)).ToString("0.000");
		}
		/// <summary>
		///  直線方向角を調べる
		/// </summary>
		private	string ChokusenHokokak(string sX1,string sY1,string sX2,string sY2)
		{
			double	dblWorkA1 = Convert.ToDouble(sX1);
			double	dblWorkA2 = Convert.ToDouble(sY1);
			double	dblWorkB1 = Convert.ToDouble(sX2);
			double	dblWorkB2 = Convert.ToDouble(sY2);
			double	dx = dblWorkB1-dblWorkA1;
			double	dy = dblWorkB2-dblWorkA2;
			// Angle measured from +X turning toward +Y: dx=1,dy=0 → 0°, dx=0,dy=1 → 90°,
			// dx=−1,dy=0 → 180°, dx=0,dy=−1 → −90°, which the next step turns into 270°.
			double	dblmaesenkaku = (90 - Math.Atan2(dx,dy)*180/Math.PI);
			string	sHanbetsu;
			int		iMaeDo;
			int		iMaefun;
			int		iMaebyo;
			double	dblhokoSeisu;

			//＋にしておく！！
			if(dblmaesenkaku < 0)
				dblmaesenkaku +=  360;
			// Coincident points have no direction and are reported as 0.
			if(dx==0 && dy==0) dblmaesenkaku = 0;
			//度数
			sHanbetsu = dblmaesenkaku.ToString("0000.0000");
			iMaeDo = Convert.ToInt32(sHanbetsu.Substring(0,4));
			dblhokoSeisu = dblmaesenkaku -	Convert.ToDouble(iMaeDo);
			dblhokoSeisu = dblhokoSeisu*60;
			//分
			sHanbetsu = dblhokoSeisu.ToString("00.0000");
			// 30.75 → "30.7500" → 30 minutes; 0.75×60 = 45 seconds, so the result is "45-30-45".
			iMaefun = Convert.ToInt32(sHanbetsu.Substring(0,2));
			dblhokoSeisu = dblhokoSeisu -	Convert.ToDouble(iMaefun);
			dblhokoSeisu = dblhokoSeisu*60;
			//秒
			iMaebyo = Convert.ToInt32(dblhokoSeisu);
			// Seconds rounded up to 60 carry into the minutes, and 60 minutes carry into the
			// degrees.
			if(iMaebyo == 60) { iMaebyo = 0; iMaefun++; }
			if(iMaefun == 60) { iMaefun = 0; iMaeDo++; }
			return iMaeDo.ToString() + "-" + iMaefun.ToString("00") + "-" + iMaebyo.ToString("00");
		}
		/// <summary>
		/// 印刷する項目データを置きかえ
		/// </summary>
		public void KankyoSentai(bool[] bSet)
		{
			// Stores the caller's array; ResultPrintDocumentGet reads indexes 3 to 5, so it needs
			// at least six elements.
			bSetKan = bSet;
		}
		/// <summary>
		///  CSV出力用にXML文書作成
		/// </summary>
		public	XmlDocument	CsvUseDocumentMake()
		{
			// Builds one "row" per CSV line: a header, one line per grid row (including hidden
			// columns) and three summary lines.
			double		dMenseki;
			pxDoc = new XmlDocument();
			clsXmlDocMake cDoc = new clsXmlDocMake();
			cDoc.MakeDeclaration();
			cDoc.MakeRootElement("csvuse");
			cDoc.AddItem1("row","点名,Ｘn,Ｙn,距離,方向角,Ｙn+1－Ｙn-1,Ｘn×(Ｙn+1－Ｙn-1)");
			for(int ix=0; ix<dGridView.Rows.Count; ix++)
				cDoc.AddItem1("row",SokutenCommaEscape(dGridView["P",ix].Value.ToString(),"_") + "," +
										dGridView["X",ix].Value.ToString() + "," +
										dGridView["Y",ix].Value.ToString() + "," +
										dGridView["L",ix].Value.ToString() + "," +
										dGridView["K",ix].Value.ToString() + "," +
										dGridView["G",ix].Value.ToString() + "," +
										dGridView["S",ix].Value.ToString());
			//算定
			dMenseki = Math.Abs(dBaimen /2);
			// Leading empty fields put each label in the bearing column and its value in the
			// columns to its right. The perimeter goes in field 6, and the double area and area go
			// in field 7.
			cDoc.AddItem1("row",",,,,周　長," +
								dEnchou.ToString("0.000") + ",");
			cDoc.AddItem1("row",",,,,倍面積計,,"+dBaimen.ToString("0.000000"));
			cDoc.AddItem1("row",",,,,面積合計,,"+dMenseki.ToString("0.0000000"));
			cDoc.MakeRootElement();
			pxDoc = cDoc.XDocument;
			cDoc = null;

			return	pxDoc;
		}
		/// <summary>
		///  SFC出力用にXML文書作成
		/// </summary>
		public	XmlDocument	SfcUseDocumentMake()
		{
			string		sWork = "";
			string		sWorkX = "";
			string		sWorkY = "";
			int			iLast = 0;

			pxSfc = new XmlDocument();
			clsXmlDocMake cDoc = new clsXmlDocMake();
			cDoc.MakeDeclaration();
			cDoc.MakeRootElement("sfcuse");
			//最後の座標を作る
			iLast = dGridView.Rows.Count -1;
			sWork = "LD,," + dGridView["X",iLast].Value.ToString() + "," + dGridView["Y",iLast].Value.ToString();
			cDoc.AddItem1("row",sWork);
			//1行目から設定する
			for(int ix=0; ix<dGridView.Rows.Count; ix++)
			{
				sWork = "LF,"+ dGridView["P",ix].Value.ToString() + "," +
								dGridView["X",ix].Value.ToString() + "," +
								dGridView["Y",ix].Value.ToString();
				cDoc.AddItem1("row",sWork);
				sWork = "LD,," + dGridView["X",ix].Value.ToString() + "," +
									dGridView["Y",ix].Value.ToString();
				cDoc.AddItem1("row",sWork);
				//　面積点列用
				sWorkX = sWorkX + dGridView["X",ix].Value.ToString() + ";";
				sWorkY = sWorkY + dGridView["Y",ix].Value.ToString() + ";";
			}
			//最後の座標を足して面積完了
			iLast +=2;
			sWorkX += dGridView["X",0].Value.ToString();
			sWorkY += dGridView["Y",0].Value.ToString();
			sWork = "PL," + iLast.ToString() + "," +
								sWorkX + "," + sWorkY;
			cDoc.AddItem1("row",sWork);
			//完了
			cDoc.MakeRootElement();
			pxSfc = cDoc.XDocument;
			cDoc = null;
			return pxSfc;
		}
		/// <summary>
		///  全ての行を消すイベント "btnCls"
		/// </summary>
		private void GridListClearOnClicked(object obj, System.EventArgs ea)
		{
			// Empties the grid, blanks the labels and drops the calculated flag.
			dGridView.Rows.Clear();
			lblArea.Text = "";
			lblLength.Text = "";
			lblPoints.Text = "";
			bCalc = false;						//座標計算をオフ
		}
		/// <summary>
		///  挿入ボタンをクリック "btnAll" イベント
		/// </summary>
		private void AllPointsAddOnClicked(object obj, System.EventArgs ea)
		{
			//XMLの読み込み　改行がはいるため改行を無くさねばいけない
			pXmlDocGet();
			//タグ"text"で座標取得
			XmlNodeList cnodeList = ppDoc.SelectNodes( "/msgazo/text" );
			int	iWork = cnodeList.Count;
			for(int ix=0; ix< iWork; ix++)
			{
				string	sCrd = cnodeList[ix].InnerText.Trim();
				string	sName;
				string[] sSplit = sCrd.Split(',');
				sName = cnodeList[ix].Attributes["txt"].Value;
				// Each point goes through DGridAdd, so adjacent duplicates are skipped and the
				// area is recalculated after every point.
				DGridAdd(sName,Convert.ToDouble(sSplit[0]),Convert.ToDouble(sSplit[1]));
			}
		}

		/// <summary>
		/// 一行追加時は？
		/// </summary>
		private void DGridRowsAdded(object obj, DataGridViewRowsAddedEventArgs dgrea)
		{

		}
		/// <summary>
		/// 一行消した時は？
		/// </summary>
		private void DGridRowsRemoved(object obj, DataGridViewRowsRemovedEventArgs dgrea)
		{
			//面積と周長を計算
			AreaLengthCalc();
		}

		/// <summary>
		///  座標取得用文字列の点名にコンマが含まれている場合にエスケープする
		/// </summary>
		private string	SokutenCommaEscape(string sData,string sEscChr)
		{
			// Replaces each ASCII or full-width comma with sEscChr and copies every other
			// character unchanged; for example, "A,1" with "_" becomes "A_1".
			string	sRes = "";

			for(int i = 0; i < sData.Length; i++)
				if ((sData.Substring(i,1) == "," || sData.Substring(i,1) == "，")) sRes+= sEscChr;
				else sRes+=sData.Substring(i,1);

			return sRes;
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
			this.lblArea = new System.Windows.Forms.Label();
			this.lblLength = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.btnAll = new System.Windows.Forms.Button();
			this.btnCls = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblPoints = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).BeginInit();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Pink;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.dGridView);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(470, 149);
			this.panel1.TabIndex = 0;
			// 
			// dGridView
			// 
			this.dGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGridView.Location = new System.Drawing.Point(235, 0);
			this.dGridView.Name = "dGridView";
			this.dGridView.RowTemplate.Height = 21;
			this.dGridView.Size = new System.Drawing.Size(231, 145);
			this.dGridView.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.lblPoints);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.lblArea);
			this.panel3.Controls.Add(this.lblLength);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Controls.Add(this.btnAll);
			this.panel3.Controls.Add(this.btnCls);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(235, 145);
			this.panel3.TabIndex = 0;
			// 
			// lblArea
			// 
			this.lblArea.BackColor = System.Drawing.Color.Beige;
			this.lblArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblArea.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblArea.Location = new System.Drawing.Point(54, 8);
			this.lblArea.Name = "lblArea";
			this.lblArea.Size = new System.Drawing.Size(175, 80);
			this.lblArea.TabIndex = 9;
			this.lblArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLength
			// 
			this.lblLength.BackColor = System.Drawing.Color.Cornsilk;
			this.lblLength.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLength.Location = new System.Drawing.Point(54, 94);
			this.lblLength.Name = "lblLength";
			this.lblLength.Size = new System.Drawing.Size(175, 20);
			this.lblLength.TabIndex = 8;
			this.lblLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Orchid;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(8, 94);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.TabIndex = 7;
			this.label2.Text = "周長";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Indigo;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.ForeColor = System.Drawing.Color.Cyan;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 80);
			this.label1.TabIndex = 6;
			this.label1.Text = "面積";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnAll
			// 
			this.btnAll.BackColor = System.Drawing.Color.PaleTurquoise;
			this.btnAll.Location = new System.Drawing.Point(101, 118);
			this.btnAll.Name = "btnAll";
			this.btnAll.Size = new System.Drawing.Size(60, 24);
			this.btnAll.TabIndex = 5;
			this.btnAll.Text = "全挿入";
			this.btnAll.UseVisualStyleBackColor = false;
			// 
			// btnCls
			// 
			this.btnCls.BackColor = System.Drawing.Color.Khaki;
			this.btnCls.Location = new System.Drawing.Point(168, 118);
			this.btnCls.Name = "btnCls";
			this.btnCls.Size = new System.Drawing.Size(60, 24);
			this.btnCls.TabIndex = 3;
			this.btnCls.Text = "クリア";
			this.btnCls.UseVisualStyleBackColor = false;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.PaleVioletRed;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 152);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(470, 201);
			this.panel2.TabIndex = 1;
			// 
			// lblPoints
			// 
			this.lblPoints.BackColor = System.Drawing.Color.Cornsilk;
			this.lblPoints.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPoints.Location = new System.Drawing.Point(54, 120);
			this.lblPoints.Name = "lblPoints";
			this.lblPoints.Size = new System.Drawing.Size(41, 20);
			this.lblPoints.TabIndex = 11;
			this.lblPoints.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Orchid;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label6.Location = new System.Drawing.Point(8, 120);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 20);
			this.label6.TabIndex = 10;
			this.label6.Text = "点数";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ucZamen
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightPink;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Name = "ucZamen";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(476, 356);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dGridView)).EndInit();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is released here; base.Dispose handles the child
			// controls.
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
