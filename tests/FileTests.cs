/*
 * Round-trip and import tests for the coordinate list window. SavedListOpensAgainWithTheSamePoints
 * saves two typed points in each format, reopens them, and checks names and coordinates. For
 * "sfc", Z is not compared. It then adds a third point, saves with no file name and reopens to
 * check that the save went back to the same file. Other tests read a hand-written code page 932
 * file and place a KML point in plane zone 9. A further test checks that a file failing halfway
 * leaves an empty new list. Tojiru lets blocking dialogs close themselves so each test can run
 * unattended.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using BriteLin;
using Xunit;

public class FileTests
{
    static string TmpFile(string sName)
    {
        // All test files share the temp folder and a fixed prefix, so reruns overwrite earlier
        // files.
        return Path.Combine(Path.GetTempPath(), "britelin_" + sName);
    }

    // KML を開くと座標系を尋ねるダイアログが出るので、出たらそのまま閉じる（自動で選ばれた系）
    internal static void KeiDialogTojiru()
    {
        Tojiru("frmQZakei");
    }

    // 表題 sText のウィンドウ（ダイアログ、メッセージ）が出たら閉じる（閉じたらタイマーは止まる）
    internal static Timer Tojiru(string sText)
    {
        // A Windows Forms timer ticks only while a message loop runs, so it also fires while a
        // modal dialog opened by the code under test is waiting.
        Timer t = new Timer();
        t.Interval = 200;
        // Each tick scans every open form and closes the first one whose title matches; until one
        // matches, the timer keeps ticking every 200 ms.
        t.Tick += delegate
        {
            foreach (Form frm in Application.OpenForms)
                if (frm.Text == sText) { frm.Close(); t.Stop(); return; }
        };
        t.Start();
        // Callers can check Enabled afterwards: false means a matching window appeared and was
        // closed.
        return t;
    }

    [Theory]
    [InlineData("mxf", true)]
    [InlineData("xml", true)]
    [InlineData("csv", true)]
    [InlineData("txt", true)]
    [InlineData("sim", true)]
    [InlineData("sfc", false)]
    [InlineData("kml", true)]
    public void SavedListOpensAgainWithTheSamePoints(string sKaku, bool bZ)
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "基準点１", -35363.238, -5992.92, 3.5);
        Hojo.Uchikomi(f, "P2", -35300.5, -5900.125, -1.25);
        string sFile = TmpFile("kaku." + sKaku);
        f.ZahyoGridSave(sFile);
        f.Close();

        frmCalcData g = Hojo.DataWindow();
        // Opening a KML file asks for a coordinate system in a blocking dialog, so the closer must
        // be armed before DataFileOpen.
        if (sKaku == "kml") KeiDialogTojiru();
        g.DataFileOpen(sFile);
        // After a successful open, the window title is the full file path.
        Assert.Equal(sFile, g.Text);
        Assert.Equal(2, g.ZahyoDataNum);
        Assert.Equal("基準点１", Hojo.Cell(g, "Tenmei", 0));
        Assert.Equal("P2", Hojo.Cell(g, "Tenmei", 1));
        Assert.Equal(-35300.5, Convert.ToDouble(Hojo.Cell(g, "X", 1)), 3);
        Assert.Equal(-5900.125, Convert.ToDouble(Hojo.Cell(g, "Y", 1)), 3);
        // Z is checked only where bZ is true, so the "sfc" round trip is not required to keep
        // heights.
        if (bZ) Assert.Equal(-1.25, Convert.ToDouble(Hojo.Cell(g, "Z", 1)), 3);

        // 上書き保存は開いたファイルへ
        Hojo.Uchikomi(g, "P3", 1, 2, 0);
        // ZahyoGridSave with no argument writes to the file that was opened, so reopening it must
        // show 3 points.
        g.ZahyoGridSave();
        g.Close();
        frmCalcData h = Hojo.DataWindow();
        if (sKaku == "kml") KeiDialogTojiru();
        h.DataFileOpen(sFile);
        Assert.Equal(3, h.ZahyoDataNum);
        h.Close();
    }

    [Fact]
    public void HandWrittenShiftJisSimaIsRead()
    {
        string sFile = TmpFile("te.sim");
        // The second A01 record has an empty Z field, and the test requires it to load as a point.
        File.WriteAllText(sFile, "G00,01,現場,\r\nZ00,座標データ,\r\nA00,\r\nA01,1,境界杭,100.123,-200.456,12.300,\r\nA01,2,ＫＢＭ,0.5,1.5,,\r\nA99,\r\n", Encoding.GetEncoding(932));
        frmCalcData f = Hojo.DataWindow();
        f.DataFileOpen(sFile);
        Assert.Equal(2, f.ZahyoDataNum);
        Assert.Equal("境界杭", Hojo.Cell(f, "Tenmei", 0));
        // The value is compared as cell text, so Y must keep its three decimals exactly as written
        // in the file.
        Assert.Equal("-200.456", Hojo.Cell(f, "Y", 0));
        Assert.Equal("ＫＢＭ", Hojo.Cell(f, "Tenmei", 1));
        f.Close();
    }

    [Fact]
    public void KmlPointLandsAtKnownPlaneCoordinates()
    {
        string sFile = TmpFile("tokyo.kml");
        File.WriteAllText(sFile, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>"
            + "<Placemark><name>東京駅</name><Point><coordinates>139.767125,35.681236,0</coordinates></Point></Placemark>"
            + "</Document></kml>");
        frmCalcData f = Hojo.DataWindow();
        KeiDialogTojiru();
        f.DataFileOpen(sFile);
        // Zone 9 is chosen automatically from the point's position, because the dialog is closed
        // without any selection.
        Assert.Equal(9, f.DefaultZahyokei);
        Assert.Equal("東京駅", Hojo.Cell(f, "Tenmei", 0));
        Assert.Equal(-35363.238, Convert.ToDouble(Hojo.Cell(f, "X", 0)), 3);
        Assert.Equal(-5992.920, Convert.ToDouble(Hojo.Cell(f, "Y", 0)), 3);
        // The Ido column keeps the original latitude to six decimals next to the plane
        // coordinates.
        Assert.Equal(35.681236, Convert.ToDouble(Hojo.Cell(f, "Ido", 0)), 6);
        f.Close();

        // 原点は度分秒の形式によらない：既定の形式（度分秒を並べた数）でも IX 系の原点 36°00′00″、139°50′00″ は 0,0
        object cConv = Activator.CreateInstance(typeof(frmCalcData).Assembly.GetType("BriteLin.clsConvBLXY"));
        Hojo.Yobu(cConv, "GentenCalc", 9);
        Hojo.Yobu(cConv, "Bl2Xy2000", 360000.0, 1395000.0, 9);
        Assert.Equal(0, (double)cConv.GetType().GetProperty("ResultX").GetValue(cConv), 3);
        Assert.Equal(0, (double)cConv.GetType().GetProperty("ResultY").GetValue(cConv), 3);

        // 原点が赤道でも北へ 100 km（子午線上 100010 m）は緯度 0°54′16″
        Hojo.Yobu(cConv, "KmGentenSet", 0.0, 0.0);
        // With precision 0, xUnit rounds both values to whole numbers before comparing, so the
        // result must round to 5416.
        Assert.Equal(5416, (double)Hojo.Yobu(cConv, "XyToBl2000", 100000.0, 0.0, 0, 0), 0);
    }

    [Fact]
    public void FileThatFailsHalfwayIsNotKeptForOverwriting()
    {
        string sFile = TmpFile("kowareta.mxf");
        // The second point has no y or z, so reading fails partway through the file.
        File.WriteAllText(sFile, "<mochizahyo><point><name>A</name><x>1</x><y>2</y><z>0</z></point><point><name>B</name><x>3</x></point></mochizahyo>");
        // The returned timer is not checked, so the test does not require the error message to
        // appear, only that it closes if it does.
        Tojiru("読込エラー");
        frmCalcData f = new frmCalcData();              // frmMochiMDI.NewFileMake と同じ順
        f.DataFileOpen(sFile);
        f.MochiFileName = sFile;
        f.Show();
        // A title that still starts with the new-data label shows the failed file was not adopted,
        // so a plain save would ask for a name.
        Assert.StartsWith("新規データ", f.Text);       // 上書き保存は名前を尋ねる
        Assert.Equal(0, f.ZahyoDataNum);
        f.Close();
    }
}
