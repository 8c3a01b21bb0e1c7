/*
 * Renders a report described by an XML document with a chohyo root onto a System.Drawing
 * PrintDocument. One of the ReturnPrintDocument overloads must run first: it applies the settings
 * element to the page and printer settings, stores the chohyo node list and hooks the PrintPage
 * handler. For each page, the handler walks the root's children from a saved index. It applies
 * SETTINGS again, draws each PAGEITEMS element, and stops at NEWPAGE to ask for another page.
 * Drawing elements either change shared pen, brush, gradient, font and text-format fields that
 * persist for all later elements, or draw shapes, text and images whose millimetre coordinates are
 * scaled by one factor.
 */
using System;
using System.Xml;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BriteLin
{
	/// <summary>
	/// PrinDocMake	:	帳票印刷コンポーネントクラス
	/// </summary>
	public class PrinDocMake
	{
		// 印刷オブジェクトのインスタンス化
		private PrintDocument			pDoc				= new PrintDocument();
		// XmlDocumentのインスタンス化
		private XmlDocument				pXmlDoc				= new XmlDocument();
		/// <summary>
		/// The print handler walks the children of this list's first node as the page stream. It
		/// stays null until a ReturnPrintDocument overload runs, so printing before that fails on
		/// the first page.
		/// </summary>
		private XmlNodeList				oNode				= null;
		/// <summary>
		/// Every millimetre value read from the XML is multiplied by this factor before drawing;
		/// for example, 10 mm becomes 39.37 units.
		/// </summary>
		private float					fMm					= 3.937008f;			// 3.937008(mm:dot)
		/// <summary>
		/// Index of the next root child to process. It is kept between PrintPage calls so that a
		/// page after NEWPAGE resumes where the previous one stopped, and it is reset to 0 once the
		/// list is exhausted.
		/// </summary>
		private int						iObjCount			= 0;
		// ペン・ブラシ初期規定値
		private Color					LineForeColor2		= Color.Black;			// オブジェクトの境界線色ユーザー規定
		/// <summary>
		/// Second colour, used as the background of hatch brushes and the end colour of gradient
		/// brushes.
		/// </summary>
		private Color					LineBackColor2		= Color.Cyan;
		/// <summary>
		/// This default is used as the pen width without scaling, whereas values from LINESET
		/// replace it already multiplied by fMm.
		/// </summary>
		private float					PenWidth2			= 0.2f;					// オブジェクトのペン幅ユーザー規定(mm)
		/// <summary>
		/// Cast to LinearGradientMode when a gradient brush is built; set by the fifth LINESET
		/// field.
		/// </summary>
		private int						LinerNum2			= 1;					// グラデーション系ブラシのNo
		/// <summary>
		/// Cast to HatchStyle when a hatch brush is built; set by the fourth LINESET field.
		/// </summary>
		private int						HatchNum2			= 2;					// ハッチング系ブラシのNo
		/// <summary>
		/// Rectangle the gradient brush spans, in drawing units. GRADIENT replaces it with scaled
		/// values, and shapes filled in mode 4 use it rather than their own bounds.
		/// </summary>
		private System.Drawing.RectangleF	LinerZone		= new RectangleF(10, 10, 30, 30);
		private Font					TxFont				= new Font("ＭＳ ゴシック",12);	// 印刷テキストフォント規定
		private Brush					TxBrush				= new SolidBrush(Color.Black);
		private StringFormat			TxFormat			= new StringFormat();
		/// <summary>
		/// Colour name kept as text so that a later FONT element without a colour field rebuilds
		/// the brush with the previous colour.
		/// </summary>
		private string					TxColor				= "Black";
		private string					sDocuName			= "";
		private PageSettings			pPageSet			= new PageSettings();

		/// <summary>
		/// プロパティ・DocumentName	:	ドキュメント名
		/// </summary>
		public string DocumentName
		{
			// Copied into the PrintDocument only when a ReturnPrintDocument overload runs, so set
			// it before that call.
			set { sDocuName = value; }
		}

		/// <summary>
		/// プロパティ・XDocument	:	XMLDocument
		/// </summary>
		public XmlDocument XDocument
		{
			// Read only by the parameterless ReturnPrintDocument overload.
			set { pXmlDoc = value; }
		}

		/// <summary>
		/// プロパティ・PDocument	:	プリントドキュメントを返す
		/// </summary>
		public PrintDocument PDocument
		{
			// Returns the same instance both overloads configure; after the parameterless
			// overload, this is how the caller obtains it.
			get { return pDoc; }
		}

		/// <summary>
		/// メソッド・ReturnPrintDocument	:	プリントドキュメント返却
		/// </summary>
		/// <param name="axDoc">XmlDocument</param>
		/// <returns>PrintDocument</returns>
		public PrintDocument ReturnPrintDocument(XmlDocument axDoc)
		{
			// The handler is attached before the settings are parsed, whereas the parameterless
			// overload attaches it last. Either way it relies on oNode, which is assigned at the
			// end of the method.
			pDoc.PrintPage += new PrintPageEventHandler(this.OnDocXmlPrint2C);
			XmlNodeList		oSetN	= axDoc.SelectNodes("/chohyo/settings");
			PrinterSettings	pPrSet	= pDoc.PrinterSettings;
			string			sKey	= "";
			string			sData	= "";
			// Only the first settings element is read; if the document has none, oSetN[0] is null
			// and the loop fails.
			for (int iChn = 0; iChn < oSetN[0].ChildNodes.Count; iChn++)
			{
				// Element names are compared upper-cased, so PaperSize and PAPERSIZE match alike;
				// unknown names fall to default and are ignored.
				sKey	= oSetN[0].ChildNodes[iChn].Name.ToUpper();
				sData	= oSetN[0].ChildNodes[iChn].InnerText.Trim();
				switch (sKey)
				{
					case "PAPERSIZE":
					// 用紙の指定
						foreach (PaperSize psze in pPrSet.PaperSizes)
						{
							// Both tests run on each printer paper size in turn, so the first
							// entry whose name equals or merely contains the text wins. Given A4,
							// an earlier entry named A4 Small would be chosen before A4 itself. If
							// none matches, the paper size stays unchanged.
							if (psze.PaperName == sData)		{ pPageSet.PaperSize = psze; break; }
							if (psze.PaperName.IndexOf(sData,0) >= 0) { pPageSet.PaperSize = psze; break; }
						}
						break;
					case "LANDSCAPE":
					// 横向きの指定
						pPageSet.Landscape = Convert.ToBoolean(sData);
						break;
					case "COLOR":
					// カラー印刷
						pPageSet.Color = Convert.ToBoolean(sData);
						break;
					case "DUPLEX":
					// 両面印刷
						switch (sData.ToLower())
						{
							case "default":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Default;
								break;
							case "horizontal":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Horizontal;
								break;
							case "simplex":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Simplex;
								break;
							case "vertical":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Vertical;
								break;
							// An unrecognised duplex word leaves the current setting as it is.
							default:
								break;
						}
						break;
					case "COPIES":
						// Convert.ToInt16 throws for text that is not a whole number within short
						// range.
						pPageSet.PrinterSettings.Copies = Convert.ToInt16(sData);
						break;
					case "COLLATE":
					// 部単位印刷
						pPageSet.PrinterSettings.Collate = Convert.ToBoolean(sData);
						break;
					default:
						break;
				}
			}
			// Assigned only after every setting is applied, so the PrintDocument receives the
			// complete page setup at once.
			pDoc.DefaultPageSettings = pPageSet;
			// The handler reads the children of this root node as the sequence of pages.
			oNode	= axDoc.SelectNodes("/chohyo");
			pDoc.DocumentName = sDocuName;
			return pDoc;
		}

		/// <summary>
		/// メソッド・ReturnPrintDocument	:	プリントドキュメント返却
		/// </summary>
		public void ReturnPrintDocument()
		{
			// Same parsing as the overload that takes a document, but it reads the document set
			// through XDocument and returns nothing; the result is read through PDocument.
			XmlNodeList		oSetN	= pXmlDoc.SelectNodes("/chohyo/settings");
			PrinterSettings	pPrSet	= pDoc.PrinterSettings;
			string			sKey	= "";
			string			sData	= "";
			for (int iChn = 0; iChn < oSetN[0].ChildNodes.Count; iChn++)
			{
				sKey	= oSetN[0].ChildNodes[iChn].Name.ToUpper();
				sData	= oSetN[0].ChildNodes[iChn].InnerText.Trim();
				switch (sKey)
				{
					case "PAPERSIZE":
					// 用紙の指定
						foreach (PaperSize psze in pPrSet.PaperSizes)
						{
							if (psze.PaperName == sData)		{ pPageSet.PaperSize = psze; break; }
							if (psze.PaperName.IndexOf(sData,0) >= 0) { pPageSet.PaperSize = psze; break; }
						}
						break;
					case "LANDSCAPE":
					// 横向きの指定
						pPageSet.Landscape = Convert.ToBoolean(sData);
						break;
					case "COLOR":
					// カラー印刷
						pPageSet.Color = Convert.ToBoolean(sData);
						break;
					case "DUPLEX":
					// 両面印刷
						switch (sData.ToLower())
						{
							case "default":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Default;
								break;
							case "horizontal":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Horizontal;
								break;
							case "simplex":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Simplex;
								break;
							case "vertical":
								pPageSet.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Vertical;
								break;
							default:
								break;
						}
						break;
					case "COPIES":
						pPageSet.PrinterSettings.Copies = Convert.ToInt16(sData);
						break;
					case "COLLATE":
					// 部単位印刷
						pPageSet.PrinterSettings.Collate = Convert.ToBoolean(sData);
						break;
					default:
						break;
				}
			}
			pDoc.DefaultPageSettings = pPageSet;
			oNode	= pXmlDoc.SelectNodes("/chohyo");
			pDoc.DocumentName = sDocuName;
			pDoc.PrintPage += new PrintPageEventHandler(this.OnDocXmlPrint2C);
		}

		// 印刷ページイベント
		private void OnDocXmlPrint2C(object obj, PrintPageEventArgs ppea)
		{
			Graphics	grfx				= ppea.Graphics;		// 印刷フォームのグラフィックス
			string	sTag					= "";
			// Resumes at the index saved by the previous page; each pass processes one child and
			// then advances the saved index.
			for(int iCNo = iObjCount; iCNo < oNode[0].ChildNodes.Count; iCNo++)
			{
				sTag = oNode[0].ChildNodes[iCNo].Name.ToUpper().Trim();
				// Each child first clears the flag, so only a NEWPAGE child leaves it set for the
				// check below.
				if (ppea.HasMorePages) ppea.HasMorePages    = false;
				switch (sTag)
				{
					case "VERSION":
						break;
					case "SETTINGS":
						// A SETTINGS child met during printing is applied again, this time
						// directly to the PrintDocument's default page settings.
						DocPrintSetting(iCNo);
						break;
					case "PAGEITEMS":
						// DocPrintPage finds the current PAGEITEMS element through iObjCount, so
						// the counter must not be advanced before this call.
						DocPrintPage(grfx);
						break;
					case "NEWPAGE":
						// Take children VERSION, SETTINGS, PAGEITEMS, NEWPAGE, PAGEITEMS. The
						// first call handles indices 0 to 3 and returns with iObjCount at 4 and
						// HasMorePages true. The second call draws index 4, runs off the end,
						// resets the counter and leaves HasMorePages false.
						ppea.HasMorePages = true;
						break;
					default:
						break;
				}
				iObjCount++;
				if (ppea.HasMorePages) return;
			}
			iObjCount = 0;		// 最後のページまで印刷したら、次の印刷は最初から
		}

		// プリント・ページのプリンタ等の設定
		private void DocPrintSetting(int iChn)
		{
			// Mirrors the settings parsing of ReturnPrintDocument, but reads the root child at
			// index iChn and writes to pDoc.DefaultPageSettings.
			PrinterSettings	pPrSet	= pDoc.PrinterSettings;
			string			sKey	= "";
			string			sData	= "";
			for (int iPSchn = 0; iPSchn < oNode[0].ChildNodes[iChn].ChildNodes.Count; iPSchn++)
			{
				sKey	= oNode[0].ChildNodes[iChn].ChildNodes[iPSchn].Name.ToUpper();
				sData	= oNode[0].ChildNodes[iChn].ChildNodes[iPSchn].InnerText.Trim();
				switch (sKey)
				{
					case "PAPERSIZE":
					// 用紙の指定
						foreach (PaperSize psze in pPrSet.PaperSizes)
						{
							if (psze.PaperName == sData)		{ pDoc.DefaultPageSettings.PaperSize = psze; break; }
							if (psze.PaperName.IndexOf(sData,0) >= 0) { pDoc.DefaultPageSettings.PaperSize = psze; break; }
						}
						break;
					case "LANDSCAPE":
					// 横向きの指定
						pDoc.DefaultPageSettings.Landscape = Convert.ToBoolean(sData);
						break;
					case "COLOR":
					// カラー印刷
						pDoc.DefaultPageSettings.Color = Convert.ToBoolean(sData);
						break;
					case "DUPLEX":
					// 両面印刷
						switch (sData.ToLower())
						{
							case "default":
								pDoc.DefaultPageSettings.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Default;
								break;
							case "horizontal":
								pDoc.DefaultPageSettings.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Horizontal;
								break;
							case "simplex":
								pDoc.DefaultPageSettings.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Simplex;
								break;
							case "vertical":
								pDoc.DefaultPageSettings.PrinterSettings.Duplex = System.Drawing.Printing.Duplex.Vertical;
								break;
							default:
								break;
						}
						break;
					case "COPIES":
						pDoc.DefaultPageSettings.PrinterSettings.Copies = Convert.ToInt16(sData);
						break;
					case "COLLATE":
					// 部単位印刷
						pDoc.DefaultPageSettings.PrinterSettings.Collate = Convert.ToBoolean(sData);
						break;
					default:
						break;
				}
			}
		}

		// プリント・ページ

		private void DocPrintPage(Graphics grfx)
		{
			string	sTag	= "";
			string	sAttr	= "";
			// Children are handled in document order. A FONT, TEXTFORMAT, LINESET or GRADIENT
			// element therefore affects only the drawing elements after it, including those on
			// later pages, because these settings are never reset.
			for(int iCn = 0; iCn < oNode[0].ChildNodes[iObjCount].ChildNodes.Count; iCn++)
			{
				sTag		= oNode[0].ChildNodes[iObjCount].ChildNodes[iCn].Name.ToUpper().Trim();
				sAttr		= oNode[0].ChildNodes[iObjCount].ChildNodes[iCn].InnerText;
				switch (sTag)
				{
					case "FONT":
						pFontSet2(sAttr);
						break;
					case "TEXTFORMAT":
						pTextSet2(sAttr);
						break;
					case "TEXT":
						// The position comes from the xy attribute and the text from the element's
						// content; a missing attribute throws here, outside pDrawText2's own error
						// handling.
						pDrawText2(grfx, sAttr, oNode[0].ChildNodes[iObjCount].ChildNodes[iCn].Attributes["xy"].Value);
						break;
					case "LINESET":
						pLineSet(sAttr);
						break;
					case "LINE":
						pDrawLine2A(grfx, sAttr);
						break;
					case "GRADIENT":
						pGradientSet(sAttr);
						break;
					case "ARC":
					case "PIE":
					case "ELLIPSE":
					case "BOX":
						// These four share one parser; the tag name picks the drawing call inside
						// it.
						pDrawLine2B(grfx, sAttr, sTag);
						break;
					case "POLYLINE":
						// Polylines are always drawn as outlines in mode 1, whatever their
						// content.
						pDrawPoly2(grfx, sAttr, false, 1);
						break;
					case "POLYGON":
						// The solidmode attribute selects outline or fill style as in pDrawPoly2;
						// like xy, it must be present.
						pDrawPoly2(grfx, sAttr, true, Convert.ToInt32(oNode[0].ChildNodes[iObjCount].ChildNodes[iCn].Attributes["solidmode"].Value));
						break;
					case "IMAGE":
						pDrawImage2(grfx, sAttr);
						break;
					default:
						break;
				}
			}
		}

		// プリント・ページ・画像描画
		private void pDrawImage2(Graphics grfx, string sDat)
		{
			// Content is a file name followed by either x,y,width,height (5 fields) or three
			// corner points (7 fields), with coordinates in millimetres.
			string[]	dStr	= sDat.Split(',');
			string		sFl		= dStr[0].Trim();
			string[]	sDir	= sFl.Split('\\');
			string		sFLo	= sFl.ToLower();
			// A file field of non, no or empty means no image, and the method returns before
			// touching the file system.
			if(sFLo == "non" || sFLo == "no" || sFLo == "") return;
			try
			{
				// A name starting with ./ and a bare name with no backslash are both resolved
				// against the application's startup folder; a name containing a backslash is used
				// as given.
				if (sFl.Substring(0,2) == "./") sFl = Application.StartupPath + "\\" + sFl.Substring(2,sFl.Length - 2);
				else if (sDir.Length == 1)      sFl = Application.StartupPath + "\\" + sFl;
				System.Drawing.Image	iImg	= System.Drawing.Image.FromFile(sFl);
				// Any other field count loads the image but draws nothing.
				switch (dStr.Length)
				{
					case 5:
						grfx.DrawImage(iImg, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm);
						break;
					case  7:
						// With three points, DrawImage maps the image's upper-left, upper-right
						// and lower-left corners to them, which allows skewed or rotated output.
						grfx.DrawImage(iImg, new PointF[]{new PointF(Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm), new PointF(Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm), new PointF(Convert.ToSingle(dStr[5]) * fMm, Convert.ToSingle(dStr[6]) * fMm)});
						break;
				}
				iImg.Dispose();		// 画像ファイルを放す
			}
			catch(System.IO.FileNotFoundException exf)
			{
				// Errors are reported in a message box, and the rest of the page keeps printing.
				MessageBox.Show("フォルダまたはファイルが見つかりません。\n" + exf.Message, "エラー（ノットファウンド）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception e)
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。\n" + e.Message, "エラー（画像）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// プリント・ページ・ライン設定
		private void pLineSet(string sDat)
		{
			// Fields are fore colour, back colour, pen width in millimetres, hatch number and
			// gradient number; every parser here splits on comma, semicolon and colon alike.
			char[]	cDel	= { ',', ';', ':' };
			string[]	dStr	= sDat.Split(cDel);
			// An empty field keeps the previous value, and a shorter list stops early. For
			// example, Red,,0.5 sets the fore colour to Red, keeps the back colour, and sets the
			// pen width to 0.5 × 3.937008 ≈ 1.97 units.
			if (dStr[0].Trim() != "")				LineForeColor2	= Color.FromName(dStr[0].Trim());
			if (dStr.Length < 2) return;
			if (dStr[1].Trim() != "")				LineBackColor2	= Color.FromName(dStr[1].Trim());
			if (dStr.Length < 3) return;
			// There is no try block here, so an unparsable number propagates out of the page
			// handler.
			if (dStr[2].Trim() != "")				PenWidth2		= Convert.ToSingle(dStr[2]) * fMm;
			if (dStr.Length < 4) return;
			if (dStr[3].Trim() != "")				HatchNum2		= Convert.ToInt32(dStr[3]);
			if (dStr.Length < 5) return;
			if (dStr[4].Trim() != "")				LinerNum2		= Convert.ToInt32(dStr[4]);
		}

		// プリント・ページ・グラティエント設定定義
		private void pGradientSet(string sDat)
		{
			char[]		cDel	= { ',', ';', ':' };
			string[]	dStr	= sDat.Split(cDel);
			try
			{
				// Fields are x, y, width and height in millimetres; if one fails to parse, the
				// fields before it have already been stored.
				LinerZone.X		= Convert.ToSingle(dStr[0]) * fMm;
				LinerZone.Y		= Convert.ToSingle(dStr[1]) * fMm;
				LinerZone.Width	= Convert.ToSingle(dStr[2]) * fMm;
				LinerZone.Height= Convert.ToSingle(dStr[3]) * fMm;
			}
			catch
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。", "エラー（グラディエント設定）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// プリント　2A（ライン）
		private void pDrawLine2A(Graphics grfx, string sDat)
		{
			char[]	cDel	= { ',', ';', ':' };
			string[]	dStr	= sDat.Split(cDel);
			// The pen is created before the try block and disposed after it, so it is released
			// even when parsing fails.
			Pen		aPen	= new Pen(LineForeColor2, PenWidth2);
			try
			{
				// Field count selects the form: four give one line, six add start and end caps as
				// LineCap numbers, and eight repeat the line; any other count draws nothing.
				switch(dStr.Length)
				{
					case 4:
						grfx.DrawLine(aPen, Convert.ToSingle(dStr[0]) * fMm, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm);
						break;
					case 6:
						aPen.StartCap	= (System.Drawing.Drawing2D.LineCap)Convert.ToInt32(dStr[4]);
						aPen.EndCap		= (System.Drawing.Drawing2D.LineCap)Convert.ToInt32(dStr[5]);
						grfx.DrawLine(aPen, Convert.ToSingle(dStr[0]) * fMm, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm);
						break;
					case 8:
						float	fLx	= 0f;
						float	fLy	= 0f;
						// Field 4 is the number of copies across, field 5 the number down, and
						// fields 6 and 7 the millimetre steps. For example, 0,0,100,0,1,3,0,5
						// draws three horizontal 100 mm lines at y = 0, 5 and 10 mm.
						for (int iLc = 0; iLc < Convert.ToInt32(dStr[4]); iLc++)
						{
							fLy	= 0f;
							for (int iCc = 0; iCc < Convert.ToInt32(dStr[5]); iCc++)
							{
								grfx.DrawLine(aPen, Convert.ToSingle(dStr[0]) * fMm + fLx, Convert.ToSingle(dStr[1]) * fMm + fLy, Convert.ToSingle(dStr[2]) * fMm + fLx, Convert.ToSingle(dStr[3]) * fMm + fLy);
								fLy	+= Convert.ToSingle(dStr[7]) * fMm;
							}
							fLx	+= Convert.ToSingle(dStr[6]) * fMm;
						}
						break;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。\n" + e.Message, "エラー（ライン）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			aPen.Dispose();
		}

		// プリント　2B（Arc・Pie・Ellipse・Box）
		private void pDrawLine2B(Graphics grfx, string sDat, string sType)
		{
			char[]	cDel	= { ',', ';', ':' };
			string[]	dStr	= sDat.Split(cDel);
			try
			{
				// Field 0 picks the style: 1 is an outline with the current pen, 2 a solid fill, 3
				// a hatch fill and 4 a gradient fill over LinerZone. Fields 1 to 4 are the
				// bounding rectangle in millimetres.
				switch (dStr[0].Trim())
				{
					case "1":
						Pen	aPen		= new Pen(LineForeColor2, PenWidth2);
						switch (sType)
						{
							// Arc and pie angles in fields 5 and 6 are in degrees and are not
							// scaled.
							case "ARC"		: grfx.DrawArc(  aPen, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm, Convert.ToSingle(dStr[5]), Convert.ToSingle(dStr[6])); break;
							case "PIE"		: grfx.DrawPie(  aPen, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm, Convert.ToSingle(dStr[5]), Convert.ToSingle(dStr[6])); break;
							case "ELLIPSE"	: grfx.DrawEllipse(aPen, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							case "BOX"		: grfx.DrawRectangle(aPen, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							default			: break;
						}
						aPen.Dispose();
						break;
					// Arcs have no filled form, so an ARC with style 2, 3 or 4 draws nothing.
					case "2":
						Brush	aBrush		= new SolidBrush(LineForeColor2);
						switch (sType)
						{
							case "PIE"		: grfx.FillPie(aBrush,     Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm, Convert.ToSingle(dStr[5]), Convert.ToSingle(dStr[6])); break;
							case "ELLIPSE"	: grfx.FillEllipse(aBrush, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							case "BOX"		: grfx.FillRectangle(aBrush,  Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							default			: break;
						}
						aBrush.Dispose();
						break;
					case "3":
						HatchBrush	hBrush	= new HatchBrush((System.Drawing.Drawing2D.HatchStyle)HatchNum2, LineForeColor2, LineBackColor2);
						switch (sType)
						{
							case "PIE"		: grfx.FillPie(hBrush,     Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm, Convert.ToSingle(dStr[5]), Convert.ToSingle(dStr[6])); break;
							case "ELLIPSE"	: grfx.FillEllipse(hBrush, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							case "BOX"		: grfx.FillRectangle(hBrush,  Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							default			: break;
						}
						hBrush.Dispose();
						break;
					case "4":
						LinearGradientBrush	lBrush	= new LinearGradientBrush(LinerZone, LineForeColor2, LineBackColor2, (System.Drawing.Drawing2D.LinearGradientMode)LinerNum2);
						switch (sType)
						{
							case "PIE"		: grfx.FillPie(lBrush,     Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm, Convert.ToSingle(dStr[5]), Convert.ToSingle(dStr[6])); break;
							case "ELLIPSE"	: grfx.FillEllipse(lBrush, Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							case "BOX"		: grfx.FillRectangle(lBrush,  Convert.ToSingle(dStr[1]) * fMm, Convert.ToSingle(dStr[2]) * fMm, Convert.ToSingle(dStr[3]) * fMm, Convert.ToSingle(dStr[4]) * fMm); break;
							default			: break;
						}
						lBrush.Dispose();
						break;
					default:
						break;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。\n" + e.Message, "エラー（" + sType + "）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// プリント　2C（ポリライン・ポリゴン）
		private void pDrawPoly2(Graphics grfx, string sDat, bool bClose, int iSolidMode)
		{
			char[]	cDel	= { ',', ';', ':' };
			try
			{
				string[]	dStr	= sDat.Split(cDel);
				// Values are read as x,y pairs; integer division drops an odd trailing value, so
				// seven values give three points.
				PointF[]	pPoint	= new PointF[dStr.Length / 2];
				for (int iChn = 0; iChn < pPoint.Length; iChn++)
				{
					pPoint[iChn].X = Convert.ToSingle(dStr[iChn * 2    ].Trim()) * fMm;
					pPoint[iChn].Y = Convert.ToSingle(dStr[iChn * 2 + 1].Trim()) * fMm;
				}
				// Mode 1 draws an outline, closed for polygons and open for polylines; modes 2 to
				// 4 fill with a solid, hatch or gradient brush; other modes draw nothing.
				switch(iSolidMode)
				{
					case 1:
						Pen	aPen	= new Pen(LineForeColor2, PenWidth2);
						if (bClose) grfx.DrawPolygon(aPen, pPoint);
						else		grfx.DrawLines(  aPen, pPoint);
						aPen.Dispose();
						break;
					case 2:
						Brush	aBrush	= new SolidBrush(LineForeColor2);
						grfx.FillPolygon(aBrush, pPoint);
						aBrush.Dispose();
						break;
					case 3:
						HatchBrush	hBrush	= new HatchBrush((System.Drawing.Drawing2D.HatchStyle)HatchNum2, LineForeColor2, LineBackColor2);
						grfx.FillPolygon(hBrush, pPoint);
						hBrush.Dispose();
						break;
					case 4:
						LinearGradientBrush	lBrush	= new LinearGradientBrush(LinerZone, LineForeColor2, LineBackColor2, (System.Drawing.Drawing2D.LinearGradientMode)LinerNum2);
						grfx.FillPolygon(lBrush, pPoint);
						lBrush.Dispose();
						break;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。\n" + e.Message, "エラー（Polyline or Polygon）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// プリント　4A（フォント設定）
		private void pFontSet2(string sDat)
		{
			char[]			cDel	= { ',', ';', ':' };
			string[]			dStr	= sDat.Split(cDel);
			// Starts from the current font, so empty or missing fields keep its name, size and
			// style.
			string			sFName	= TxFont.Name;
			float			fSize	= TxFont.Size;
			FontStyle		fStyle	= FontStyle.Regular;
			if (TxFont.Bold)   fStyle = FontStyle.Bold;
			// Only one style is carried over, so a font that is both bold and italic keeps italic
			// alone.
			if (TxFont.Italic) fStyle = FontStyle.Italic;
			try
			{
				if (dStr[0].Trim() != "")        sFName = dStr[0].Trim();
				if (dStr.Length >= 2) if (dStr[1].Trim() != "") fSize  = (float)Convert.ToDouble(dStr[1]);
				if (dStr.Length >= 3) if (dStr[2].Trim() != "")
				{
					// Style codes 1 to 3 mean regular, bold and italic; any other code keeps the
					// carried-over style.
					switch(dStr[2].Trim())
					{
						case "1": fStyle = FontStyle.Regular; break;
						case "2": fStyle = FontStyle.Bold;    break;
						case "3": fStyle = FontStyle.Italic;  break;
					}
				}
				// The fourth field is a colour name, kept in TxColor for later FONT elements.
				if (dStr.Length >= 4) if (dStr[3].Trim() != "") TxColor = dStr[3].Trim();
				TxFont	= new Font(sFName, fSize, fStyle);
				TxBrush	= new SolidBrush(Color.FromName(TxColor));
			}
			catch
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。", "エラー（フォント設定）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// プリント　4B（テキストフォーマット設定）
		private void pTextSet2(string sDat)
		{
			char[]	cDel	= { ',', ';', ':' };
			string[]	dStr	= sDat.Split(cDel);
			try
			{
				// Field 0 sets horizontal alignment and field 1 vertical alignment, each given as
				// 1, 2, 3 or near, center, far in any letter case; unrecognised text leaves the
				// setting unchanged.
				if (dStr[0].Trim() == "1" || dStr[0].Trim().ToLower() == "near")	TxFormat.Alignment      = StringAlignment.Near;
				if (dStr[0].Trim() == "2" || dStr[0].Trim().ToLower() == "center")	TxFormat.Alignment      = StringAlignment.Center;
				if (dStr[0].Trim() == "3" || dStr[0].Trim().ToLower() == "far")		TxFormat.Alignment      = StringAlignment.Far;
				if (dStr.Length >= 2)
				{
					if (dStr[1].Trim() == "1" || dStr[1].Trim().ToLower() == "near")	TxFormat.LineAlignment  = StringAlignment.Near;
					if (dStr[1].Trim() == "2" || dStr[1].Trim().ToLower() == "center")	TxFormat.LineAlignment  = StringAlignment.Center;
					if (dStr[1].Trim() == "3" || dStr[1].Trim().ToLower() == "far")		TxFormat.LineAlignment  = StringAlignment.Far;
				}
				if (dStr.Length >= 3)
				{
					// A third field replaces the flags with NoWrap, or with DirectionVertical
					// alone when it is 1 or true; without a third field, the flags persist from
					// earlier elements.
					TxFormat.FormatFlags    = StringFormatFlags.NoWrap;
					if (dStr[2].Trim() == "1" || dStr[2].Trim().ToLower() == "true")	TxFormat.FormatFlags    = StringFormatFlags.DirectionVertical;
				}
			}
			catch
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。", "エラー（テキストフォーマット）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// プリント　5A（テキスト描画）
		private void pDrawText2(Graphics grfx, string sTxt, string sDat)
		{
			char[]	cDel	= { ',', ';', ':' };
			string[]	dStr	= sDat.Split(cDel);
			try
			{
				// Two fields draw at a point, four draw inside a rectangle where the text wraps
				// and aligns, and six repeat the text; other counts draw nothing.
				switch (dStr.Length)
				{
					case 2:
						grfx.DrawString(sTxt, TxFont, TxBrush, (float)(Convert.ToDouble(dStr[0]) * fMm), (float)(Convert.ToDouble(dStr[1]) * fMm), TxFormat);
						break;
					case 4:
						System.Drawing.RectangleF	aRect	= new RectangleF((float)(Convert.ToDouble(dStr[0]) * fMm), (float)(Convert.ToDouble(dStr[1]) * fMm), (float)(Convert.ToDouble(dStr[2]) * fMm), (float)(Convert.ToDouble(dStr[3]) * fMm));
						grfx.DrawString(sTxt, TxFont, TxBrush, aRect, TxFormat);
						break;
					case 6:
						float	fLx	= 0f;
						float	fLy	= 0f;
						float	fX	= Convert.ToSingle(dStr[0]) * fMm;
						float	fY	= Convert.ToSingle(dStr[1]) * fMm;
						// As with repeated lines, fields 2 and 3 are counts across and down, and
						// fields 4 and 5 are the millimetre steps. For example, 10,20,2,1,30,0
						// prints the text at x = 10 and 40 mm, y = 20 mm.
						for (int iLc = 0; iLc < Convert.ToInt32(dStr[2]); iLc++)
						{
							fLy	= 0f;
							for (int iCc = 0; iCc < Convert.ToInt32(dStr[3]); iCc++)
							{
								grfx.DrawString(sTxt, TxFont, TxBrush, fX + fLx, fY + fLy, TxFormat);
								fLy	+= Convert.ToSingle(dStr[5]) * fMm;
							}
							fLx	+= Convert.ToSingle(dStr[4]) * fMm;
						}
						break;
				}
			}
			catch(Exception e)
			{
				MessageBox.Show("帳票ファイル内にエラーがあると思われます。\n" + e.Message, "エラー（テキスト）", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
