/*
 * Tests the settings file at startup, file drops, result export to CSV, SFC and KML, print
 * preview, drawing, and the options dialog. SetteiKidou deletes the settings file and constructs
 * frmMochiMDI once so the default file is written. It then edits position, start menu and default
 * system in that XML and constructs the form again so the edits are read back. A Timer closes a
 * settings error dialog if one appears during either start. The export tests save results to temp
 * files and parse them back, while the drawing and options tests work on a bitmap or on an
 * XmlDocument passed to the dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BriteLin;
using Xunit;

// 起動時の設定ファイルとドロップしたファイルの座標系、ツール → 結果出力（CSV／SFC／KML）、プリビュー、オプション
public class KekkaTests
{
    /// <summary>
    /// Every file from these tests goes to the temp folder under the britelin_kekka_ prefix.
    /// </summary>
    static string TmpFile(string sName)
    {
        return Path.Combine(Path.GetTempPath(), "britelin_kekka_" + sName);
    }

    /// <summary>
    /// Builds a 10 by 10 square picked corner by corner on ucZamen, so the totals written later are
    /// perimeter 40 and area 100.
    /// </summary>
    static frmCalcData Shikaku()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 10, 0);
        Hojo.Uchikomi(f, "C", 10, 10);
        Hojo.Uchikomi(f, "D", 0, 10);
        Hojo.Keisan<ucZamen>(f, 10);
        for (int i = 0; i < 4; i++) Hojo.DoubleClick(f, i);
        return f;
    }

    // 設定ファイルを消して起動し（既定の内容で作られる）、位置・開くダイアログなし・座標系を書き換えてもう一度起動する
    static frmMochiMDI SetteiKidou(string sSettei, string sKei)
    {
        // Deleting first makes the first construction create the file, which the File.Exists
        // assertion then checks.
        File.Delete(sSettei);
        Timer t = new Timer();                  // 読めないときの「設定ファイルエラー」を閉じる
        // Only the first form with that title is closed per tick; returning right after Close
        // keeps the loop from going on over a collection that closing has just changed.
        t.Tick += delegate
        {
            foreach (Form frm in Application.OpenForms)
                if (frm.Text == "設定ファイルエラー") { frm.Close(); return; }
        };
        t.Start();
        // The assertion right after construction shows the file exists once the constructor
        // returns; the form is closed without being shown.
        frmMochiMDI m = new frmMochiMDI();
        Assert.True(File.Exists(sSettei));
        m.Close();

        XmlDocument xDoc = new XmlDocument();
        xDoc.Load(sSettei);
        xDoc.SelectSingleNode("/mochiset/startup/position").InnerText = "40,30";
        xDoc.SelectSingleNode("/mochiset/startup/startmenu").InnerText = "False";   // 開くダイアログを出さない
        xDoc.SelectSingleNode("/mochiset/kankyoset/defaultkei").InnerText = sKei;
        xDoc.Save(sSettei);
        // The second instance reads the edited file, and the timer is stopped only after it so it
        // covers both starts.
        m = new frmMochiMDI();
        t.Stop();
        return m;
    }

    [Fact]
    public void StartWritesMissingSettingsBesideTheProgramReadsThemAndSavesOnExit()
    {
        string sSettei = Path.Combine(Application.StartupPath, "BriteLinSet21.xml");
        frmMochiMDI m = SetteiKidou(sSettei, "12");
        Assert.Equal(40, m.Left);
        Assert.Equal(12, ((frmCalcData)m.MdiChildren[0]).DefaultZahyokei);
        // Left and the top margin are changed before Close so the saved file proves that closing
        // writes them; the margin of 125 appears as 12.5 in paperset.
        m.Left = 60;
        Hojo.Get<PageSettings>(m, "pagSet").Margins.Top = 125;
        m.Close();
        XmlDocument xDoc = new XmlDocument();
        xDoc.Load(sSettei);
        Assert.Equal("60,30", xDoc.SelectSingleNode("/mochiset/startup/position").InnerText);
        Assert.Contains(",12.5,", xDoc.SelectSingleNode("/mochiset/kankyoset/paperset").InnerText);
        File.Delete(sSettei);
    }

    [Fact]
    public void DroppedFilesStartInTheSettingsSystemAndAKmlKeepsTheChosenOne()
    {
        string sSettei = Path.Combine(Application.StartupPath, "BriteLinSet21.xml");
        // System 6 is the settings default, which the CSV window keeps, while the KML window takes
        // system 7 from its location.
        frmMochiMDI m = SetteiKidou(sSettei, "6");
        string sKml = TmpFile("kyoto.kml"), sCsv = TmpFile("genten.csv");
        File.WriteAllText(sKml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>"
            + "<Placemark><name>K1</name><Point><coordinates>135.7681,35.0116,0</coordinates></Point></Placemark>"
            + "</Document></kml>");
        File.WriteAllText(sCsv, "G,0,0,0");
        FileTests.KeiDialogTojiru();             // 京都は VII 系が選ばれる
        // ContDragDrop gets a FileDrop DataObject listing the KML before the CSV, and the test
        // reads their windows as MdiChildren[1] and [2], after the child at index 0.
        Hojo.Yobu(m, "ContDragDrop", m, new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { sKml, sCsv }),
            0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        frmCalcData fKml = (frmCalcData)m.MdiChildren[1], fCsv = (frmCalcData)m.MdiChildren[2];
        Assert.Equal(7, fKml.DefaultZahyokei);
        Assert.Equal("135.76810000", Hojo.Cell(fKml, "Ked", 0));
        Assert.Equal(6, fCsv.DefaultZahyokei);
        Assert.Equal("36.00000000", Hojo.Cell(fCsv, "Ido", 0));   // VI 系の原点
        Assert.Equal("136.00000000", Hojo.Cell(fCsv, "Ked", 0));
        m.Close();
        File.Delete(sSettei);
    }

    [Fact]
    public void ResultCsvHasTheCalculationRows()
    {
        frmCalcData f = Shikaku();
        string sFile = TmpFile("zamen.csv");
        Assert.True(f.CsvFileSave(sFile));
        string[] sGyo = File.ReadAllLines(sFile, Encoding.Default);
        Assert.Equal(8, sGyo.Length);                       // 見出し、4点、周長、倍面積、面積
        Assert.StartsWith("点名,", sGyo[0]);
        Assert.StartsWith("C,10.000,10.000,", sGyo[3]);
        Assert.EndsWith("面積合計,,100.0000000", sGyo[7]);
        // A path that treats the saved CSV file as a folder cannot be written, and CsvFileSave
        // reports false instead of throwing.
        Assert.False(f.CsvFileSave(Path.Combine(sFile, "nai", "x.csv")));
        f.Close();
    }

    [Fact]
    public void ResultSfcOpensAgainWithNamedPointsAndLines()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 10, 5);
        Hojo.Uchikomi(f, "C", 0, 10);
        Hojo.Uchikomi(f, "D", 10, 0);
        Hojo.Keisan<ucChoko>(f, 3);
        for (int i = 0; i < 4; i++) Hojo.DoubleClick(f, i);
        string sFile = TmpFile("choko.sfc");
        // Lines AB (Y = X/2) and CD (Y = 10 − X) meet where X/2 = 10 − X, so X = 20/3 ≈ 6.667 and
        // Y ≈ 3.333.
        Assert.True(f.SfcFileSave(sFile));
        string sSfc = File.ReadAllText(sFile, Encoding.Default);
        // 交点 (6.667,3.333) から B (10,5) への線：図面の x=Y、y=X
        Assert.Contains("line_feature('1','2','1','1','3.333','6.667','5.000','10.000')", sSfc);
        f.Close();

        frmCalcData g = Hojo.DataWindow();
        g.DataFileOpen(sFile);
        // Reading the file back gives the four named points plus the intersection at row 4.
        Assert.Equal(5, g.ZahyoDataNum);
        Assert.Equal("A", Hojo.Cell(g, "Tenmei", 0));
        Assert.Equal("B", Hojo.Cell(g, "Tenmei", 1));
        Assert.Equal(10, Convert.ToDouble(Hojo.Cell(g, "X", 1)), 3);
        Assert.Equal(5, Convert.ToDouble(Hojo.Cell(g, "Y", 1)), 3);
        Assert.Equal(6.667, Convert.ToDouble(Hojo.Cell(g, "X", 4)), 3);   // 交点
        g.Close();

        // Every line of the saved text gets four leading spaces, the first through the prefix, and
        // the reader must still find the same five points.
        File.WriteAllText(sFile, "    " + sSfc.Replace("\n", "\n    "), Encoding.Default);   // 行頭に空白のある SFC
        g = Hojo.DataWindow();
        g.DataFileOpen(sFile);
        Assert.Equal(5, g.ZahyoDataNum);
        Assert.Equal("B", Hojo.Cell(g, "Tenmei", 1));
        Assert.Equal(10, Convert.ToDouble(Hojo.Cell(g, "X", 1)), 3);
        g.Close();
    }

    [Fact]
    public void ResultKmlPlacemarksLieAtTheLatitudesOfThePoints()
    {
        frmCalcData f = Shikaku();
        string sFile = TmpFile("zamen.kml");
        Assert.True(f.KmlFileSave(sFile));
        XmlDocument xKml = new XmlDocument();
        xKml.Load(sFile);
        XmlNamespaceManager ns = new XmlNamespaceManager(xKml.NameTable);
        ns.AddNamespace("k", "http://www.opengis.net/kml/2.2");
        // Only placemarks with a Point are counted, which leaves out the polygon placemark.
        XmlNodeList xPnt = xKml.SelectNodes("//k:Placemark[k:Point]", ns);
        Assert.Equal(4, xPnt.Count);
        Assert.Equal("C", xPnt[2].SelectSingleNode("k:name", ns).InnerText);
        string[] sZahyo = xPnt[2].SelectSingleNode("k:Point/k:coordinates", ns).InnerText.Split(',');
        // KML coordinates put longitude first, so sZahyo[0] is compared with Ked and sZahyo[1]
        // with Ido, to seven decimals.
        Assert.Equal(Convert.ToDouble(Hojo.Cell(f, "Ked", 2)), Convert.ToDouble(sZahyo[0]), 7);
        Assert.Equal(Convert.ToDouble(Hojo.Cell(f, "Ido", 2)), Convert.ToDouble(sZahyo[1]), 7);
        string[] sMen = xKml.SelectSingleNode("//k:Placemark/k:Polygon//k:coordinates", ns).InnerText.Split(' ');
        Assert.Equal(5, sMen.Length);                       // 閉じた四角形
        Assert.Equal(sMen[0], sMen[4]);
        f.Close();
    }

    [Fact]
    public void PreviewShowsEveryPageOfTheReport()
    {
        frmCalcData f = Hojo.DataWindow();
        // Sixty points on a circle of radius 100, one every π/30 rad (6°), give a report of more
        // than one page, as the Maximum > 1 check confirms.
        for (int i = 0; i < 60; i++) Hojo.Uchikomi(f, "P" + i, 100 * Math.Cos(i * Math.PI / 30), 100 * Math.Sin(i * Math.PI / 30));
        Hojo.Keisan<ucZamen>(f, 10);
        for (int i = 0; i < 60; i++) Hojo.DoubleClick(f, i);
        Assert.True(f.InsatsuKanouka);

        // frmMochiMDI.MenuPreviewOnClick と同じ手順（ShowDialog の代わりに Show）
        frmPreview pv = new frmPreview();
        f.KekkaPDocMake();
        pv.PrevDocument = f.ReturnPrintDocument;
        pv.PrevDocSet();
        pv.InsatsuXDocument = f.InsatsuXDocument;
        pv.InsatsuName = f.InsatsuDocumentName;
        pv.Show();
        // Pumps the message loop for about a second so the preview can lay out its pages before
        // its controls are read.
        for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        Assert.Contains(f.InsatsuDocumentName, pv.Text);
        Assert.True(Hojo.Get<NumericUpDown>(pv, "numUDPage").Maximum > 1);
        // The expected page count is the number of newpage elements plus one.
        Assert.Equal(f.InsatsuXDocument.SelectNodes("/chohyo/newpage").Count + 1, Hojo.Get<NumericUpDown>(pv, "numUDPage").Maximum);
        pv.Close();

        // 帳票を渡して作った印刷ドキュメントは、二度目の印刷でも全ページを出す
        PrintDocument pDoc = new PrinDocMake().ReturnPrintDocument(f.InsatsuXDocument);
        for (int i = 0; i < 2; i++)
        {
            // A new PreviewPrintController on each run collects only that run's pages.
            PreviewPrintController ppc = new PreviewPrintController();
            pDoc.PrintController = ppc;
            pDoc.Print();
            Assert.Equal(f.InsatsuXDocument.SelectNodes("/chohyo/newpage").Count + 1, ppc.GetPreviewPageInfo().Length);
        }
        f.Close();
    }

    [Fact]
    public void RotatedTextTurnsNothingElseAndReportPolylineWidthIsConvertedOnce()
    {
        uccZahyoPanel pnl = new uccZahyoPanel();
        XmlDocument xDoc = new XmlDocument();
        xDoc.LoadXml("<msgazo><point color=\"Red\">0,0</point><point color=\"Red\">10,10</point></msgazo>");
        pnl.GraphXml = xDoc;
        using (Bitmap bmp = new Bitmap(200, 100))
        using (Graphics g = Graphics.FromImage(bmp))
        {
            // The text is drawn rotated by 90; the identity check afterwards shows the Graphics
            // transform was put back.
            Hojo.Yobu(pnl, "PnDrawRateText", g, "5,5", "Black", "ＭＳ ゴシック", "8", "A", 90f);
            Assert.True(g.Transform.IsIdentity);        // 後の要素は回さない

            // 帳票の線幅 1mm は 3.9 ドット
            PrinDocMake pMake = new PrinDocMake();
            g.Clear(Color.White);
            Hojo.Yobu(pMake, "pLineSet", "Black,,1");
            Hojo.Yobu(pMake, "pDrawPoly2", g, "5,10,40,10", false, 1);
            int iKuro = 0;
            // Counts dark pixels down column 80 of the 200×100 bitmap; the count of 3 to 5
            // measures the drawn line's thickness for width 1.
            for (int y = 0; y < 100; y++) if (bmp.GetPixel(80, y).R < 128) iKuro++;
            Assert.InRange(iKuro, 3, 5);
        }
    }

    [Fact]
    public void OptionsOkWritesChoicesAndCancelLeavesThem()
    {
        // The starting XML holds every setting the dialog edits; each pass loads a fresh copy so
        // Cancel and OK start from the same state.
        string sSettei = "<mochiset><startup><startmenu>True</startmenu></startup><kankyoset><calcmess>True,True</calcmess>"
            + "<chodatetime>True,True,True</chodatetime><graphview>True</graphview><defaultkei>9</defaultkei>"
            + "<zahyoji>True,True,True,True,False,False,False</zahyoji></kankyoset></mochiset>";
        bool[] bHyoji = { true, true, true, true, false, false, false };
        foreach (string sButton in new string[] { "btnCancel", "btnOK" })
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(sSettei);
            frmKanSet fk = new frmKanSet();
            fk.KankyoSetXML = xDoc;
            fk.LocalGridHyoji = bHyoji;
            fk.Show();
            // The same five edits are made before either button is clicked.
            Hojo.Get<CheckBox>(fk, "chkStartMenu").Checked = false;
            Hojo.Get<CheckBox>(fk, "chkJikoku").Checked = false;
            Hojo.Get<NumericUpDown>(fk, "numUDZahyokei").Value = 12;
            Hojo.Get<CheckedListBox>(fk, "clbZahyoji").SetItemChecked(5, true);
            Hojo.Get<CheckedListBox>(fk, "clbLocal").SetItemChecked(6, true);
            Hojo.Click(fk, sButton);
            if (sButton == "btnCancel")
            {
                Assert.Equal(DialogResult.Cancel, fk.DialogResult);
                // Cancel leaves both the XML text and the local flags as they were.
                Assert.Equal(sSettei, fk.KankyoSetXML.OuterXml);
                Assert.Equal(bHyoji, fk.LocalGridHyoji);
            }
            else
            {
                Assert.Equal(DialogResult.OK, fk.DialogResult);
                // OK writes into the XmlDocument that was passed in, so xDoc itself shows the
                // edits: clearing chkJikoku turns the third chodatetime flag off, and checking
                // item 5 of clbZahyoji turns on the sixth zahyoji flag.
                Assert.Equal("False", xDoc.SelectSingleNode("/mochiset/startup/startmenu").InnerText);
                Assert.Equal("True,True,False", xDoc.SelectSingleNode("/mochiset/kankyoset/chodatetime").InnerText);
                Assert.Equal("12", xDoc.SelectSingleNode("/mochiset/kankyoset/defaultkei").InnerText);
                Assert.Equal("True,True,True,True,False,True,False", xDoc.SelectSingleNode("/mochiset/kankyoset/zahyoji").InnerText);
                // Checking item 6 of clbLocal sets the seventh LocalGridHyoji flag.
                Assert.Equal(new bool[] { true, true, true, true, false, false, true }, fk.LocalGridHyoji);
            }
            fk.Close();
        }
    }
}
