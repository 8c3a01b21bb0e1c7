/*
 * Tests ucEnEnKoten, ucHeron, the direction-angle routine shared by the panels, and frmQZakei. The
 * panel tests follow the same sequence as in KeisanTestsB: type points, open the panel with
 * Hojo.Keisan, choose the input mode with Oshite, double-click rows, press btnCalc and read grid
 * cells. Several cases also edit grid cells directly to check that typed values are reformatted or
 * rejected, and that changed input drops any earlier result. Nakaten checks report layout by
 * comparing the positions of text elements in the print XML.
 */
using System.Windows.Forms;
using System.Xml;
using BriteLin;
using Xunit;

public class KeisanTestsC
{
    /// <summary>
    /// Clicks the named radio button through PerformClick, the same way Erabu does in KeisanTestsB.
    /// </summary>
    static void Oshite(object o, string sRadio)
    {
        Hojo.Get<RadioButton>(o, sRadio).PerformClick();
    }

    [Fact]
    public void EnEnKotenThreePointCircleAndCenterPointCircleMeetTwiceAndTorokuAddsBoth()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "P1", 15, 20);
        Hojo.Uchikomi(f, "P2", 13, 24);
        Hojo.Uchikomi(f, "P3", 6, 17);
        Hojo.Uchikomi(f, "C", 18, 20);
        Hojo.Uchikomi(f, "D", 18, 25);
        ucEnEnKoten uc = Hojo.Keisan<ucEnEnKoten>(f, 8);
        Oshite(uc, "rdoRL1");                       // 円１：円周上の３点
        for (int i = 0; i < 3; i++) Hojo.DoubleClick(f, i);
        Oshite(uc, "rdoCL2");                       // 円２：中心と円周上点
        Hojo.DoubleClick(f, 3);
        Hojo.DoubleClick(f, 4);
        // Rows 0 and 2 of dGridView1 hold the first circle's centre (X1, Y1) and its radius (X1).
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView1");
        // P1,P2,P3 の外心：(15-10)²+(20-20)² = (13-10)²+(24-20)² = (6-10)²+(17-20)² = 25 → 中心 (10,20)、半径 5
        Assert.Equal("10.000", g["X1", 0].Value);
        Assert.Equal("20.000", g["Y1", 0].Value);
        Assert.Equal("5.000", g["X1", 2].Value);
        Hojo.Click(uc, "btnCalc");
        Assert.True(f.KeisanShimashitaka());

        // 中心間 8、両半径 5：中点 (14,20) から垂直に √(25-16) = 3 → (14,23) と (14,17)
        Hojo.Click(uc, "btnToroku");
        // The two intersections are appended after the five typed points, at rows 5 and 6.
        Assert.Equal(7, f.ZahyoDataNum);
        Assert.Equal("交点１", Hojo.Cell(f, "Tenmei", 5));
        Assert.Equal("14.000", Hojo.Cell(f, "X", 5));
        Assert.Equal("23.000", Hojo.Cell(f, "Y", 5));
        Assert.Equal("交点２", Hojo.Cell(f, "Tenmei", 6));
        Assert.Equal("14.000", Hojo.Cell(f, "X", 6));
        Assert.Equal("17.000", Hojo.Cell(f, "Y", 6));

        Oshite(uc, "rdoCL1");                       // 円を入れ直すと円１の欄が消え、前の結果は帳票にも登録にも使わない
        Assert.False(f.KeisanShimashitaka());
        Assert.False(Hojo.Get<Button>(uc, "btnToroku").Enabled);
        f.KekkaPDocMake();

        Oshite(uc, "rdoRL1");
        Hojo.Itchokusen(f);                         // 一直線上の三点を通る円はない
        Assert.Equal("ダメ", g["N1", 0].Value);
        Assert.Equal("平行直線", g["X1", 0].Value);
        f.Close();
    }

    [Fact]
    public void EnEnKotenTypedRadiiTouchOutsideAndClearLeavesNothingToPrint()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "C", 6, 8);
        ucEnEnKoten uc = Hojo.Keisan<ucEnEnKoten>(f, 8);
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView1");
        Oshite(uc, "rdoPR1");                       // 円１：中心・半径入力
        Hojo.DoubleClick(f, 0);
        g["X1", 2].Value = "4";                     // 半径を打ち込む（Mono で CellValueChanged が回り続けないこと）
        Oshite(uc, "rdoCL2");
        Oshite(uc, "rdoPR2");
        Hojo.DoubleClick(f, 1);
        g["X2", 2].Value = "7";
        // With radii 4 and 7 and centres 10 apart, 4+7 > 10 > 7−4, so there are two intersections
        // and row 6 carries 交点２. Retyping 6 and recalculating must then blank that row.
        Hojo.Click(uc, "btnCalc");
        Assert.Equal("交点２", g["N2", 6].Value);
        g["X2", 2].Value = "6";
        // Both typed radii read back with three decimals.
        Assert.Equal("4.000", g["X1", 2].Value);
        Assert.Equal("6.000", g["X2", 2].Value);
        Hojo.Click(uc, "btnCalc");
        Assert.Equal("", g["N2", 6].Value);        // 前の二つ目の交点は残らない
        Assert.Equal("", g["X2", 6].Value);
        // 中心間 √(36+64) = 10 = 4+6 → 外接、接点は A から C へ 4/10：(2.4, 3.2)
        Assert.Equal("外接円", g["N1", 6].Value);
        Assert.Equal("2.400", g["X1", 6].Value);
        Assert.Equal("3.200", g["Y1", 6].Value);

        // 結果SFC：円２は中心 (6,8) 半径 6、図面の x=Y、y=X
        string sFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "britelin_enen.sfc");
        Assert.True(f.SfcFileSave(sFile));
        Assert.Contains("circle_feature('1','4','1','1','8.000','6.000','6.000')", System.IO.File.ReadAllText(sFile, System.Text.Encoding.Default));

        Hojo.Click(uc, "btnClear");
        Assert.False(f.KeisanShimashitaka());
        f.KekkaPDocMake();                          // 空のグリッドから帳票を作ろうとして FormatException にならない
        f.Close();
    }

    [Fact]
    public void HeronThreePointsFromListGiveSidesAreaAndFourFieldSfcAreaRow()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "", 0, 0);
        Hojo.Uchikomi(f, "B", 60, 0);
        Hojo.Uchikomi(f, "C", 0, 80);
        ucHeron uc = Hojo.Keisan<ucHeron>(f, 9);
        for (int i = 0; i < 3; i++) Hojo.DoubleClick(f, i);
        Assert.True(f.KeisanShimashitaka());
        // 名のない一点目の頂点は図に A と書く
        Assert.Equal("A", ((XmlElement)Hojo.Get<uccZahyoPanel>(uc, "uccPanel").GraphXml.SelectSingleNode("//text")).GetAttribute("txt"));
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        // 向かいの辺：a = BC = √(60²+80²) = 100、b = CA = 80、c = AB = 60、A の内角 90°
        Assert.Equal("100.000", g["L", 0].Value);
        Assert.Equal("80.000", g["L", 1].Value);
        Assert.Equal("60.000", g["L", 2].Value);
        Assert.Equal("90-00-00", g["K", 0].Value);
        // 周長 240、s = 120、√(120·20·40·60) = √5,760,000 = 2400
        Assert.Equal("240.000", g["L", 3].Value);
        // The area is shown with a thousands separator and a ㎡ suffix, while the SFC row below
        // writes 2400.000 without them.
        Assert.Equal("2,400.000 ㎡", g["K", 3].Value);

        // SFC の面積の行：文字の位置は X の最小 0-6-5-3 = -14、Y の最小 0+3-5 = -2
        XmlNodeList rows = ((XmlDocument)Hojo.Yobu(f, "KekkaXmlGet", true)).SelectNodes("/sfcuse/row");
        Assert.Equal("LI,面積:2400.000,-14,-2", rows[rows.Count - 1].InnerText);
        f.Close();
    }

    [Fact]
    public void HeronTypedLengthsThreeFourFiveGiveAreaSix()
    {
        frmCalcData f = Hojo.DataWindow();
        ucHeron uc = Hojo.Keisan<ucHeron>(f, 9);
        // rdoLength switches to typed side lengths, entered straight into column L.
        Oshite(uc, "rdoLength");
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        g["L", 0].Value = "3";                      // 打ち込んだ辺長は 0.000 に整う（Mono で回り続けないこと）
        g["L", 1].Value = "4";
        // A trailing m is accepted here and read back as 5.000, while 4x further down is rejected.
        g["L", 2].Value = "5m";
        Assert.Equal("3.000", g["L", 0].Value);
        Assert.Equal("5.000", g["L", 2].Value);
        Hojo.Click(uc, "btnCalc");
        Assert.True(f.KeisanShimashitaka());
        // 周長 12、s = 6、√(6·3·2·1) = 6、5 の対頂角は 3²+4² = 5² で 90°
        Assert.Equal("12.000", g["L", 3].Value);
        Assert.Equal("6.000 ㎡", g["K", 3].Value);
        Assert.Equal("90-00-00", g["K", 2].Value);

        // 帳票の図：辺長は両端の頂点の真ん中に書く（１行目の座標が C、２行目が B、３行目が A）
        f.KekkaPDocMake();
        XmlDocument xPrn = uc.InsatsuUseXmlDocument;
        // Each side's label must sit midway between the labels of its two end vertices.
        Nakaten(xPrn, "3.000", "C", "B");
        Nakaten(xPrn, "4.000", "A", "C");
        Nakaten(xPrn, "5.000", "B", "A");

        FileTests.Tojiru("エラー");
        g["L", 1].Value = "4x";                     // 数でない辺長は知らせて消す
        Assert.Equal("", g["L", 1].Value);
        Assert.False(f.KeisanShimashitaka());       // 辺長を変えたら計算し直すまで帳票を作らない
        g["L", 1].Value = "9";
        // For sides 3, 9 and 5, s = 8.5 and s − 9 = −0.5, so Heron's product is negative and no
        // result is kept.
        Hojo.Click(uc, "btnCalc");                  // 3+5 < 9 は三角形にならない
        Assert.False(f.KeisanShimashitaka());
        f.Close();
    }

    // 帳票の文字 sText の位置が、頂点 s1 と s2 の文字の位置の真ん中
    static void Nakaten(XmlDocument xPrn, string sText, string s1, string s2)
    {
        // d holds x,y pairs in order: d[0..1] for sText, d[2..3] for s1, d[4..5] for s2.
        double[] d = new double[6];
        string[] sTexts = { sText, s1, s2 };
        for (int i = 0; i < 3; i++)
        {
            // If several text nodes match, the last one is used, and its position is the first
            // ;-separated pair of the xy attribute.
            XmlNodeList nl = xPrn.SelectNodes("//text[.='" + sTexts[i] + "']");
            string[] sXy = nl[nl.Count - 1].Attributes["xy"].Value.Split(';')[0].Split(',');
            d[i * 2] = double.Parse(sXy[0]);
            d[i * 2 + 1] = double.Parse(sXy[1]);
        }
        // Midpoints are compared to six decimal places.
        Assert.Equal((d[2] + d[4]) / 2, d[0], 6);
        Assert.Equal((d[3] + d[5]) / 2, d[1], 6);
    }

    [Fact]
    public void DirectionSecondsThatRoundToAFullMinuteCarryInEveryCalculation()
    {
        // (0,0) から (8658.804, 5002.511) は 30°00′59.81″
        foreach (Control uc in new Control[] { new ucZamen(), new ucHeron(), new ucSuiTai(), new ucEnchoko(), new ucEnBun(), new ucEnSessen(), new ucEnEnKoten() })
            Assert.Equal("30-01-00", Hojo.Yobu(uc, "ChokusenHokokak", "0", "0", "8658.804", "5002.511"));

        // ucChoko is checked through its label after two picks instead of by a direct call.
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 8658.804, 5002.511);
        ucChoko uChoko = Hojo.Keisan<ucChoko>(f, 3);
        Hojo.DoubleClick(f, 0);
        Hojo.DoubleClick(f, 1);
        Assert.Equal("方向角： 30-01-00", Hojo.Get<Label>(uChoko, "lblLine1").Text);
        f.Close();
    }

    [Fact]
    public void QZakeiShowsOriginOfTheSystemAndNinGivesMeanLatLon()
    {
        // frmCalcData.KmlFileYomi と同じ順：系を入れてから範囲 {南, 北, 西, 東}
        frmQZakei q = new frmQZakei();
        q.Show();
        q.Zahyokei = 9;
        q.ArgIdoKed = new double[] { 35.0, 35.5, 139.0, 139.6 };
        Assert.Equal(36.0, q.KmResultIdo, 9);                  // IX 系の原点 36°N
        Assert.Equal(139.0 + 50.0 / 60.0, q.KmResultKed, 9);   // 139°50′E

        // Choosing rdoNin sets Zahyokei to 0, and the result becomes the middle of the given range
        // instead of a system origin.
        Oshite(q, "rdoNin");
        Assert.Equal(0, q.Zahyokei);
        Assert.Equal(35.25, q.KmResultIdo, 9);                 // (35.0+35.5)/2
        Assert.Equal(139.3, q.KmResultKed, 9);                 // (139.0+139.6)/2
        q.Close();
    }
}
