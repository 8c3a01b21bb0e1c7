/*
 * Reads a text file line by line and turns each line that contains one of a fixed set of SFC
 * feature keywords into an XML element under one root, kept in an XmlDocument that callers fetch
 * through SfcDocument. The caller sets SfcFileName and then calls SfcDataMake once. SfcDataMake
 * tests each line against every keyword in turn and passes each match to pxElem, which cuts the
 * text after the keyword into the element's content. Reading errors are shown in a message box
 * rather than thrown, and elements built before the error stay attached to the document.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using System.Text;

namespace BriteLin
{
    class clsSfcRead
    {
        /// <summary>
        /// 入力SFCファイル名
        /// </summary>
        private string sFileName;
        /// <summary>
        /// ファイル格納データ
        /// </summary>
        private string[] sData;
        /// <summary>
        /// XML全データ
        /// </summary>
        private XmlDocument pxDoc;
        /// <summary>
        /// 入力SFCファイルサイズ
        /// </summary>
        private long lFileSize;
        /// <summary>
        /// 優先順序
        /// </summary>
        private int[,] iLayerNum;
        /// <summary>
        /// ライン数
        /// </summary>
        private int[] iLineNum;
        /// <summary>
        /// 線幅
        /// </summary>
        private int[] iWidthNum;
        /// <summary>
        /// 色
        /// </summary>
        private int[] iColorNum;
        /// <summary>
        /// フォント
        /// </summary>
        private int[] iFontNum;
        /// <summary>
        /// 優先順序
        /// </summary>
        private int iNumLayer;
        /// <summary>
        /// ライン数
        /// </summary>
        private int iNumLine;
        
        /// <summary>
        /// sfcファイル名設定
        /// </summary>
        public string SfcFileName
        {
            set
            {
                // Must be set before SfcDataMake: with the constructor's empty name, FileInfo
                // throws and the call ends in the error message box.
                this.sFileName = value;
            }
        }
        /// <summary>
        /// ファイル格納データを渡す
        /// </summary>
        public string[] SfcData
        {
            get
            {
                return this.sData;
            }
        }
        /// <summary>
        /// XmlDocumentを渡す
        /// </summary>
        public XmlDocument SfcDocument
        {
            get
            {
                return this.pxDoc;
            }
        }
        /// <summary>
        /// 優先順序を取得
        /// </summary>
        public int[,] LayerCounter
        {
            get
            {
                // Returns the array itself, not a copy, so callers changing its cells change this
                // object's data; the constructor makes it 2 rows by 1 column.
                return this.iLayerNum;
            }
        }
        /// <summary>
        /// ライン数を取得
        /// </summary>
        public int[] LineCounter
        {
            get
            {
                return this.iLineNum;
            }
        }
        /// <summary>
        /// 線幅を取得
        /// </summary>
        public int[] WidthCounter
        {
            get
            {
                return this.iWidthNum;
            }
        }
        /// <summary>
        /// 色を取得
        /// </summary>
        public int[] ColorCounter
        {
            get
            {
                return this.iColorNum;
            }
        }
        /// <summary>
        /// フォント
        /// </summary>
        public int[] FontCounter
        {
            get
            {
                return this.iFontNum;
            }
        }

        /// <summary>
        /// Expects pxDoc to still be the empty document from the constructor: it appends a
        /// declaration and later a root, and XmlDocument accepts only one of each, so a second call
        /// on the same instance fails and lands in the catch.
        /// </summary>
        public void SfcDataMake()
        {
            StreamReader srFile = null;
            XmlElement xmlAF = null;

            try
            {
                FileInfo fi = new FileInfo(this.sFileName);
                // A missing file throws here, before the declaration or root exist, so the
                // document stays empty.
                this.lFileSize = fi.Length;
                fi = null;

                XmlDeclaration xmldecl
                  = pxDoc.CreateXmlDeclaration("1.0", "UTF-16", null);
                pxDoc.AppendChild(xmldecl);
                // The root is created now but attached only in the finally block, so it follows
                // the declaration and keeps every element added before any failure.
                xmlAF = pxDoc.CreateElement("sfc_element");

                srFile = new StreamReader(this.sFileName, System.Text.Encoding.Default);

                // Peek returns -1 at end of stream, which ends the loop.
                while (srFile.Peek() > -1)
                {
                    string sDat = srFile.ReadLine();
                    string sDat2 = "drawing_sheet_feature";
                    // Requiring an index above 0 skips lines whose trimmed text starts with the
                    // keyword. Every keyword is tested, so one line may add more than one element.
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "layer_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "pre_defined_font_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "user_defined_font_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "pre_defined_colour_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "user_defined_colour_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "width_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "text_font_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "point_marker_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }

                    sDat2 = "line_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    {
                        // "line_feature" also occurs inside "polyline_feature" (at offset 4) and
                        // "spline_feature", so those lines are excluded here and added only by
                        // their own checks below.
                        if (sDat.Trim().IndexOf("polyline_feature") > 0 ||
                            sDat.Trim().IndexOf("spline_feature") > 0)
                        {}
                        else
                        {xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                     }

                    sDat2 = "polyline_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "circle_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }

                    sDat2 = "arc_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    {
                        // "arc_feature" is also a substring of "ellipse_arc_feature"; such lines
                        // are added only by the ellipse_arc_feature check, so they yield one
                        // element.
                        if (sDat.Trim().IndexOf("ellipse_arc_feature") > 0)
                        { }
                        else
                        { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    }

                    sDat2 = "ellipse_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "ellipse_arc_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "text_string_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                    sDat2 = "spline_feature";
                    if (sDat.Trim().IndexOf(sDat2) > 0)
                    { xmlAF.AppendChild(this.pxElem(sDat2, sDat)); }
                }
                }
            catch
            {
                // Catches every exception, including one thrown by pxElem's Substring; reading
                // stops at that line and nothing is rethrown.
                MessageBox.Show("エラーが発生しました",
            "読込エラー",
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning);
            }
            finally
            {
                if (srFile != null)
                {
                    srFile.Close();
                }
                srFile = null;
                if (xmlAF != null)
                {
                    // xmlAF is null only when the failure came before the root was created, as
                    // with a missing file.
                    pxDoc.AppendChild(xmlAF);
                }
           }            
        }

        /// <summary>
        /// Builds an element named after the keyword whose text is the trimmed line minus
        /// everything up to the keyword, the one character after it, and the final character.
        /// Example: "a=arc_feature(1,2)" has length 18 and the keyword at 2 with length 11, so the
        /// substring starts at 2+11+1=14 with length 18-2-11-2=3, giving "1,2".
        /// </summary>
        private XmlElement pxElem(string sDa2, string sDat)
        {
            XmlElement xmlAFHead;
            int iS = 0;
            int iPos = 0;
            int iLn = 0;
            iPos = sDat.Trim().IndexOf(sDa2);
            iLn = sDat.Trim().Length;
            iS = sDa2.Length;
            xmlAFHead = pxDoc.CreateElement(sDa2);
            // If one character or none follows the keyword, the start or length is out of range
            // and Substring throws into SfcDataMake's catch. With exactly two characters after it,
            // the text is empty.
            sDa2 = sDat.Trim().Substring(iPos + iS + 1, iLn - iPos - iS - 2);
            xmlAFHead.InnerText = sDa2;
            return (xmlAFHead);
        }

        /// <summary>
        /// New
        /// </summary>
        public clsSfcRead()
        {
            // Every field gets a non-null default, so the getters return usable arrays and an
            // empty document before SfcDataMake runs.
            sFileName = "";
            sData = new string[] { "" };
            pxDoc = new XmlDocument();
            this.lFileSize = 0;
            this.iLayerNum = new int[2, 1];
            this.iLineNum = new int[1];
            this.iWidthNum = new int[1];
            this.iColorNum = new int[1];
            this.iFontNum = new int[1];
            this.iNumLayer = 0;
            this.iNumLine = 0;
        }
    }
}
