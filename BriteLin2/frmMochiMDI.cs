/*
 * The main MDI window of a survey calculation program. It loads window geometry, page settings and
 * display flags from an XML settings file beside the executable. It opens each data file, whether
 * from a menu, a file dialog or drag-and-drop, in its own calculation child window, and routes the
 * File, Tools and Help menu commands to the active child. StartUp runs DataIn, which fills the
 * fields from the XML or has pvXMake rebuild a default document when reading fails, then wires
 * every handler and opens the first child. SetupFileSave, called from Dispose, writes the fields
 * back into the same XML nodes and saves the file.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace BriteLin
{
    public partial class frmMochiMDI : Form
    {
        /// <summary>
        /// Last position and size seen while the window was in the Normal state. These are what get
        /// saved, so closing while maximized or minimized still stores the restored bounds. 640x480
        /// is also the smallest size DataIn accepts.
        /// </summary>
        private Point pOint = new Point(0,0);
        private Size  sIze = new Size(640,480);
        /// <summary>
        /// In-memory settings document. DataIn loads it, MenuOptionOnClick replaces it with the
        /// options dialog's copy, and SetupFileSave writes it back. Each XPath read here is
        /// dereferenced directly, so the nodes are expected to exist.
        /// </summary>
        private XmlDocument xDoc = new XmlDocument();
        private PrinterSettings prnSet = new PrinterSettings();
        /// <summary>
        /// Page settings filled from the paperset node. Margins are held at ten times the values
        /// stored in the XML.
        /// </summary>
        private PageSettings pagSet = new PageSettings();
        /// <summary>
        /// When true, startup shows the open-file dialog instead of creating a blank data window.
        /// </summary>
        private bool bSMenu = false;
        private PrintDocument pDoc = new PrintDocument();
        /// <summary>
        /// Six flags handed to each child through KankyoSentai: [0..1] come from calcmess, [2..4]
        /// from chodatetime and [5] from graphview.
        /// </summary>
        private bool[] bSetKan = { true, true, true, true, true, true };
        /// <summary>
        /// Seven flags from the zahyoji node, handed to each child through KankyoSentaiGrid.
        /// </summary>
        private bool[] bSetHyo = { true, true, true, true, true, true, true };
        private string sKeijibanURL = "";
        /// <summary>
        /// Set in StartUp. Its seven entries are in the order that MenuSaveAsOnClick's FilterIndex
        /// values assume: 1 = mxf, 2 = xml, 3 = csv, 4 = txt, 5 = sim, 6 = sfc, 7 = kml.
        /// </summary>
        private string sDataFilter = "";
        /// <summary>
        /// Lower-case three-letter extension of the file most recently opened or saved in any
        /// child, or "" after a blank new file. It is one value shared by all children and only
        /// preselects the Save As filter.
        /// </summary>
        private string sKakuchoshiType = "";
        /// <summary>
        /// Default coordinate-system number given to each new child. It stays 9 until the settings
        /// supply another value.
        /// </summary>
        private int iDefZakei = 9;

        public frmMochiMDI()
        {
            // InitializeComponent must run before StartUp, which attaches handlers to the menu
            // items it creates.
            InitializeComponent();
            StartUp();
        }

        private void ContDragEnter(object obj, DragEventArgs dea)
        {
            // Only drags that carry a list of files are accepted; anything else shows the no-drop
            // cursor.
            if (dea.Data.GetDataPresent(DataFormats.FileDrop)) dea.Effect = DragDropEffects.All;
            else dea.Effect = DragDropEffects.None;
        }

        private void ContDragDrop(object obj, DragEventArgs dea)
        {
            // Each dropped path is opened in its own child window. Rejected paths produce a
            // warning and the loop moves on to the rest.
            String[] filenames = (string[])dea.Data.GetData(DataFormats.FileDrop, false);
            foreach (string s in filenames)
            {
                if (CheckFileType(s))
                {
                    frmCalcData NewCalcData = new frmCalcData();
                    NewCalcData.MdiParent = this;
                    NewCalcData.WindowState = FormWindowState.Normal;
                    NewCalcData.DefaultZahyokei = iDefZakei;
                    NewCalcData.DataFileOpen(s);
                    NewCalcData.MochiFileName = s;
                    // The last accepted file wins: dropping a.csv then b.sim leaves "sim" as the
                    // type that Save As preselects.
                    sKakuchoshiType = s.Substring(s.Length - 3, 3).ToLower();
                    // Same setup order as NewFileMake: show, apply both flag sets, maximize, then
                    // ZahyoPanelSet. Keep the two paths in step when changing either.
                    NewCalcData.Show();
                    NewCalcData.KankyoSentai(bSetKan);
                    NewCalcData.KankyoSentaiGrid(bSetHyo);
                    NewCalcData.WindowState = FormWindowState.Maximized;
                    NewCalcData.ZahyoPanelSet();
                }
                else
                {
                    MessageBox.Show("このファイルはオープン可能な形式ではありません\n" + s, "ファイル形式確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Runs once after the whole drop so the File items reflect the new child count.
            MenuEnableSet();
        }

        /// <summary>
        /// Compares the last ext.Length characters of the path with each listed extension. The
        /// match is case-sensitive, so only all-lower or all-upper forms pass: "a.csv" and "a.CSV"
        /// open, "a.Csv" does not. Only the trailing letters are compared, not the dot before them.
        /// </summary>
        private bool CheckFileType(string filePath)
        {
            string[] COMPExt = { "mxf", "MXF", "txt", "xml", "csv", "sim", "sfc", "TXT", "XML", "CSV", "SIM", "SFC", "kml", "KML" };
            foreach (var ext in COMPExt)
            {
                int Leng = ext.Length;
                if (ext == filePath.Substring(filePath.Length - Leng, Leng)) return true;
            }
            return false;
        }

        private void MenuFileNewOnClicked(object obj, System.EventArgs ea)
        {
            // bOpen false: always creates a blank data window without asking for a file.
            NewFileMake(false,false);
        }

        private void MenuFileOpenOnClick(object obj, System.EventArgs ea)
        {
            // bOpen true: asks for a file first, and creates nothing if the dialog returns no
            // name.
            NewFileMake(false, true);
        }

        /// <summary>
        /// bStart is true only for the call from StartUp. bOpen decides whether the open dialog is
        /// shown.
        /// </summary>
        private void NewFileMake(bool bStart,bool bOpen)
        {
            string sFile = "";
            OpenFileDialog ofd;
            if (bOpen)
            {
                ofd = new OpenFileDialog();
                ofd.Filter = sDataFilter;
                ofd.ShowDialog();
                sFile = ofd.FileName;
                ofd = null;
                // An empty name (the dialog was cancelled) ends a menu request. At startup it
                // falls through, so the program always begins with one child: a blank one if there
                // is no dialog or the dialog is cancelled.
                if ((sFile == "") && (!bStart)) return;
            }
            frmCalcData NewCalcData = new frmCalcData();
            NewCalcData.MdiParent = this;
            NewCalcData.WindowState = FormWindowState.Normal;
            NewCalcData.DefaultZahyokei = iDefZakei;
            // An empty path creates a blank document and clears the stored extension, so Save As
            // keeps the dialog's default filter.
            if (sFile == "")
            {
                NewCalcData.NewFileMake();
                sKakuchoshiType = "";
            }
            else
            {
                NewCalcData.DataFileOpen(sFile);
                NewCalcData.MochiFileName = sFile;
                // Records the extension so a later Save As preselects the matching filter, for
                // example "data.SIM" becomes "sim".
                sKakuchoshiType = sFile.Substring(sFile.Length - 3, 3).ToLower();
            }
            NewCalcData.Show();
            NewCalcData.KankyoSentai(bSetKan);
            NewCalcData.KankyoSentaiGrid(bSetHyo);
            NewCalcData.WindowState = FormWindowState.Maximized;
            NewCalcData.ZahyoPanelSet();
            MenuEnableSet();
        }

        /// <summary>
        /// Close is enabled only while children exist (see MenuEnableSet); this closes the active
        /// one and refreshes the menu state.
        /// </summary>
        private void ChildFormOnClose(object obj, System.EventArgs ea)
        {
            ActiveMdiChild.Close();
            MenuEnableSet();
        }

        private void MenuExitOnClicked(object obj, System.EventArgs ea)
        {
            Close();
        }

        /// <summary>
        /// Save As to a new path. The filter is preselected from the last opened or saved type.
        /// </summary>
        private void MenuSaveAsOnClick(object obj, System.EventArgs ea)
        {
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = sDataFilter;
            
            int iPos = 0;
            // Maps the extension to the 1-based FilterIndex of sDataFilter, for example "sim" to 5
            // (SIMA). An unknown or empty type gives 0, which leaves the dialog's default index.
            switch(sKakuchoshiType)
            {
                case "mxf":
                    iPos = 1;
                    break;
                case "xml":
                    iPos = 2;
                    break;
                case "csv":
                    iPos = 3;
                    break;
                case "txt":
                    iPos = 4;
                    break;
                case "sim":
                    iPos = 5;
                    break;
                case "sfc":
                    iPos = 6;
                    break;
                case "kml":
                    iPos = 7;
                    break;
                default:
                    iPos = 0;
                    break;
            }
            if (iPos > 0) sfd.FilterIndex = iPos;
            DialogResult dlg = sfd.ShowDialog();
            string sFile = sfd.FileName;
            sfd.Dispose();
            sfd = null;
            // Both a cancel and an empty name skip the save.
            if (dlg == DialogResult.Cancel) return;
            if (sFile == "") return;
            DatSave(sFile);
        }

        /// <summary>
        /// A child whose title starts with the five-character new-data prefix has no file yet, so a
        /// name is asked for and saved to. Any other title is used as-is with bOver true, and the
        /// child saves to its own file.
        /// </summary>
        private void MenuSaveOnClick(object obj, System.EventArgs ea)
        {
            bool bOver = true;
            string sFile = ActiveMdiChild.Text;
            if(sFile.Substring(0,5) == "新規データ")
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = sDataFilter;
                sfd.FileName = sFile;
                DialogResult dlg = sfd.ShowDialog();
                sFile = sfd.FileName;
                sfd.Dispose();
                sfd = null;
                if (dlg == DialogResult.Cancel) return;
                if (sFile == "") return;
                bOver = false;
            }
            // With bOver true, DatSave ignores sFile and calls the child's parameterless save.
            DatSave(sFile, bOver);
 
        }

        private void MenuPreviewOnClick(object obj, System.EventArgs ea)
        {
            // Preview builds the child's print document first (KekkaPDocMake), then hands it and
            // the child's print XML and name to a modal preview window that is disposed
            // afterwards. Children that report InsatsuKanouka false get a message instead.
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm.InsatsuKanouka)
            {
                frmPreview PrevForm = new frmPreview();
                ChildForm.KekkaPDocMake();
                PrevForm.PrevDocument = ChildForm.ReturnPrintDocument;
                PrevForm.PrevDocSet();
                PrevForm.WindowState = FormWindowState.Maximized;
                PrevForm.InsatsuXDocument = ChildForm.InsatsuXDocument;
                PrevForm.InsatsuName = ChildForm.InsatsuDocumentName;
                PrevForm.ShowDialog();
                PrevForm.Dispose();
                PrevForm = null;
            }
            else
            {
                MessageBox.Show("恐縮ですが\nここは印刷に対応していません。", "印刷できません", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            ChildForm = null;
        }

        private void MenuPrintOnClick(object obj, System.EventArgs ea)
        {
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm.InsatsuKanouka)
            {
                // The document must be rebuilt before printing so it reflects the child's current
                // results. The completion message appears after Print returns.
                ChildForm.KekkaPDocMake();
                ChildForm.ReturnPrintDocument.Print();
                ChildForm = null;
                MessageBox.Show("終了しました", "印刷", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("恐縮ですが\nここは印刷に対応していません。", "印刷できません", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// CSV, SFC and KML export share one pattern. They need an active child that reports a
        /// finished calculation (KeisanShimashitaka); otherwise nothing happens and no message is
        /// shown.
        /// </summary>
        private void MenuExcelCsvOnClick(object obj, System.EventArgs ea)
        {
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm != null && ChildForm.KeisanShimashitaka())
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "CSVファイル(*.csv)|*.csv";
                saveFileDialog1.ShowDialog();
                string sFile = saveFileDialog1.FileName;
                saveFileDialog1 = null;
                // The file name is empty when the dialog is cancelled, and then nothing is saved.
                // Otherwise the child's bool result picks the success or failure message.
                if (sFile != "")
                {
                    if (ChildForm.CsvFileSave(sFile)) MessageBox.Show("ＣＳＶファイルを保存しました", "CSV保存", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else MessageBox.Show("何らかの理由で保存できませんでした", "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            ChildForm = null;
        }

        private void MenuZumenResultOnClick(object obj, System.EventArgs ea)
        {
            // SFC export of the calculated result, with the same guards as the CSV export.
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm != null && ChildForm.KeisanShimashitaka())
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "SFCファイル(*.sfc)|*.sfc";
                saveFileDialog1.ShowDialog();
                string sFile = saveFileDialog1.FileName;
                saveFileDialog1 = null;
                if (sFile != "")
                {
                    if (ChildForm.SfcFileSave(sFile)) MessageBox.Show("計算結果のＳＦＣファイルを保存しました", "SFC保存", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else MessageBox.Show("何らかの理由で保存できませんでした", "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            ChildForm = null;
        }

        private void MenuResultKmlOnClick(object obj, System.EventArgs ea)
        {
            // KML export of the calculated result, with the same guards as the CSV export.
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm != null && ChildForm.KeisanShimashitaka())
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "KMLファイル(*.kml)|*.kml";
                saveFileDialog1.ShowDialog();
                string sFile = saveFileDialog1.FileName;
                saveFileDialog1 = null;
                if (sFile != "")
                {
                    if (ChildForm.KmlFileSave(sFile)) MessageBox.Show("計算結果のＫＭＬファイルを保存しました", "KML保存", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else MessageBox.Show("何らかの理由で保存できませんでした", "保存エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            ChildForm = null;
        }

        private void MenuOptionOnClick(object obj, System.EventArgs ea)
        {
            // The options dialog edits the settings document itself. The active child's grid
            // setting, if any, goes in as well and is copied back on OK.
            frmKanSet frmOption = new frmKanSet();
            frmOption.KankyoSetXML = xDoc;
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm != null) frmOption.LocalGridHyoji = ChildForm.LocalGridHyoji;
            if (frmOption.ShowDialog() == DialogResult.OK)
            {
                // On OK only startmenu, calcmess, chodatetime, graphview and defaultkei are
                // re-read into fields. Convert.ToBoolean accepts only "True" or "False"
                // (case-insensitive), unlike DataIn, which also accepts on and yes.
                xDoc = frmOption.KankyoSetXML;
                string[] tmp = { "" };
                XmlNode nd = xDoc.SelectSingleNode("/mochiset/startup/startmenu");
                bSMenu = Convert.ToBoolean(nd.InnerText);
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/calcmess");
                tmp = nd.InnerText.Split(',');
                bSetKan[0] = Convert.ToBoolean(tmp[0]);
                bSetKan[1] = Convert.ToBoolean(tmp[1]);
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/chodatetime");
                tmp = nd.InnerText.Split(',');
                bSetKan[2] = Convert.ToBoolean(tmp[0]);
                bSetKan[3] = Convert.ToBoolean(tmp[1]);
                bSetKan[4] = Convert.ToBoolean(tmp[2]);
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/graphview");
                bSetKan[5] = Convert.ToBoolean(nd.InnerText);
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/defaultkei");
                // Takes effect for children created after this point. Existing children keep their
                // coordinate system.
                iDefZakei = Convert.ToInt16(nd.InnerText.Trim());
                if (ChildForm != null) ChildForm.LocalGridHyoji = frmOption.LocalGridHyoji;
            }
            frmOption.Dispose();
            frmOption = null;
            ChildForm = null;
        }

        private void MenuHelpVerOnClick(object obj, System.EventArgs ea)
        {
            frmHelpVer VerForm = new frmHelpVer();
            VerForm.ShowDialog();
            VerForm.Dispose();
            VerForm = null;
        }

        private void MenuHelpQOnClick(object obj, System.EventArgs ea)
        {
            frmToiawase ToiawaseForm = new frmToiawase();
            // Passes the link text read from the linktext setting.
            ToiawaseForm.KeijibanURL = sKeijibanURL;
            ToiawaseForm.ShowDialog();
            ToiawaseForm.Dispose();
            ToiawaseForm = null;
        }

        /// <summary>
        /// Attached to Move and SizeChanged. It records bounds only in the Normal state, so
        /// maximizing does not overwrite the restored geometry that SetupFileSave stores.
        /// </summary>
        private void OnFormChanged(object obj, System.EventArgs ea)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                pOint.X = this.Left;
                pOint.Y = this.Top;
                sIze = this.Size;
            }
        }

        private void StartUp()
        {
            // Manual placement lets the Left and Top set in DataIn take effect instead of a
            // system-chosen position.
            this.StartPosition = FormStartPosition.Manual;
            DataIn();
            FadeIn();
            // Must be set before the NewFileMake call below, whose open dialog uses it.
            sDataFilter = "もちそく21形式(*.mxf)|*.mxf|もちそくXML形式(*.xml)|*.xml|CSV形式(*.csv)|*.csv|固定長テキスト(*.txt)|*.txt|SIMAファイル(*.sim)|*.sim|SFC図面(*.sfc)|*.sfc|グーグルアース(*.kml)|*.kml";
            MenuEnableSet();
            // The Window menu then lists the open child windows automatically.
            mnuStrip.MdiWindowListItem = this.ウィンドウWToolStripMenuItem;
            this.Move += new EventHandler(this.OnFormChanged);
            this.SizeChanged += new EventHandler(this.OnFormChanged);
            this.DragEnter += new DragEventHandler(this.ContDragEnter);
            this.DragDrop += new DragEventHandler(this.ContDragDrop);
            新規作成NToolStripMenuItem.Click += new EventHandler(this.MenuFileNewOnClicked);
            開くOToolStripMenuItem.Click += new EventHandler(this.MenuFileOpenOnClick);
            閉じるCToolStripMenuItem.Click += new EventHandler(this.ChildFormOnClose);
            名前を付けて保存AToolStripMenuItem.Click += new EventHandler(this.MenuSaveAsOnClick);
            上書き保存SToolStripMenuItem.Click += new EventHandler(this.MenuSaveOnClick);
            プリビューVToolStripMenuItem.Click += new EventHandler(this.MenuPreviewOnClick);
            印刷PToolStripMenuItem.Click += new EventHandler(this.MenuPrintOnClick);
            Tool図面Zahyo.Click += new EventHandler(this.MenuExcelCsvOnClick);
            Tool図面Result.Click += new EventHandler(this.MenuZumenResultOnClick);
            Tool結果Kml.Click += new EventHandler(this.MenuResultKmlOnClick);
            オプションOToolStripMenuItem.Click += new EventHandler(this.MenuOptionOnClick);
            終了XToolStripMenuItem.Click += new EventHandler(this.MenuExitOnClicked);
            tSMenuItemHelpVer.Click += new EventHandler(this.MenuHelpVerOnClick);
            問い合わせQToolStripMenuItem.Click += new EventHandler(this.MenuHelpQOnClick);
            // Last step: opens the first child, with the open dialog shown when the startmenu
            // setting is true.
            NewFileMake(true,bSMenu);
        }

        /// <summary>
        /// Enables the File items that act on a child only while at least one child exists. The
        /// Tools items are not toggled here; their handlers check for a child themselves.
        /// </summary>
        public void MenuEnableSet()
        {
            if (MdiChildren.Length > 0)
            {
                閉じるCToolStripMenuItem.Enabled = true;
                名前を付けて保存AToolStripMenuItem.Enabled = true;
                上書き保存SToolStripMenuItem.Enabled = true;
                プリビューVToolStripMenuItem.Enabled = true;
                印刷PToolStripMenuItem.Enabled = true;
            }
            else
            {
                閉じるCToolStripMenuItem.Enabled = false;
                名前を付けて保存AToolStripMenuItem.Enabled = false;
                上書き保存SToolStripMenuItem.Enabled = false;
                プリビューVToolStripMenuItem.Enabled = false;
                印刷PToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Raises opacity in five steps, 0, 0.25, 0.5, 0.75 and 1.0, repainting at each step with
        /// no delay in between. Dividing by 100.0 keeps the fraction, where integer division would
        /// give 0 until the last step.
        /// </summary>
        private void FadeIn()
        {
            Opacity = 0;
            Visible = true;
            BackColor = Color.BlanchedAlmond;
            Refresh();
            for (int i = 0; i <= 100; i += 25)
            {
                Opacity = i / 100.0;
                Refresh();
            }
        }

        /// <summary>
        /// Reads each setting in turn. Any exception aborts the remaining reads: a missing file, a
        /// missing node (null node), an unparsable number, or fewer comma entries than the loops
        /// index. Fields already assigned keep their loaded values, and the rest keep their initial
        /// values.
        /// </summary>
        private void DataIn()
        {
            try
            {
                string sPath = Application.StartupPath;
                // With no resolver, loading does not fetch external resources referenced by the
                // document.
                xDoc.XmlResolver = null;
                xDoc.Load(System.IO.Path.Combine(sPath, "BriteLinSet21.xml"));
                string[] buff = { "" };
                XmlNode nd = xDoc.SelectSingleNode("/mochiset/startup/position");
                buff = nd.InnerText.Split(',');
                // Needs at least two comma-separated entries; otherwise the default position is
                // kept.
                if (buff.Length >= 2)
                {
                    pOint.X = Convert.ToInt32(buff[0]);
                    pOint.Y = Convert.ToInt32(buff[1]);
                    this.Left = pOint.X;
                    this.Top = pOint.Y;
                }
                nd = xDoc.SelectSingleNode("/mochiset/startup/size");
                buff = nd.InnerText.Split(',');
                if (buff.Length >= 2)
                {
                    int width = Convert.ToInt32(buff[0]);
                    int height = Convert.ToInt32(buff[1]);
                    // Sizes below 640x480 are raised to it per axis: "500,700" becomes 640x700.
                    if (width < 640) width = 640;
                    if (height < 480) height = 480;
                    sIze.Width = width;
                    sIze.Height = height;
                    this.Size = sIze;
                }
                nd = xDoc.SelectSingleNode("/mochiset/startup/state");
                // Only "max" and "min" (any case) change the state. Any other text leaves the
                // window Normal.
                switch (nd.InnerText.ToLower())
                {
                    case "max":
                        this.WindowState = FormWindowState.Maximized;
                        break;
                    case "min":
                        this.WindowState = FormWindowState.Minimized;
                        break;
                }
                nd = xDoc.SelectSingleNode("/mochiset/startup/startmenu");
                string bzf = nd.InnerText.Trim().ToLower();
                // "true", "on" or "yes", after trimming and in any case, turn the start menu on.
                // Anything else leaves the default false.
                if ((bzf == "true") || (bzf == "on") || (bzf == "yes")) bSMenu = true;
                nd = xDoc.SelectSingleNode("/mochiset/startup/linktext");
                sKeijibanURL = nd.InnerText.Trim();
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/paperset");
                buff = nd.InnerText.Split(',');
                // Needs all six entries. The paper is chosen by exact PaperName against the
                // installed printer's sizes, and the last match wins; with no match the current
                // size stays.
                if (buff.Length >= 6)
                {
                    foreach (PaperSize ps in pagSet.PrinterSettings.PaperSizes)
                    {
                        if (ps.PaperName == buff[0]) pagSet.PaperSize = ps;
                    }
                    pagSet.Landscape = Convert.ToBoolean(buff[1]);
                    // Margins in the XML are one tenth of the PageSettings value: "10.0" becomes
                    // 100.
                    pagSet.Margins.Top = Convert.ToInt32(Convert.ToDouble(buff[2])*10);
                    pagSet.Margins.Bottom = Convert.ToInt32(Convert.ToDouble(buff[3]) * 10);
                    pagSet.Margins.Left = Convert.ToInt32(Convert.ToDouble(buff[4]) * 10);
                    pagSet.Margins.Right = Convert.ToInt32(Convert.ToDouble(buff[5]) * 10);
                }
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/calcmess");
                buff = nd.InnerText.Split(',');
                // calcmess supplies exactly two flags, into bSetKan[0] and bSetKan[1].
                for (int i = 0; i <= 1 ; i++)
                {
                    bzf = buff[i].Trim().ToLower();
                    if ((bzf == "true") || (bzf == "on") || (bzf == "yes")) bSetKan[i] = true;
                    else bSetKan[i] = false;
                }
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/chodatetime");
                buff = nd.InnerText.Split(',');
                // chodatetime supplies three flags, shifted by two into bSetKan[2..4].
                for (int i = 0; i <= 2; i++)
                {
                    bzf = buff[i].Trim().ToLower();
                    if ((bzf == "true") || (bzf == "on") || (bzf == "yes")) bSetKan[i + 2] = true;
                    else bSetKan[i + 2] = false;
                }
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/graphview");
                bzf = nd.InnerText.Trim().ToLower();
                if ((bzf == "true") || (bzf == "on") || (bzf == "yes")) bSetKan[5] = true;
                else bSetKan[5] = false;
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/defaultkei");
                iDefZakei = Convert.ToInt16(nd.InnerText.Trim());
                nd = xDoc.SelectSingleNode("/mochiset/kankyoset/zahyoji");
                buff = nd.InnerText.Split(',');
                // zahyoji supplies seven flags, into bSetHyo[0..6].
                for (int i = 0; i <= 6; i++)
                {
                    bzf = buff[i].Trim().ToLower();
                    if ((bzf == "true") || (bzf == "on") || (bzf == "yes")) bSetHyo[i] = true;
                    else bSetHyo[i] = false;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "設定ファイルエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After reporting the error the settings document is rebuilt from defaults. The
                // fields are not re-read from it.
                pvXMake();
            }
        }

        /// <summary>
        /// Builds a default settings document containing every node path that DataIn and
        /// SetupFileSave read, so later reads and writes find their nodes.
        /// </summary>
        private void pvXMake()
        {
            clsXmlDocMake xMake = new clsXmlDocMake();
            xMake.MakeDeclaration();
            xMake.MakeRootElement("mochiset");
            xMake.MakeComment("設定ファイル2", -1);
            xMake.MakeComment("スタートアップの設定", 0);
            xMake.MakeItems("startup");
            xMake.MakeComment("表示の位置,サイズ", 1);
            xMake.AddItem2("position", "30,20");
            xMake.AddItem2("size", "960,640");
            xMake.AddItem2("state", "Nomal");
            xMake.MakeComment("要望掲示板のアドレス", 1);
            xMake.AddItem2("linktext", "http://www.board-host.example/bbs/britelin/britelin.cgi");
            xMake.MakeComment("最初にメニューを表示するか", 1);
            xMake.AddItem2("startmenu", "True");
            xMake.MakeItems();
            xMake.MakeComment("各種設定内容", 0);
            xMake.MakeItems("kankyoset");
            xMake.MakeComment("用紙　サイズ　横置き　上　下　左　右マージン", 1);
            xMake.AddItem2("paperset", "A4       210 x 297 mm,False,10.0,10.0,10.0,10.0");
            xMake.MakeComment("計算前後のダイアログメッセージを表示するか", 1);
            xMake.AddItem2("calcmess", "True,True");
            xMake.MakeComment("帳票にページ、日付と時刻を表示するか", 1);
            xMake.AddItem2("chodatetime", "True,True,True");
            xMake.MakeComment("帳票に計算結果の簡易図を入れるか", 1);
            xMake.AddItem2("graphview", "True");
            xMake.MakeComment("デフォルトの座標系", 1);
            xMake.AddItem2("defaultkei", "9");
            xMake.MakeComment("座標グリッドの表示");
            xMake.AddItem2("zahyoji", "True,True,True,True,False,False,False");
            xMake.MakeItems();
            xMake.MakeRootElement();
            xDoc = xMake.XDocument;
            string spath = Application.StartupPath;
            // A failed write is ignored. The program then continues with the in-memory defaults
            // and tries to write again on close.
            try
            {
                xDoc.Save(System.IO.Path.Combine(spath, "BriteLinSet21.xml"));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called from Dispose. Converts the fields back into node text in the same formats that
        /// DataIn parses.
        /// </summary>
        private void SetupFileSave()
        {
            XmlNode nd = xDoc.SelectSingleNode("/mochiset/startup/state");
            if (this.WindowState == FormWindowState.Maximized) nd.InnerText = "Max";
            else if (this.WindowState == FormWindowState.Minimized) nd.InnerText = "Min";
            else nd.InnerText = "Nomal";
            nd = xDoc.SelectSingleNode("/mochiset/startup/position");
             // Uses the stored Normal-state bounds, not the current ones, so a maximized close
             // still saves the restored position and size.
             string value = pOint.X.ToString() + "," + pOint.Y.ToString();
             nd.InnerText = value;
            nd = xDoc.SelectSingleNode("/mochiset/startup/size");
            value = sIze.Width.ToString() + "," + sIze.Height.ToString();
            nd.InnerText = value;
            nd = xDoc.SelectSingleNode("/mochiset/startup/startmenu");
            nd.InnerText = bSMenu.ToString();
            nd = xDoc.SelectSingleNode("/mochiset/kankyoset/paperset");
            value = pagSet.PaperSize.PaperName;
            value = value + "," + pagSet.Landscape.ToString();
            // Divides by 10 with one decimal, the inverse of DataIn: a margin of 100 is written as
            // "10.0".
            value = value + "," + (Convert.ToDouble(pagSet.Margins.Top) / 10).ToString("0.0");
            value = value + "," + (Convert.ToDouble(pagSet.Margins.Bottom) / 10).ToString("0.0");
            value = value + "," + (Convert.ToDouble(pagSet.Margins.Left) / 10).ToString("0.0");
            value = value + "," + (Convert.ToDouble(pagSet.Margins.Right) / 10).ToString("0.0");
            nd.InnerText = value;
            nd = xDoc.SelectSingleNode("/mochiset/kankyoset/calcmess");
            nd.InnerText = bSetKan[0].ToString() + "," + bSetKan[1].ToString();
            nd = xDoc.SelectSingleNode("/mochiset/kankyoset/chodatetime");
            nd.InnerText = bSetKan[2].ToString() + "," + bSetKan[3].ToString() + "," + bSetKan[4].ToString();
            nd = xDoc.SelectSingleNode("/mochiset/kankyoset/graphview");
            nd.InnerText = bSetKan[5].ToString();
            nd = xDoc.SelectSingleNode("/mochiset/kankyoset/defaultkei");
            nd.InnerText = iDefZakei.ToString();
            string sPath = Application.StartupPath;
            // A failed write is ignored so that closing still completes.
            try
            {
                xDoc.Save(System.IO.Path.Combine(sPath, "BriteLinSet21.xml"));
            }
            catch
            {
            }
            nd = null;
        }

        /// <summary>
        /// Save As path. It refuses a child with no coordinate rows; otherwise it saves to the
        /// chosen path and records that path's extension for the next Save As.
        /// </summary>
        private void DatSave(string sFile)
        {
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm.ZahyoDataNum == 0)
            {
                MessageBox.Show("保存するデータがありません", "座標無し", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ChildForm.ZahyoGridSave(sFile);
                sKakuchoshiType = sFile.Substring(sFile.Length - 3, 3).ToLower();
            }
            ChildForm = null;

        }

        /// <summary>
        /// Overwrite-or-new save. With bOver true the child saves to its own file and the stored
        /// extension is left as it is; with bOver false it behaves like the Save As overload.
        /// </summary>
        private void DatSave(string sFile, bool bOver)
        {
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            if (ChildForm.ZahyoDataNum == 0)
            {
                MessageBox.Show("保存するデータがありません", "座標無し", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (bOver) ChildForm.ZahyoGridSave();
                else
                {
                    ChildForm.ZahyoGridSave(sFile);
                    sKakuchoshiType = sFile.Substring(sFile.Length - 3, 3).ToLower();
                }
            }
            ChildForm = null;
        }

        /// <summary>
        /// Rebuilds the active child's print document, keeps it in pDoc and returns it for preview
        /// use.
        /// </summary>
        public PrintDocument PrevUsePrintDocGet()
        {
            frmCalcData ChildForm = (frmCalcData)ActiveMdiChild;
            ChildForm.KekkaPDocMake();
            pDoc = ChildForm.ReturnPrintDocument;
            ChildForm = null;
            return pDoc;
        }
    }
}
