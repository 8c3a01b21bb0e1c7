/*
 * Holds one set of survey points in a grid and links it to a point plot, eleven calculation tabs,
 * point files and result export. Every grid change goes through GyoTsuika or the grid events,
 * which renumber rows, turn X and Y into latitude and longitude with the current coordinate
 * system, and redraw the plot from a newly built XML document. The bSetChu flag stops the form's
 * own cell writes from re-entering that chain. Point files are read and written as XML, SIMA, CSV,
 * fixed-width text, SFC or KML, chosen by file extension. The selected tab decides which
 * calculation control receives double-clicked points and which one supplies printing and CSV, SFC
 * or KML output.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace BriteLin
{
    /// <summary>
    /// 座標データの子ウィンドウ：座標リストと各計算
    /// </summary>
    public partial class frmCalcData : Form
    {
        /// <summary>
        /// Shared by every instance, so each new-data window gets the next number: the first
        /// NewFileMake call anywhere gives 新規データ1, the next 新規データ2.
        /// </summary>
        private static int iShinkiBango = 0;
        /// <summary>
        /// Path of the file last opened or saved. It is empty for new data, and the parameterless
        /// ZahyoGridSave writes to it.
        /// </summary>
        private string sMochiFile = "";
        /// <summary>
        /// Coordinate system number used for every conversion between X,Y and latitude/longitude in
        /// this form, including the Ido and Ked columns and KML output.
        /// </summary>
        private int iDefZakei = 9;
        /// <summary>
        /// True while this form writes cells itself, so that GridCellValueOnChanged ignores those
        /// writes instead of recomputing, renumbering and redrawing for each one.
        /// </summary>
        private bool bSetChu = false;
        /// <summary>
        /// Print results stored by KekkaPDocMake and returned as they are by the three printing
        /// properties. They stay null or empty until KekkaPDocMake has run on a calculation tab.
        /// </summary>
        private PrintDocument pDoc = null;
        private XmlDocument xInsatsu = null;
        private string sInsatsuName = "";

        public frmCalcData()
        {
            InitializeComponent();

            // These four handlers keep the Bango column, the Ido and Ked columns and the plot in
            // step with what the user edits, adds, deletes or double-clicks.
            dGridZahyo.CellValueChanged += new DataGridViewCellEventHandler(this.GridCellValueOnChanged);
            dGridZahyo.RowsAdded += new DataGridViewRowsAddedEventHandler(this.GridRowsOnAdded);
            dGridZahyo.RowsRemoved += new DataGridViewRowsRemovedEventHandler(this.GridRowsOnRemoved);
            dGridZahyo.CellDoubleClick += new DataGridViewCellEventHandler(this.GridCellOnDoubleClick);
        }

        #region プロパティ

        /// <summary>
        /// 座標リストの図形XML（毎回新しく作る）
        /// </summary>
        public XmlDocument ZXDocument
        {
            // Builds a new document on every read. For each row with numeric X and Y it emits a
            // point element and a text element carrying the point name, both at the same "X,Y"
            // text, so each point is plotted with its label. Each MakeItems(name) call is paired
            // with an argumentless MakeItems(), and MakeRootElement is paired the same way.
            get
            {
                clsXmlDocMake cDoc = new clsXmlDocMake();
                cDoc.MakeDeclaration();
                cDoc.MakeRootElement("msgazo");
                for (int i = 0; i < dGridZahyo.Rows.Count; i++)
                {
                    if (!ZahyoAruka(i)) continue;
                    string sWork = ZahyoAtai(i, "X").ToString() + "," + ZahyoAtai(i, "Y").ToString();
                    cDoc.MakeItems("point");
                    cDoc.AddAttribute("color", "Cyan");
                    cDoc.AddInnerText(sWork);
                    cDoc.MakeItems();
                    cDoc.MakeItems("text");
                    cDoc.AddAttribute("color", "White");
                    cDoc.AddAttribute("font", "ＭＳ ゴシック");
                    cDoc.AddAttribute("size", "8");
                    cDoc.AddAttribute("txt", TenmeiGet(i));
                    cDoc.AddInnerText(sWork);
                    cDoc.MakeItems();
                }
                cDoc.MakeRootElement();
                return cDoc.XDocument;
            }
        }

        /// <summary>
        /// 座標の数
        /// </summary>
        public int ZahyoDataNum
        {
            // Counts only rows that pass ZahyoAruka. The blank new row and rows with non-numeric X
            // or Y are left out, so the count can be less than Rows.Count.
            get
            {
                int iNum = 0;
                for (int i = 0; i < dGridZahyo.Rows.Count; i++) if (ZahyoAruka(i)) iNum++;
                return iNum;
            }
        }

        /// <summary>
        /// 座標系（１～１９）
        /// </summary>
        public int DefaultZahyokei
        {
            get { return iDefZakei; }
            // Changing the system recomputes latitude and longitude for every row. Rows without
            // numeric X and Y are skipped inside IdoKeidoSet.
            set
            {
                iDefZakei = value;
                for (int i = 0; i < dGridZahyo.Rows.Count; i++) IdoKeidoSet(i);
            }
        }

        /// <summary>
        /// 座標リストの列の表示
        /// </summary>
        public bool[] LocalGridHyoji
        {
            // One flag per grid column, in column order: Bango, Tenmei, X, Y, Z, Ido, Ked.
            get
            {
                bool[] bHyoji = new bool[dGridZahyo.Columns.Count];
                for (int i = 0; i < bHyoji.Length; i++) bHyoji[i] = dGridZahyo.Columns[i].Visible;
                return bHyoji;
            }
            // Extra flags are ignored, and columns beyond a short array keep their current
            // visibility.
            set { KankyoSentaiGrid(value); }
        }

        /// <summary>
        /// 開いたファイル名
        /// </summary>
        public string MochiFileName
        {
            get { return sMochiFile; }
            set { sMochiFile = value; }
        }

        /// <summary>
        /// 印刷できるか（帳票があり計算済み）
        /// </summary>
        public bool InsatsuKanouka
        {
            // Always false on the 3D traverse tab, which has no report; on any other tab it is the
            // selected control's own calculated flag.
            get { return KeisanShimashitaka(); }
        }

        public PrintDocument ReturnPrintDocument
        {
            get { return pDoc; }
        }

        public XmlDocument InsatsuXDocument
        {
            get { return xInsatsu; }
        }

        public string InsatsuDocumentName
        {
            get { return sInsatsuName; }
        }

        #endregion

        #region 座標リスト

        /// <summary>
        /// 計算の登録ボタンから座標を受け取りリストに追加
        /// </summary>
        public void RetZahyo(string name, double x, double y, double z)
        {
            // Values are stored as strings rounded to three decimals, so 12.34567 becomes
            // "12.346". GyoTsuika does not redraw, which is why ZahyoPanelSet is called here.
            GyoTsuika(name, x.ToString("0.000"), y.ToString("0.000"), z.ToString("0.000"));
            ZahyoPanelSet();
        }

        /// <summary>
        /// 新規データ
        /// </summary>
        public void NewFileMake()
        {
            dGridZahyo.Rows.Clear();
            iShinkiBango++;
            this.Text = "新規データ" + iShinkiBango.ToString();
            // An empty path marks the data as never saved.
            sMochiFile = "";
        }

        /// <summary>
        /// 座標リストの図を描く
        /// </summary>
        public void ZahyoPanelSet()
        {
            // Replaces the panel's XML with a newly built ZXDocument and repaints. It is called
            // after any change that affects which points exist or where they are.
            uccPanel.GraphXml = ZXDocument;
            uccPanel.Refresh();
        }

        public void KankyoSentai(bool[] bSet)
        {
            // Passes the same settings array to ten calculation controls; the 3D traverse control
            // is not among them.
            ucTrab1.KankyoSentai(bSet);
            ucGyak1.KankyoSentai(bSet);
            ucChoko1.KankyoSentai(bSet);
            ucSuiTai1.KankyoSentai(bSet);
            ucEnchoko1.KankyoSentai(bSet);
            ucEnBun1.KankyoSentai(bSet);
            ucEnEnKoten1.KankyoSentai(bSet);
            ucEnSessen1.KankyoSentai(bSet);
            ucHeron1.KankyoSentai(bSet);
            ucZamen1.KankyoSentai(bSet);
        }

        public void KankyoSentaiGrid(bool[] bSet)
        {
            // Stops at the shorter of the array and the column list, so an array of any length
            // never indexes out of range.
            for (int i = 0; i < bSet.Length && i < dGridZahyo.Columns.Count; i++) dGridZahyo.Columns[i].Visible = bSet[i];
        }

        private void GyoTsuika(string sName, string sX, string sY, string sZ)
        {
            // Rows.Add raises RowsAdded first, and that event renumbers the Bango column before
            // the values are written.
            int iRow = dGridZahyo.Rows.Add();
            // The writes are flagged so that the four cell assignments do not each trigger a
            // latitude/longitude update, renumbering and a redraw. IdoKeidoSet then runs once for
            // the finished row.
            bSetChu = true;
            dGridZahyo["Tenmei", iRow].Value = sName;
            dGridZahyo["X", iRow].Value = sX;
            dGridZahyo["Y", iRow].Value = sY;
            dGridZahyo["Z", iRow].Value = sZ;
            bSetChu = false;
            // Skipped inside IdoKeidoSet when X or Y is not numeric, for example a SIMA line with
            // an empty X field; Ido and Ked then stay blank.
            IdoKeidoSet(iRow);
        }

        private bool ZahyoAruka(int iRow)
        {
            double dWork;
            // The grid's uncommitted new row never counts as a point.
            if (dGridZahyo.Rows[iRow].IsNewRow) return false;
            // Only X and Y must parse. Z may be empty or text, and ZahyoAtai then reads it as 0.
            return double.TryParse(Convert.ToString(dGridZahyo["X", iRow].Value), out dWork)
                && double.TryParse(Convert.ToString(dGridZahyo["Y", iRow].Value), out dWork);
        }

        private double ZahyoAtai(int iRow, string sCol)
        {
            double dWork;
            // TryParse leaves 0 on failure, and Convert.ToString turns a null cell into an empty
            // string, so an empty Z cell gives 0.0 rather than an error.
            double.TryParse(Convert.ToString(dGridZahyo[sCol, iRow].Value), out dWork);
            return dWork;
        }

        private string TenmeiGet(int iRow)
        {
            return Convert.ToString(dGridZahyo["Tenmei", iRow].Value);
        }

        //Ｘ，Ｙから緯度経度を求める
        private void IdoKeidoSet(int iRow)
        {
            // Rows without numeric X and Y keep their existing latitude and longitude text.
            if (!ZahyoAruka(iRow)) return;
            // Converts with the current iDefZakei; the results are written with eight decimals.
            clsConvBLXY cConv = IdoKeidoKeisan(ZahyoAtai(iRow, "X"), ZahyoAtai(iRow, "Y"));
            // These two writes are flagged so they do not re-enter GridCellValueOnChanged.
            bSetChu = true;
            dGridZahyo["Ido", iRow].Value = cConv.ResultIdo.ToString("0.00000000");
            dGridZahyo["Ked", iRow].Value = cConv.ResultKeido.ToString("0.00000000");
            bSetChu = false;
        }

        private void GridCellValueOnChanged(object obj, DataGridViewCellEventArgs ea)
        {
            // Ignores this form's own writes and events from the header row.
            if (bSetChu || ea.RowIndex < 0) return;
            string sCol = dGridZahyo.Columns[ea.ColumnIndex].Name;
            // Only X or Y edits change latitude and longitude. A name or Z edit still renumbers
            // and redraws, because the plot labels use the name.
            if (sCol == "X" || sCol == "Y") IdoKeidoSet(ea.RowIndex);
            BangoSet();
            ZahyoPanelSet();
        }

        private void GridRowsOnAdded(object obj, DataGridViewRowsAddedEventArgs ea)
        {
            // Inserted rows shift the numbers of every row after them.
            BangoSet();
        }

        private void GridRowsOnRemoved(object obj, DataGridViewRowsRemovedEventArgs ea)
        {
            BangoSet();
            // Redraws because a removed row may have been a plotted point.
            ZahyoPanelSet();
        }

        //番号を振り直す
        private void BangoSet()
        {
            // Flagged so that writing Bango does not recurse through GridCellValueOnChanged.
            bSetChu = true;
            for (int i = 0; i < dGridZahyo.Rows.Count; i++)
            {
                // Numbers follow grid position starting at 1, and invalid rows are numbered too.
                // Only changed cells are written, so deleting row 2 of 4 rewrites just the last
                // two numbers.
                if (!dGridZahyo.Rows[i].IsNewRow && Convert.ToString(dGridZahyo["Bango", i].Value) != (i + 1).ToString())
                    dGridZahyo["Bango", i].Value = (i + 1).ToString();
            }
            bSetChu = false;
        }

        //ダブルクリックした点を表示中の計算に渡す
        private void GridCellOnDoubleClick(object obj, DataGridViewCellEventArgs ea)
        {
            // Clicks on the header and on rows without numeric X and Y are ignored.
            if (ea.RowIndex < 0 || !ZahyoAruka(ea.RowIndex)) return;
            string sName = TenmeiGet(ea.RowIndex);
            double dX = ZahyoAtai(ea.RowIndex, "X");
            double dY = ZahyoAtai(ea.RowIndex, "Y");
            // Tab indexes follow the page order built in InitializeComponent, from 0 for traverse
            // to 10 for coordinate area. Only the 3D traverse tab also receives Z.
            switch (tabKeisan.SelectedIndex)
            {
                case 0:
                    ucTrab1.ZahyoName = sName; ucTrab1.ZahyoX = dX; ucTrab1.ZahyoY = dY;
                    break;
                case 1:
                    uc3DTrab1.ZahyoName = sName; uc3DTrab1.ZahyoX = dX; uc3DTrab1.ZahyoY = dY;
                    uc3DTrab1.ZahyoZ = ZahyoAtai(ea.RowIndex, "Z");
                    break;
                case 2:
                    ucGyak1.ZahyoName = sName; ucGyak1.ZahyoX = dX; ucGyak1.ZahyoY = dY;
                    break;
                case 3:
                    ucChoko1.ZahyoX = dX; ucChoko1.ZahyoY = dY; ucChoko1.ZahyoName = sName;
                    break;
                case 4:
                    ucSuiTai1.ZahyoX = dX; ucSuiTai1.ZahyoY = dY; ucSuiTai1.ZahyoName = sName;
                    break;
                case 5:
                    ucEnchoko1.ZahyoName = sName; ucEnchoko1.ZahyoX = dX; ucEnchoko1.ZahyoY = dY;
                    break;
                case 6:
                    ucEnBun1.ZahyoName = sName; ucEnBun1.ZahyoX = dX; ucEnBun1.ZahyoY = dY;
                    break;
                case 7:
                    ucEnSessen1.ZahyoName = sName; ucEnSessen1.ZahyoX = dX; ucEnSessen1.ZahyoY = dY;
                    break;
                case 8:
                    ucEnEnKoten1.ZahyoName = sName; ucEnEnKoten1.ZahyoX = dX; ucEnEnKoten1.ZahyoY = dY;
                    break;
                case 9:
                    ucHeron1.ZahyoName = sName; ucHeron1.ZahyoX = dX; ucHeron1.ZahyoY = dY;
                    break;
                case 10:
                    ucZamen1.ZahyoName = sName; ucZamen1.ZahyoX = dX; ucZamen1.ZahyoY = dY;
                    break;
            }
        }

        #endregion

        #region 計算結果

        /// <summary>
        /// 表示中の計算が計算済みか（３Ｄは帳票なし）
        /// </summary>
        public bool KeisanShimashitaka()
        {
            // Index 1, the 3D traverse tab, falls through to false, as does any unknown index.
            switch (tabKeisan.SelectedIndex)
            {
                case 0: return ucTrab1.KeisanShimashitayo;
                case 2: return ucGyak1.KeisanShimashitayo;
                case 3: return ucChoko1.KeisanShimashitayo;
                case 4: return ucSuiTai1.KeisanShimashitayo;
                case 5: return ucEnchoko1.KeisanShimashitayo;
                case 6: return ucEnBun1.KeisanShimashitayo;
                case 7: return ucEnSessen1.KeisanShimashitayo;
                case 8: return ucEnEnKoten1.KeisanShimashitayo;
                case 9: return ucHeron1.KeisanShimashitayo;
                case 10: return ucZamen1.KeisanShimashitayo;
            }
            return false;
        }

        /// <summary>
        /// 表示中の計算の帳票を作る
        /// </summary>
        public void KekkaPDocMake()
        {
            // Callers read the three print properties after this call. On tab 1 the print fields
            // keep whatever the previous call stored.
            switch (tabKeisan.SelectedIndex)
            {
                case 0:
                    pDoc = ucTrab1.ResultPrintDocumentGet();
                    xInsatsu = ucTrab1.InsatsuUseXmlDocument; sInsatsuName = ucTrab1.InsatsuUseDocumentName;
                    break;
                case 2:
                    pDoc = ucGyak1.ResultPrintDocumentGet();
                    xInsatsu = ucGyak1.InsatsuUseXmlDocument; sInsatsuName = ucGyak1.InsatsuUseDocumentName;
                    break;
                case 3:
                    pDoc = ucChoko1.ResultPrintDocumentGet();
                    xInsatsu = ucChoko1.InsatsuUseXmlDocument; sInsatsuName = ucChoko1.InsatsuUseDocumentName;
                    break;
                case 4:
                    pDoc = ucSuiTai1.ResultPrintDocumentGet();
                    xInsatsu = ucSuiTai1.InsatsuUseXmlDocument; sInsatsuName = ucSuiTai1.InsatsuUseDocumentName;
                    break;
                case 5:
                    pDoc = ucEnchoko1.ResultPrintDocumentGet();
                    xInsatsu = ucEnchoko1.InsatsuUseXmlDocument; sInsatsuName = ucEnchoko1.InsatsuUseDocumentName;
                    break;
                case 6:
                    pDoc = ucEnBun1.ResultPrintDocumentGet();
                    xInsatsu = ucEnBun1.InsatsuUseXmlDocument; sInsatsuName = ucEnBun1.InsatsuUseDocumentName;
                    break;
                case 7:
                    pDoc = ucEnSessen1.ResultPrintDocumentGet();
                    xInsatsu = ucEnSessen1.InsatsuUseXmlDocument; sInsatsuName = ucEnSessen1.InsatsuUseDocumentName;
                    break;
                case 8:
                    pDoc = ucEnEnKoten1.ResultPrintDocumentGet();
                    xInsatsu = ucEnEnKoten1.InsatsuUseXmlDocument; sInsatsuName = ucEnEnKoten1.InsatsuUseDocumentName;
                    break;
                case 9:
                    pDoc = ucHeron1.ResultPrintDocumentGet();
                    xInsatsu = ucHeron1.InsatsuUseXmlDocument; sInsatsuName = ucHeron1.InsatsuUseDocumentName;
                    break;
                case 10:
                    pDoc = ucZamen1.ResultPrintDocumentGet();
                    xInsatsu = ucZamen1.InsatsuUseXmlDocument; sInsatsuName = ucZamen1.InsatsuUseDocumentName;
                    break;
            }
        }

        //表示中の計算のCSV用XML（bSfc=trueでSFC用）
        private XmlDocument KekkaXmlGet(bool bSfc)
        {
            // Returns null on tab 1, so CsvFileSave, SfcFileSave and KmlFileSave hit an exception
            // there and return false.
            switch (tabKeisan.SelectedIndex)
            {
                case 0: return bSfc ? ucTrab1.SfcUseDocumentMake() : ucTrab1.CsvUseDocumentMake();
                case 2: return bSfc ? ucGyak1.SfcUseDocumentMake() : ucGyak1.CsvUseDocumentMake();
                case 3: return bSfc ? ucChoko1.SfcUseDocumentMake() : ucChoko1.CsvUseDocumentMake();
                case 4: return bSfc ? ucSuiTai1.SfcUseDocumentMake() : ucSuiTai1.CsvUseDocumentMake();
                case 5: return bSfc ? ucEnchoko1.SfcUseDocumentMake() : ucEnchoko1.CsvUseDocumentMake();
                case 6: return bSfc ? ucEnBun1.SfcUseDocumentMake() : ucEnBun1.CsvUseDocumentMake();
                case 7: return bSfc ? ucEnSessen1.SfcUseDocumentMake() : ucEnSessen1.CsvUseDocumentMake();
                case 8: return bSfc ? ucEnEnKoten1.SfcUseDocumentMake() : ucEnEnKoten1.CsvUseDocumentMake();
                case 9: return bSfc ? ucHeron1.SfcUseDocumentMake() : ucHeron1.CsvUseDocumentMake();
                case 10: return bSfc ? ucZamen1.SfcUseDocumentMake() : ucZamen1.CsvUseDocumentMake();
            }
            return null;
        }

        #endregion

        #region ファイル

        /// <summary>
        /// 座標ファイルを開く（拡張子で形式を判断）
        /// </summary>
        public void DataFileOpen(string sFile)
        {
            // The grid is emptied first. If a file fails part way, the rows read before the error
            // are cleared by NewFileMake in the catch.
            dGridZahyo.Rows.Clear();
            // The format is chosen from the lower-cased extension, so .SIM and .sim read alike.
            // Unknown extensions go to the comma-separated reader.
            string sKaku = Path.GetExtension(sFile).ToLower();
            try
            {
                switch (sKaku)
                {
                    case ".mxf":
                    case ".xml":
                        XmlDocument xDoc = new XmlDocument();
                        // With no resolver set, Load does not fetch external DTDs or entities that
                        // the file references.
                        xDoc.XmlResolver = null;
                        xDoc.Load(sFile);
                        // Expects the layout that ZahyoGridSave writes: point elements with name,
                        // x, y and z children. A missing child throws, and the error goes to the
                        // catch.
                        foreach (XmlNode nd in xDoc.SelectNodes("/mochizahyo/point"))
                            GyoTsuika(nd["name"].InnerText, nd["x"].InnerText, nd["y"].InnerText, nd["z"].InnerText);
                        break;
                    case ".sfc":
                        SfcFileYomi(sFile);
                        break;
                    case ".kml":
                        KmlFileYomi(sFile);
                        break;
                    default:
                        TextFileYomi(sFile, sKaku);
                        break;
                }
                // The title and path change only after a successful read.
                this.Text = sFile;
                sMochiFile = sFile;
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message + "\n" + sFile, "読込エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                NewFileMake();      // 読めなかったファイルを上書きしないよう、新規データにする
            }
            // Redraws in both cases, showing either the loaded points or the empty new data.
            ZahyoPanelSet();
        }

        /// <summary>
        /// 上書き保存
        /// </summary>
        public void ZahyoGridSave()
        {
            // Uses the remembered path; its extension again picks the format.
            ZahyoGridSave(sMochiFile);
        }

        /// <summary>
        /// 名前を付けて保存（拡張子で形式を判断）
        /// </summary>
        public void ZahyoGridSave(string sFile)
        {
            string sKaku = Path.GetExtension(sFile).ToLower();
            try
            {
                switch (sKaku)
                {
                    case ".mxf":
                    case ".xml":
                        // Writes the same mochizahyo/point layout that DataFileOpen reads, with X,
                        // Y and Z rounded to three decimals. An empty Z is saved as 0.000.
                        clsXmlDocMake cDoc = new clsXmlDocMake();
                        cDoc.MakeDeclaration();
                        cDoc.MakeRootElement("mochizahyo");
                        for (int i = 0; i < dGridZahyo.Rows.Count; i++)
                        {
                            if (!ZahyoAruka(i)) continue;
                            cDoc.MakeItems("point");
                            cDoc.AddItem2("name", TenmeiGet(i));
                            cDoc.AddItem2("x", ZahyoAtai(i, "X").ToString("0.000"));
                            cDoc.AddItem2("y", ZahyoAtai(i, "Y").ToString("0.000"));
                            cDoc.AddItem2("z", ZahyoAtai(i, "Z").ToString("0.000"));
                            cDoc.MakeItems();
                        }
                        cDoc.MakeRootElement();
                        cDoc.XDocument.Save(sFile);
                        break;
                    case ".sfc":
                        // Each point becomes a marker with colour index "1" plus a label at the
                        // same position.
                        List<string> lSxf = new List<string>();
                        for (int i = 0; i < dGridZahyo.Rows.Count; i++)
                        {
                            if (!ZahyoAruka(i)) continue;
                            string sX = ZahyoAtai(i, "X").ToString("0.000");
                            string sY = ZahyoAtai(i, "Y").ToString("0.000");
                            lSxf.Add(SxfTen(sX, sY, "1"));
                            lSxf.Add(SxfMoji(TenmeiGet(i), sX, sY));
                        }
                        SxfFileKaki(sFile, lSxf);
                        break;
                    case ".kml":
                        // KmlMakeRootAndDocument is called with false before the placemarks and
                        // with true after them. Z is written out as the altitude.
                        clsXmlDocMake cKml = new clsXmlDocMake();
                        cKml.KmlMakeRootAndDocument(false);
                        for (int i = 0; i < dGridZahyo.Rows.Count; i++)
                        {
                            if (ZahyoAruka(i))
                                cKml.KmlPlaceMarkPointMake(TenmeiGet(i), "", "", KmlZahyo(ZahyoAtai(i, "X"), ZahyoAtai(i, "Y"), ZahyoAtai(i, "Z")));
                        }
                        cKml.KmlMakeRootAndDocument(true);
                        cKml.XDocument.Save(sFile);
                        break;
                    default:
                        TextFileKaki(sFile, sKaku);
                        break;
                }
            }
            catch (Exception err)
            {
                // On failure the title and remembered path stay on the previous file.
                MessageBox.Show(err.Message + "\n" + sFile, "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.Text = sFile;
            sMochiFile = sFile;
        }

        //CSV、固定長テキスト、SIMA の読込
        private void TextFileYomi(string sFile, string sKaku)
        {
            // Reads with the system default encoding, the same one TextFileKaki uses.
            StreamReader sr = new StreamReader(sFile, Encoding.Default);
            while (sr.Peek() > -1)
            {
                string sGyo = sr.ReadLine();
                string[] sBuff = sGyo.Split(',');
                if (sKaku == ".sim")
                {
                    // SIMA: only A01 lines with at least five fields are points. The name is field
                    // 2, X and Y are fields 3 and 4, and Z is field 5 when present. For example
                    // "A01,1,P1,100.000,200.000,5.000," gives point P1 with Z 5.000. Header lines
                    // and other record types are skipped.
                    if (sBuff[0].Trim() == "A01" && sBuff.Length >= 5)
                        GyoTsuika(sBuff[2].Trim(), sBuff[3], sBuff[4], sBuff.Length > 5 ? sBuff[5] : "");
                }
                else if (sKaku == ".txt")
                {
                    // Whitespace-separated: the last three tokens are X, Y and Z, and everything
                    // before them, rejoined with single spaces, is the name. So "No 1  100.0 200.0
                    // 5.0" gives the name "No 1". With exactly three tokens the name is empty.
                    sBuff = sGyo.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    int iSu = sBuff.Length;
                    if (iSu >= 3)
                        GyoTsuika(string.Join(" ", sBuff, 0, iSu - 3), sBuff[iSu - 3], sBuff[iSu - 2], sBuff[iSu - 1]);
                }
                else if (sBuff.Length >= 3)
                {
                    // Comma-separated: name, X, Y and an optional Z. Lines with fewer than three
                    // fields are skipped.
                    GyoTsuika(sBuff[0], sBuff[1], sBuff[2], sBuff.Length > 3 ? sBuff[3] : "");
                }
            }
            sr.Close();
        }

        //CSV、固定長テキスト（点名16バイト、X,Y,Zは14桁右寄せ）、SIMA の保存
        private void TextFileKaki(string sFile, string sKaku)
        {
            // Overwrites the file using the system default encoding.
            StreamWriter sw = new StreamWriter(sFile, false, Encoding.Default);
            if (sKaku == ".sim")
            {
                // SIMA header lines come before the A01 point records, and the A99 line after the
                // loop closes them.
                sw.WriteLine("G00,01,もちそく２,");
                sw.WriteLine("Z00,座標データ,");
                sw.WriteLine("A00,");
            }
            // Counts only the points written, so SIMA point numbers can differ from the grid's
            // Bango when invalid rows are skipped.
            int iBango = 0;
            for (int i = 0; i < dGridZahyo.Rows.Count; i++)
            {
                if (!ZahyoAruka(i)) continue;
                iBango++;
                string sName = TenmeiGet(i);
                string sX = ZahyoAtai(i, "X").ToString("0.000");
                string sY = ZahyoAtai(i, "Y").ToString("0.000");
                string sZ = ZahyoAtai(i, "Z").ToString("0.000");
                // Names are padded to 16 bytes, counted in the default encoding; "P1" gets 14
                // spaces. Longer names get no padding and push the numbers right. X, Y and Z are
                // each right-aligned in 14 characters.
                if (sKaku == ".sim")
                    sw.WriteLine("A01," + iBango.ToString() + "," + sName + "," + sX + "," + sY + "," + sZ + ",");
                else if (sKaku == ".txt")
                    sw.WriteLine(sName + new string(' ', Math.Max(0, 16 - Encoding.Default.GetByteCount(sName))) + sX.PadLeft(14) + sY.PadLeft(14) + sZ.PadLeft(14));
                else
                    sw.WriteLine(sName + "," + sX + "," + sY + "," + sZ);
            }
            if (sKaku == ".sim") sw.WriteLine("A99,");
            sw.Close();
        }

        //SFCの読込：点マーカーを点に、同じ位置の文字を点名に
        private void SfcFileYomi(string sFile)
        {
            // SfcDataMake fills SfcDocument, which is queried below for point marker and text
            // elements.
            clsSfcRead cSfc = new clsSfcRead();
            cSfc.SfcFileName = sFile;
            cSfc.SfcDataMake();
            XmlNodeList xTen = cSfc.SfcDocument.SelectNodes("/sfc_element/point_marker_feature");
            XmlNodeList xMoji = cSfc.SfcDocument.SelectNodes("/sfc_element/text_string_feature");
            for (int i = 0; i < xTen.Count; i++)
            {
                // Quotes are stripped before splitting. Field 3 is the drawing x (grid Y) and
                // field 4 the drawing y (grid X), the reverse of SxfTen's output order, so files
                // written here read back with X and Y in the right place.
                string[] sTen = xTen[i].InnerText.Replace("'", "").Split(',');
                // The default name is the marker's ordinal, for example "3" for the third marker,
                // used when no text sits at its position.
                string sName = (i + 1).ToString();
                foreach (XmlNode nd in xMoji)
                {
                    string[] sMoji = nd.InnerText.Replace("'", "").Split(',');
                    // A text whose position equals the marker's exactly supplies the name. If
                    // several texts match, the last one wins.
                    if (Convert.ToDouble(sMoji[4]) == Convert.ToDouble(sTen[3]) && Convert.ToDouble(sMoji[5]) == Convert.ToDouble(sTen[4]))
                        sName = sMoji[3];
                }
                // Z is left empty because only the two plane coordinates are read.
                GyoTsuika(sName, sTen[4], sTen[3], "");
            }
        }

        //KMLの読込：座標系を問い合わせて緯度経度をＸ，Ｙに
        private void KmlFileYomi(string sFile)
        {
            XmlDocument xKml = new XmlDocument();
            xKml.XmlResolver = null;
            xKml.Load(sFile);
            List<string> lName = new List<string>();
            List<double[]> lIdoKed = new List<double[]>();
            // Bounding box stored as min latitude, max latitude, min longitude, max longitude. It
            // starts at the opposite extremes so the first point sets all four values.
            double[] dHani = { 90.0, -90.0, 180.0, -180.0 };
            foreach (XmlElement ePm in xKml.GetElementsByTagName("Placemark"))
            {
                XmlNodeList xPnt = ePm.GetElementsByTagName("Point");
                // Placemarks without a Point element are skipped.
                if (xPnt.Count == 0) continue;
                // KML coordinates are longitude, latitude and an optional altitude. dIK reorders
                // them to latitude, longitude and height, with height 0 when absent.
                string[] sBuff = ((XmlElement)xPnt[0]).GetElementsByTagName("coordinates")[0].InnerText.Trim().Split(',');
                double[] dIK = { Convert.ToDouble(sBuff[1]), Convert.ToDouble(sBuff[0]), sBuff.Length > 2 ? Convert.ToDouble(sBuff[2]) : 0.0 };
                XmlNodeList xName = ePm.GetElementsByTagName("name");
                lName.Add(xName.Count > 0 ? xName[0].InnerText : "");
                lIdoKed.Add(dIK);
                dHani[0] = Math.Min(dHani[0], dIK[0]);
                dHani[1] = Math.Max(dHani[1], dIK[0]);
                dHani[2] = Math.Min(dHani[2], dIK[1]);
                dHani[3] = Math.Max(dHani[3], dIK[1]);
            }
            // A file without point placemarks adds nothing and shows no dialog.
            if (lIdoKed.Count == 0) return;
            clsConvBLXY cConv = new clsConvBLXY();
            frmQZakei fQZakei = new frmQZakei();
            // The dialog starts with the system suggested for the centre of the box; latitudes
            // 35.0 to 35.2 and longitudes 139.0 to 139.4 give 35.1, 139.2. The value read back
            // after ShowDialog is the one used.
            fQZakei.Zahyokei = cConv.ZahyoKeiSansyutsu((dHani[0] + dHani[1]) / 2, (dHani[2] + dHani[3]) / 2);
            fQZakei.ArgIdoKed = dHani;
            fQZakei.ShowDialog();
            int iKei = fQZakei.Zahyokei;
            cConv.DofunbyoType = 2;
            // System 0 takes its origin from the dialog's KmResultIdo and KmResultKed. Any other
            // value sets that system's origin and also becomes the form's default, so the Ido and
            // Ked columns filled by GyoTsuika use it.
            if (iKei == 0) cConv.KmGentenSet(fQZakei.KmResultIdo, fQZakei.KmResultKed);
            else
            {
                cConv.GentenCalc(iKei);
                iDefZakei = iKei;
            }
            fQZakei.Dispose();
            for (int i = 0; i < lIdoKed.Count; i++)
            {
                // Each point is converted with the chosen setup and added with X and Y to three
                // decimals, using the KML altitude as Z.
                cConv.Bl2Xy2000(lIdoKed[i][0], lIdoKed[i][1], iKei);
                GyoTsuika(lName[i], cConv.ResultX.ToString("0.000"), cConv.ResultY.ToString("0.000"), lIdoKed[i][2].ToString("0.000"));
            }
        }

        #endregion

        #region 計算結果の出力

        /// <summary>
        /// 計算結果をCSVで保存
        /// </summary>
        public bool CsvFileSave(string sFile)
        {
            // Any exception while opening or writing makes the method return false instead of
            // passing the exception on.
            try
            {
                StreamWriter sw = new StreamWriter(sFile, false, Encoding.Default);
                // The text of each row element becomes one line, written unchanged.
                foreach (XmlNode nd in KekkaXmlGet(false).SelectNodes("/csvuse/row")) sw.WriteLine(nd.InnerText);
                sw.Close();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 計算結果をSFC図面で保存
        /// </summary>
        public bool SfcFileSave(string sFile)
        {
            List<string> lSxf = new List<string>();
            // Current pen position as text, starting at 0,0. LA and LD rows move it, and LG rows
            // draw a line from it.
            string sGenX = "0";
            string sGenY = "0";
            try
            {
                foreach (XmlNode nd in KekkaXmlGet(true).SelectNodes("/sfcuse/row"))
                {
                    string[] sBuff = nd.InnerText.Split(',');
                    // Field 0 is the record code, and fields 2 and 3 carry X and Y for most codes.
                    // Codes not listed are ignored.
                    switch (sBuff[0])
                    {
                        case "LA":
                        case "LD":
                            sGenX = sBuff[2];
                            sGenY = sBuff[3];
                            break;
                        case "LG":
                            // The line arguments put Y before X, the same swap SxfTen makes, so
                            // the drawing's x axis is grid Y.
                            lSxf.Add("line_feature('1','2','1','1','" + sGenY + "','" + sGenX + "','" + sBuff[3] + "','" + sBuff[2] + "')");
                            sGenX = sBuff[2];
                            sGenY = sBuff[3];
                            break;
                        case "LB":
                        case "LC":
                        case "LE":
                        case "LF":
                        case "LJ":
                            // The second letter of the code picks the marker colour index: LB
                            // gives 0+3 = 3, LC 4, LE 5, LF 6 and LJ 7.
                            lSxf.Add(SxfTen(sBuff[2], sBuff[3], ("BCEFJ".IndexOf(sBuff[0][1]) + 3).ToString()));
                            lSxf.Add(SxfMoji(sBuff[1], sBuff[2], sBuff[3]));
                            break;
                        case "LI":
                            lSxf.Add(SxfMoji(sBuff[1], sBuff[2], sBuff[3]));
                            break;
                        case "EL":
                            // The circle centre comes from fields 2 and 3, swapped to Y then X,
                            // and the radius from field 4.
                            lSxf.Add("circle_feature('1','4','1','1','" + sBuff[3] + "','" + sBuff[2] + "','" + sBuff[4] + "')");
                            break;
                        case "PL":
                            // Fields 2 and 3 hold ';'-separated X and Y lists. They become comma
                            // lists, with the Y list first.
                            lSxf.Add("polyline_feature('1','5','1','1','" + sBuff[1] + "',(" + sBuff[3].Replace(';', ',') + "),(" + sBuff[2].Replace(';', ',') + "))");
                            break;
                    }
                }
                // The file is also written when no row matched, giving a file that holds only the
                // layer.
                SxfFileKaki(sFile, lSxf);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 計算結果をKMLで保存
        /// </summary>
        public bool KmlFileSave(string sFile)
        {
            clsXmlDocMake cKml = new clsXmlDocMake();
            // Holds the open polyline as space-separated coordinates. It is emitted only when it
            // contains a space, that is, at least two points.
            string sSen = "";
            try
            {
                cKml.KmlMakeRootAndDocument(false);
                // Styles ten, sen and men are referenced below as #ten for points, #sen for lines
                // and #men for filled shapes.
                cKml.KmlDocumentSetStyle("ten", "ff00ffff,normal,1.0,,", "", "");
                cKml.KmlDocumentSetStyle("sen", "", "ff0000ff,normal,2", "");
                cKml.KmlDocumentSetStyle("men", "", "ff00ff00,normal,2", "4000ff00,normal,1,1");
                foreach (XmlNode nd in KekkaXmlGet(true).SelectNodes("/sfcuse/row"))
                {
                    string[] sBuff = nd.InnerText.Split(',');
                    switch (sBuff[0])
                    {
                        case "LA":
                        case "LD":
                            // A new start point first flushes the previous polyline, then begins a
                            // fresh one.
                            if (sSen.IndexOf(' ') > 0) cKml.KmlPlaceMarkLineMake("", "#sen", "", sSen);
                            sSen = KmlZahyo(Convert.ToDouble(sBuff[2]), Convert.ToDouble(sBuff[3]), 0);
                            break;
                        case "LG":
                            sSen += " " + KmlZahyo(Convert.ToDouble(sBuff[2]), Convert.ToDouble(sBuff[3]), 0);
                            break;
                        case "LB":
                        case "LC":
                        case "LE":
                        case "LF":
                        case "LJ":
                            cKml.KmlPlaceMarkPointMake(sBuff[1], "#ten", "", KmlZahyo(Convert.ToDouble(sBuff[2]), Convert.ToDouble(sBuff[3]), 0));
                            break;
                        case "EL":
                            string sEn = "";
                            // Approximates the circle with 37 vertices, one every 10 degrees, the
                            // last repeating the first to close the ring. Centre X=100, Y=200 with
                            // radius 5 gives (105, 200) at i=0 and (100, 205) at i=9.
                            for (int i = 0; i <= 36; i++)
                            {
                                double dKaku = Math.PI * i / 18.0;
                                sEn += (i > 0 ? " " : "") + KmlZahyo(Convert.ToDouble(sBuff[2]) + Convert.ToDouble(sBuff[4]) * Math.Cos(dKaku),
                                    Convert.ToDouble(sBuff[3]) + Convert.ToDouble(sBuff[4]) * Math.Sin(dKaku), 0);
                            }
                            cKml.KmlPlaceMarkPolyMake("円" + sBuff[1], "#men", "", sEn);
                            break;
                        case "PL":
                            string[] sPlX = sBuff[2].Split(';');
                            string[] sPlY = sBuff[3].Split(';');
                            string sMen = "";
                            // Pairs the i-th X with the i-th Y from the ';' lists.
                            for (int i = 0; i < sPlX.Length; i++)
                                sMen += (i > 0 ? " " : "") + KmlZahyo(Convert.ToDouble(sPlX[i]), Convert.ToDouble(sPlY[i]), 0);
                            cKml.KmlPlaceMarkPolyMake("", "#men", "", sMen);
                            break;
                    }
                }
                // Flushes the polyline that is still open after the last row.
                if (sSen.IndexOf(' ') > 0) cKml.KmlPlaceMarkLineMake("", "#sen", "", sSen);
                cKml.KmlMakeRootAndDocument(true);
                cKml.XDocument.Save(sFile);
            }
            catch
            {
                return false;
            }
            return true;
        }

        //Ｘ，Ｙを緯度経度に変換
        private clsConvBLXY IdoKeidoKeisan(double dX, double dY)
        {
            // Creates a new converter on each call, set up for iDefZakei; callers read ResultIdo
            // and ResultKeido from it.
            clsConvBLXY cConv = new clsConvBLXY();
            cConv.DofunbyoType = 2;
            cConv.GentenCalc(iDefZakei);
            cConv.Xy2Bl2000(dX, dY, iDefZakei);
            return cConv;
        }

        //KMLの座標　経度,緯度,標高
        private string KmlZahyo(double dX, double dY, double dZ)
        {
            clsConvBLXY cConv = IdoKeidoKeisan(dX, dY);
            // Longitude comes before latitude, as KML requires, with nine decimals each and the
            // height to three decimals.
            return cConv.ResultKeido.ToString("0.000000000") + "," + cConv.ResultIdo.ToString("0.000000000") + "," + dZ.ToString("0.000");
        }

        //SXFの点マーカー（図面のx=Y、y=X）
        private string SxfTen(string sX, string sY, string sIro)
        {
            // The drawing's x takes Y and its y takes X, which is why SfcFileYomi reads X from
            // field 4 and Y from field 3.
            return "point_marker_feature('1','" + sIro + "','1','" + sY + "','" + sX + "','0.000000','1.000000')";
        }

        //SXFの文字
        private string SxfMoji(string sMoji, string sX, string sY)
        {
            // The label uses the same swapped position as SxfTen, so SfcFileYomi can match it to
            // its marker by exact coordinates.
            return "text_string_feature('1','1','1','" + sMoji + "','" + sY + "','" + sX + "','2.500000','2.500000','0.000000','0.000000','0.000000','1','1')";
        }

        //SFC（SXF）ファイルを書く
        private void SxfFileKaki(string sFile, List<string> lSxf)
        {
            StreamWriter sw = new StreamWriter(sFile, false, Encoding.Default);
            sw.WriteLine("ISO-10303-21;");
            sw.WriteLine("HEADER;");
            sw.WriteLine("FILE_DESCRIPTION(('SCADEC level2 feature_mode'),'2;1');");
            // FILE_NAME carries the bare file name and the current local time.
            sw.WriteLine("FILE_NAME('" + Path.GetFileName(sFile) + "','" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "',('BriteLin2'),(''),'SCADEC_API_Ver3.30$$2.0','BriteLin2','');");
            sw.WriteLine("FILE_SCHEMA(('ASSOCIATIVE_DRAUGHTING'));");
            sw.WriteLine("ENDSEC;");
            sw.WriteLine("DATA;");
            // A layer record is inserted at the front of the caller's list, which is changed in
            // place.
            lSxf.Insert(0, "layer_feature('BriteLin','1')");
            for (int i = 0; i < lSxf.Count; i++)
            {
                sw.WriteLine("/*SXF");
                sw.WriteLine("#" + ((i + 1) * 10).ToString() + " = " + lSxf[i]);
                sw.WriteLine("SXF*/");
            }
            sw.WriteLine("ENDSEC;");
            sw.WriteLine("END-ISO-10303-21;");
            sw.Close();
        }

        #endregion
    }
}
