/*
 * Tests four calculation panels (ucSuiTai, ucEnchoko, ucEnBun, ucEnSessen) by driving them the way
 * a user would. Each test types points into the data window with Hojo.Uchikomi and opens a panel
 * with Hojo.Keisan. It then picks list rows by double-click and reads results back from the
 * panel's fields and grids, from the result XML, or from the rows the panel registers in the list.
 * A panel takes its inputs in the order of the double-clicks and radio choices, so each test
 * chooses the input mode before the rows that feed it. The private helpers wrap these reads so
 * that each assertion stays on one line.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using BriteLin;
using Xunit;

// 垂線対称点・円と直線の交点・延長分割・円の接線：リストから点を渡して計算し登録する
public class KeisanTestsB
{

    /// <summary>
    /// Returns the KakudoString of the uccTextZahyo that Hojo.Get finds under sField; assertions
    /// compare it as formatted text, so "5.000" and "5" count as different.
    /// </summary>
    static string Atai(object uc, string sField)
    {
        return Hojo.Get<uccTextZahyo>(uc, sField).KakudoString;
    }

    /// <summary>
    /// Reads one cell of the named grid by column name and row index; Convert.ToString turns a null
    /// cell into "", which is why tests can assert "" for cells a calculation left blank.
    /// </summary>
    static string Masu(object uc, string sGrid, string sCol, int iRow)
    {
        return Convert.ToString(Hojo.Get<DataGridView>(uc, sGrid)[sCol, iRow].Value);
    }

    // リストの iRow 行に登録された点
    static void Toroku(frmCalcData f, int iRow, string sName, string sX, string sY)
    {
        // The three cells are compared as strings, so the expected coordinates must carry the same
        // three decimals the list shows.
        Assert.Equal(sName, Hojo.Cell(f, "Tenmei", iRow));
        Assert.Equal(sX, Hojo.Cell(f, "X", iRow));
        Assert.Equal(sY, Hojo.Cell(f, "Y", iRow));
    }

    /// <summary>
    /// PerformClick goes through the button's Click path as a user click would, so the panel's
    /// handlers for that choice run, not only a change of Checked.
    /// </summary>
    static void Erabu(object uc, string sRadio)
    {
        Hojo.Get<RadioButton>(uc, sRadio).PerformClick();
    }

    /// <summary>
    /// Calls KekkaXmlGet on the window through Hojo.Yobu with the flag and casts the result to
    /// XmlDocument; tests index the returned list directly, so a missing row shows up as an
    /// out-of-range index.
    /// </summary>
    static XmlNodeList Gyo(frmCalcData f, bool bSfc)
    {
        return ((XmlDocument)Hojo.Yobu(f, "KekkaXmlGet", bSfc)).SelectNodes(bSfc ? "/sfcuse/row" : "/csvuse/row");
    }

    [Fact]
    public void SuiTaiFootAndMirrorOfPointOnSlantLineAreRegistered()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 10, 10);
        Hojo.Uchikomi(f, "C", 10, 0);
        // Rows 0 to 2 are A, B and C in the order typed, so the line runs through A and B and C is
        // the point projected and mirrored.
        ucSuiTai uc = Hojo.Keisan<ucSuiTai>(f, 4);
        for (int i = 0; i < 3; i++) Hojo.DoubleClick(f, i);   // 点１、点２、指示点で自動計算
        Assert.True(f.KeisanShimashitaka());
        // 直線 X=Y に (10,0) から垂線：足 (5,5)、対称点 (0,10)、距離 √(5²+5²)=7.071
        Assert.Equal("5.000", Atai(uc, "uccKXZahyo"));
        Assert.Equal("5.000", Atai(uc, "uccKYZahyo"));
        Assert.Equal("7.071", Atai(uc, "uccKLZahyo"));
        Assert.Equal("0.000", Atai(uc, "uccTXZahyo"));
        Assert.Equal("10.000", Atai(uc, "uccTYZahyo"));

        // Each name is typed just before its button, so btnSuiAdd registers the foot and
        // btnToroTai the mirror point; the list grows from the three typed points to 5, with K1 at
        // row 3 and T1 at row 4.
        Hojo.Get<uccTextZahyo>(uc, "uccKNZahyo").KakudoString = "K1";
        Hojo.Click(uc, "btnSuiAdd");
        Hojo.Get<uccTextZahyo>(uc, "uccTNZahyo").KakudoString = "T1";
        Hojo.Click(uc, "btnToroTai");
        Assert.Equal(5, f.ZahyoDataNum);
        Toroku(f, 3, "K1", "5.000", "5.000");
        Toroku(f, 4, "T1", "0.000", "10.000");
        f.Close();
    }

    [Fact]
    public void SuiTaiSamePointTwiceAddsNoRowAndAxisLinesGiveFootDistance()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 0, 10);
        Hojo.Uchikomi(f, "D", 10, 0);
        Hojo.Uchikomi(f, "C", 3, 4);
        ucSuiTai uc = Hojo.Keisan<ucSuiTai>(f, 4);
        // dGridView gains one row per successful calculation: the degenerate pick adds none, and
        // the two axis-line picks add one each, which the final count of 2 checks.
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        foreach (int i in new[] { 0, 0, 3 }) Hojo.DoubleClick(f, i);   // 点１＝点２：直線にならない
        // After the failed pick there is no result, and the foot field stays empty rather than
        // showing a value.
        Assert.False(f.KeisanShimashitaka());
        Assert.Equal(0, g.Rows.Count);
        Assert.Equal("", Atai(uc, "uccKXZahyo"));

        foreach (int i in new[] { 0, 1, 3 }) Hojo.DoubleClick(f, i);   // X=0 の直線
        // (3,4) の足 (0,4)、対称点 (-3,4)、距離 |0-3|=3（2倍の 6 ではない）
        Assert.Equal("0.000", Atai(uc, "uccKXZahyo"));
        Assert.Equal("4.000", Atai(uc, "uccKYZahyo"));
        Assert.Equal("3.000", Atai(uc, "uccKLZahyo"));
        Assert.Equal("-3.000", Atai(uc, "uccTXZahyo"));

        foreach (int i in new[] { 0, 2, 3 }) Hojo.DoubleClick(f, i);   // Y=0 の直線
        // 足 (3,0)、対称点 (3,-4)、距離 |0-4|=4
        Assert.Equal("3.000", Atai(uc, "uccKXZahyo"));
        Assert.Equal("0.000", Atai(uc, "uccKYZahyo"));
        Assert.Equal("4.000", Atai(uc, "uccKLZahyo"));
        Assert.Equal("-4.000", Atai(uc, "uccTYZahyo"));
        Assert.Equal(2, g.Rows.Count);
        f.Close();
    }

    [Fact]
    public void SuiTaiFootBetweenThePointsDrawsOnlyThePerpendicularInSfc()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 3.3, 0);
        Hojo.Uchikomi(f, "C", 1.1, 5);
        Hojo.Keisan<ucSuiTai>(f, 4);
        for (int i = 0; i < 3; i++) Hojo.DoubleClick(f, i);
        // 足 (1.1,0) は A と B の間（1.1+2.2=3.3）：足・対称点・指示点だけを結ぶ
        XmlNodeList xSfc = Gyo(f, true);
        // The first three SFC rows are checked by position. The mirror is 2·foot − C = (2.2−1.1,
        // 0−5) = (1.1,−5), and the picked point is (1.1,5).
        Assert.Equal("LA,,1.100,0.000", xSfc[0].InnerText);
        Assert.Equal("LG,,1.100,-5.000", xSfc[1].InnerText);
        Assert.Equal("LG,,1.100,5.000", xSfc[2].InnerText);
        f.Close();
    }

    [Fact]
    public void EnchokoCircleFromCenterAndRimPointCutsLineTwiceAndRegistersBoth()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "O", 0, 0);
        Hojo.Uchikomi(f, "R", 6, 8);
        Hojo.Uchikomi(f, "L1", 5, -20);
        Hojo.Uchikomi(f, "L2", 5, 20);
        // ucEnchoko takes the circle first; after rdoCL2 is chosen, the next two double-clicks
        // give the line's two points.
        ucEnchoko uc = Hojo.Keisan<ucEnchoko>(f, 5);
        Hojo.DoubleClick(f, 0);   // 中心
        Hojo.DoubleClick(f, 1);   // 円周点
        Assert.Equal("10.000", Masu(uc, "dGridView1", "X1", 2));   // √(6²+8²)=10
        Erabu(uc, "rdoCL2");
        Hojo.DoubleClick(f, 2);
        Hojo.DoubleClick(f, 3);
        Hojo.Click(uc, "btnCalc");
        Assert.True(f.KeisanShimashitaka());
        // 直線 X=5 と半径10の円：Y=±√(100-25)=±8.660
        Hojo.Click(uc, "btnToroku");
        // Two intersections are appended after the four typed points; here 交点１ is the one with
        // positive Y.
        Assert.Equal(6, f.ZahyoDataNum);
        Toroku(f, 4, "交点１", "5.000", "8.660");
        Toroku(f, 5, "交点２", "5.000", "-8.660");
        f.Close();
    }

    [Fact]
    public void EnchokoThreePointCircleTouchingLineGivesOnePointNamedInSfc()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "P1", 10, 0);
        Hojo.Uchikomi(f, "P2", 0, 10);
        Hojo.Uchikomi(f, "P3", -10, 0);
        Hojo.Uchikomi(f, "L1", -5, -10);
        Hojo.Uchikomi(f, "L2", 5, -10);
        ucEnchoko uc = Hojo.Keisan<ucEnchoko>(f, 5);
        // rdoRL1 switches the circle input to three points on it, so the next three double-clicks
        // define the circle instead of a centre and a rim point.
        Erabu(uc, "rdoRL1");
        for (int i = 0; i < 3; i++) Hojo.DoubleClick(f, i);
        // 三点を通る円：中心 (0,0)、半径 10
        Assert.Equal("0.000", Masu(uc, "dGridView1", "X1", 0));
        Assert.Equal("0.000", Masu(uc, "dGridView1", "Y1", 0));
        Assert.Equal("10.000", Masu(uc, "dGridView1", "X1", 2));
        Erabu(uc, "rdoCL2");
        Hojo.DoubleClick(f, 3);
        Hojo.DoubleClick(f, 4);
        Hojo.Click(uc, "btnCalc");
        // 直線 Y=-10 は中心から 10：接する一点 (0,-10)
        XmlNodeList xSfc = Gyo(f, true);
        // Only the last SFC row is checked; for a touching line it carries the single named point,
        // with no 交点２ row after it.
        Assert.Equal("LB,交点１,0.000,-10.000", xSfc[xSfc.Count - 1].InnerText);

        Hojo.Click(uc, "btnToroku");
        // One point only: the list grows from 5 to 6 and the new row lands at index 5.
        Assert.Equal(6, f.ZahyoDataNum);
        Toroku(f, 5, "交点１", "0.000", "-10.000");

        Erabu(uc, "rdoCL1");
        Erabu(uc, "rdoRL1");
        Hojo.Itchokusen(f);       // 一直線上の三点を通る円はない
        // The failure shows in the circle grid itself: row 0 gets ダメ in N1 and 平行直線 in X1 in place
        // of a centre.
        Assert.Equal("ダメ", Masu(uc, "dGridView1", "N1", 0));
        Assert.Equal("平行直線", Masu(uc, "dGridView1", "X1", 0));
        f.Close();
    }

    [Fact]
    public void EnchokoSlopedTangentLineTouchesOnceAndNewCircleDropsTheResult()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "O", 0, 0);
        Hojo.Uchikomi(f, "R", 5, 5);
        Hojo.Uchikomi(f, "L1", 10, 0);
        Hojo.Uchikomi(f, "L2", 0, 10);
        ucEnchoko uc = Hojo.Keisan<ucEnchoko>(f, 5);
        Hojo.DoubleClick(f, 0);
        Hojo.DoubleClick(f, 1);   // 半径 √50
        Erabu(uc, "rdoCL2");
        Hojo.DoubleClick(f, 2);
        Hojo.DoubleClick(f, 3);
        Hojo.Click(uc, "btnCalc");
        // 直線 X+Y=10 は中心から √50：(5,5) で接する
        Assert.Equal("5.000", Masu(uc, "dGridView1", "X2", 4));
        Assert.Equal("5.000", Masu(uc, "dGridView1", "Y2", 4));
        Assert.Equal("", Masu(uc, "dGridView1", "X2", 5));

        Erabu(uc, "rdoCL1");      // 円を入れ直すと円の欄が消え、前の結果は帳票にも登録にも使わない
        Assert.False(f.KeisanShimashitaka());
        Assert.False(Hojo.Get<Button>(uc, "btnToroku").Enabled);
        // The report is built after the result was dropped; the test only needs KekkaPDocMake to
        // complete without an exception.
        f.KekkaPDocMake();
        f.Close();
    }

    [Fact]
    public void EnBunExtendsBeyondBaseByTypedLength()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 100, 100);
        Hojo.Uchikomi(f, "B", 100, 110);
        ucEnBun uc = Hojo.Keisan<ucEnBun>(f, 6);
        Hojo.DoubleClick(f, 0);   // 基点
        Hojo.DoubleClick(f, 1);   // 後方
        // UcTxPLN gets the step length and numBun the count, so the calculation yields numBun
        // points spaced UcTxPLN apart.
        Hojo.Get<uccTextZahyo>(uc, "UcTxPLN").KakudoString = "5";
        Hojo.Get<NumericUpDown>(uc, "numBun").Value = 2;
        Hojo.Click(uc, "btnCalc");
        Assert.True(f.KeisanShimashitaka());
        // Only the first new row is named here; the second keeps the generated name (New2).
        Hojo.Get<DataGridView>(uc, "dGridView")["P3", 0].Value = "E1";   // 新点に名を付けて登録
        Hojo.Click(uc, "btnToro");
        // B→A の向き（-Y）に A から 5 ずつ 2 点：(100,95)、(100,90)
        Assert.Equal(4, f.ZahyoDataNum);
        Toroku(f, 2, "E1", "100.000", "95.000");
        Toroku(f, 3, "(New2)", "100.000", "90.000");
        f.Close();
    }

    [Fact]
    public void EnBunDividesBaseToBackInFour()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 100, 100);
        Hojo.Uchikomi(f, "B", 100, 110);
        ucEnBun uc = Hojo.Keisan<ucEnBun>(f, 6);
        Hojo.DoubleClick(f, 0);
        Hojo.DoubleClick(f, 1);
        // With rdoBunka the length field is derived rather than typed: setting numBun fills
        // UcTxPLN with |AB| divided by the count.
        Erabu(uc, "rdoBunka");
        Hojo.Get<NumericUpDown>(uc, "numBun").Value = 4;
        Assert.Equal("2.500", Atai(uc, "UcTxPLN"));   // 10/4
        Hojo.Click(uc, "btnCalc");
        // A から B へ 2.5 ずつ、B の手前まで 3 点：Y=102.5、105、107.5
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        // Four segments have only three interior points, because B itself is not repeated; row 0's
        // Y5 is the first, 100+2.5.
        Assert.Equal(3, g.Rows.Count);
        Assert.Equal("102.500", Masu(uc, "dGridView", "Y5", 0));

        Hojo.Click(uc, "btnToro");
        Assert.Equal(5, f.ZahyoDataNum);
        // Three points follow A and B, so the third, (New3), is at row 4; the number in the
        // generated name counts within this calculation, not list rows.
        Toroku(f, 4, "(New3)", "100.000", "107.500");

        g["P3", 1].Value = null;                  // 二つ目の新点の名を消すと、帳票と CSV ではその行が (計算点)
        f.KekkaPDocMake();
        Assert.Contains("(New3)", uc.InsatsuUseXmlDocument.OuterXml);
        Assert.Contains("(計算点)", uc.InsatsuUseXmlDocument.OuterXml);
        // CSV row 6 is matched as a whole string, so its empty first field and two empty trailing
        // fields are part of the expected layout.
        Assert.Equal(",(計算点),100.000,105.000,,", Gyo(f, false)[6].InnerText);
        f.Close();
    }

    [Fact]
    public void EnBunEqualLengthWithLeftShiftAndCsvBackRowEndsWithLength()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 100, 100);
        Hojo.Uchikomi(f, "B", 100, 110);
        ucEnBun uc = Hojo.Keisan<ucEnBun>(f, 6);
        Hojo.DoubleClick(f, 0);
        Hojo.DoubleClick(f, 1);
        // rdoTobai fills the length with the full base length, so each step equals AB.
        Erabu(uc, "rdoTobai");
        Assert.Equal("10.000", Atai(uc, "UcTxPLN"));   // |AB|
        Erabu(uc, "rdoLeft");
        // UcTxPLR is the sideways offset, applied on the side chosen by rdoLeft relative to travel
        // from B to A.
        Hojo.Get<uccTextZahyo>(uc, "UcTxPLR").KakudoString = "2";
        Hojo.Click(uc, "btnCalc");
        // 進行方向 -Y の左は -X：シフト点 (98,100)、その先 10 で (98,90)
        Assert.Equal("(Shift)", Masu(uc, "dGridView", "P3", 0));
        Assert.Equal("98.000", Masu(uc, "dGridView", "X5", 0));
        Assert.Equal("100.000", Masu(uc, "dGridView", "Y5", 0));

        XmlNodeList xCsv = Gyo(f, false);
        // CSV row 2 describes the back point B; EndsWith checks that its last field is the length
        // 10.000 without fixing the fields in between.
        Assert.StartsWith("後方,B,100.000,110.000,", xCsv[2].InnerText);
        Assert.EndsWith(",10.000", xCsv[2].InnerText);

        Hojo.Click(uc, "btnToro");
        Assert.Equal(4, f.ZahyoDataNum);
        // The list grows by two, and row 3 holds (New1) at (98,90), the point 10 beyond the shift
        // point.
        Toroku(f, 3, "(New1)", "98.000", "90.000");
        f.Close();
    }

    [Fact]
    public void EnSessenTangentPointsFromOutsidePointAreRegistered()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "O", 0, 0);
        Hojo.Uchikomi(f, "R", 0, 3);
        Hojo.Uchikomi(f, "S", 5, 0);
        ucEnSessen uc = Hojo.Keisan<ucEnSessen>(f, 7);
        Hojo.DoubleClick(f, 0);   // 中心
        Hojo.DoubleClick(f, 1);   // 円周点：半径 3
        Erabu(uc, "rdoCL2");
        Hojo.DoubleClick(f, 2);   // ポイント
        Hojo.Click(uc, "btnCalc");
        Assert.True(f.KeisanShimashitaka());
        // 中心距離 5、接線長 √(25-9)=4、接点 (9/5, ±12/5)
        Assert.Equal("5.000", Masu(uc, "dGridView1", "X2", 1));
        Assert.Equal("4.000", Masu(uc, "dGridView1", "Y2", 3));
        Hojo.Click(uc, "btnToroku");
        Assert.Equal(5, f.ZahyoDataNum);
        // The touch points lie r²/d = 9/5 along the line from the centre, and ±r·t/d = ±3·4/5 =
        // ±2.4 across it.
        Toroku(f, 3, "接点１", "1.800", "2.400");
        Toroku(f, 4, "接点２", "1.800", "-2.400");

        Erabu(uc, "rdoCL1");      // 円を入れ直すと前の結果は帳票に使わない
        Assert.False(f.KeisanShimashitaka());
        f.KekkaPDocMake();

        Erabu(uc, "rdoRL1");
        Hojo.Itchokusen(f);       // 一直線上の三点を通る円はない
        Assert.Equal("ダメ", Masu(uc, "dGridView1", "N1", 0));
        Assert.Equal("平行直線", Masu(uc, "dGridView1", "X1", 0));
        f.Close();
    }

    [Fact]
    public void EnSessenTypedRadiusIsNotOverriddenByEarlierRimRadiusAndClearedResultIsNotPrinted()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "O", 0, 0);
        Hojo.Uchikomi(f, "R", 0, 4);
        Hojo.Uchikomi(f, "S", 5, 0);
        ucEnSessen uc = Hojo.Keisan<ucEnSessen>(f, 7);
        Hojo.DoubleClick(f, 0);
        Hojo.DoubleClick(f, 1);   // 中心と円周点の円：半径 4
        Erabu(uc, "rdoCL2");
        Hojo.DoubleClick(f, 2);
        // Going back to rdoCL1 and choosing rdoPR1 changes the circle mode to centre plus typed
        // radius; the earlier rim radius 4 must not carry into the new calculation.
        Erabu(uc, "rdoCL1");
        Erabu(uc, "rdoPR1");      // 中心・半径入力に替える
        Hojo.DoubleClick(f, 0);
        FileTests.Tojiru("エラー");
        Hojo.Get<DataGridView>(uc, "dGridView1")["X1", 2].Value = "3m";   // 数でない半径は知らせて消す
        Assert.Equal("", Masu(uc, "dGridView1", "X1", 2));
        Hojo.Get<DataGridView>(uc, "dGridView1")["X1", 2].Value = "3";
        Hojo.Click(uc, "btnCalc");
        // 半径 3 の接点 (1.8,2.4)（半径 4 なら (3.2,2.4)）
        Assert.Equal("1.800", Masu(uc, "dGridView1", "X2", 2));
        Assert.Equal("2.400", Masu(uc, "dGridView1", "Y2", 2));
        f.KankyoSentai(new bool[6]);   // 日付なしの設定は帳票に届く
        f.KekkaPDocMake();
        Assert.DoesNotContain(DateTime.Now.ToLongDateString(), uc.InsatsuUseXmlDocument.OuterXml);

        Hojo.Click(uc, "btnClear");
        // btnClear leaves nothing printable, which shows as InsatsuKanouka going false.
        Assert.False(f.InsatsuKanouka);
        f.KekkaPDocMake();   // クリア後の帳票作りで例外を出さない
        f.Close();
    }
}
