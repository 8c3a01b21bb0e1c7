/*
 * Tests the traverse, 3D traverse, inverse and intersection pages by imitating the user. Utsu
 * types into a field and raises its Leave handler, Oshi raises a radio button's or check box's
 * Click, and Moji reads a field back. Each test picks points by double-clicking list rows, which
 * fill whichever field the selected radio button points at. It then types the remaining inputs,
 * calculates, and checks the shown results and points added to the list. Some tests also check
 * generated reports and exported XML rows. Angles appear as degrees followed by two digits each of
 * minutes and seconds, so "30.0100" means 30°01′00″.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using BriteLin;
using Xunit;

public class KeisanTestsA
{
    // 入力欄に打ち込み、フォーカスを離す
    static void Utsu(object uc, string sField, string sText)
    {
        uccTextZahyo t = Hojo.Get<uccTextZahyo>(uc, sField);
        t.KakudoString = sText;
        // The field's formatting and checks run in the inner text box's OnLeave, so a value is
        // only taken after this call.
        Hojo.Yobu(Hojo.Get<TextBox>(t, "textBox1"), "OnLeave", EventArgs.Empty);
    }

    // ラジオボタン・チェックボックスをクリックする
    static void Oshi(object uc, string sField)
    {
        // Calls the protected OnClick through Yobu, which works the same way for radio buttons and
        // check boxes.
        Hojo.Yobu(Hojo.Get<Control>(uc, sField), "OnClick", EventArgs.Empty);
    }

    static string Moji(object uc, string sField)
    {
        return Hojo.Get<uccTextZahyo>(uc, sField).KakudoString;
    }

    [Fact]
    public void TrabFromBacksightAngleAndDistanceRegistersNewPoint()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 100, 100);
        Hojo.Uchikomi(f, "B", 100, 200);
        ucTrab uc = Hojo.Keisan<ucTrab>(f, 0);
        Hojo.DoubleClick(f, 0);                 // 器械点
        Oshi(uc, "rdoBack");
        // From A (100,100) to B (100,200), ΔX is 0 and ΔY is 100, so the azimuth is 90°, shown as
        // "90.0000".
        Hojo.DoubleClick(f, 1);                 // 後視点：方向角 90°
        Assert.Equal("90.0000", Moji(uc, "uccBKZahyo"));
        Oshi(uc, "rdoInput");
        Utsu(uc, "uccFKZahyo", "45");
        Utsu(uc, "uccLLZahyo", "10");
        Hojo.Click(uc, "btnCalc");
        // 方向角 90+45=135°：X=100+10cos135=92.929 Y=100+10sin135=107.071
        Assert.True(f.KeisanShimashitaka());
        Assert.Equal("92.929", Moji(uc, "uccNXZahyo"));
        Assert.Equal("107.071", Moji(uc, "uccNYZahyo"));

        Hojo.Click(uc, "btnToro");
        Assert.Equal(3, f.ZahyoDataNum);
        // A point registered without a typed name is called "New-1".
        Assert.Equal("New-1", Hojo.Cell(f, "Tenmei", 2));
        Assert.Equal("92.929", Hojo.Cell(f, "X", 2));
        Assert.Equal("107.071", Hojo.Cell(f, "Y", 2));

        Hojo.Click(uc, "btnGCls");              // 結果の表を消したら、器械点でまとめる帳票は空の表から作らない
        Assert.False(f.KeisanShimashitaka());
        f.KekkaPDocMake();
        f.Close();
    }

    [Fact]
    public void TrabBacksightSecondsCarryLoneSignIsZeroAndDigitNameCountsOn()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 8658.804, 5002.511);
        ucTrab uc = Hojo.Keisan<ucTrab>(f, 0);
        Hojo.DoubleClick(f, 0);
        Oshi(uc, "rdoBack");
        // B lies at (8658.804, 5002.511) from A at the origin; the seconds round up to 60 and
        // carry into the minutes, giving 30°01′00″.
        Hojo.DoubleClick(f, 1);                 // 方向角 30°00′59.81″ は 30°01′00″
        Assert.Equal("30.0100", Moji(uc, "uccBKZahyo"));
        Oshi(uc, "rdoInput");
        Utsu(uc, "uccLLZahyo", "-");            // 符号だけなら 0
        Assert.Equal("0.000", Moji(uc, "uccLLZahyo"));
        Timer t = FileTests.Tojiru("数値確認");
        Utsu(uc, "uccFKZahyo", "45.6000");       // 60 分は不適当と知らせる
        // A stopped timer shows the warning window appeared and was closed, because the minutes
        // value 60 is out of range.
        Assert.False(t.Enabled);
        Utsu(uc, "uccFKZahyo", "45");
        Utsu(uc, "uccLLZahyo", "10");
        Utsu(uc, "uccNNZahyo", "9");
        Hojo.Click(uc, "btnCalc");
        // The name is raised as a number, so "9" becomes "10" rather than a text change.
        Assert.Equal("10", Moji(uc, "uccNNZahyo"));   // 9 の次は 10
        f.Close();
    }

    [Fact]
    public void TrabAzimuthWithoutBacksightPrintsAndExportsCsv()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        ucTrab uc = Hojo.Keisan<ucTrab>(f, 0);
        Hojo.DoubleClick(f, 0);
        // Checking chkHoko makes the typed angle a direct azimuth, so no backsight is picked in
        // this test.
        Oshi(uc, "chkHoko");
        Oshi(uc, "rdoInput");
        Utsu(uc, "uccFKZahyo", "30");
        Utsu(uc, "uccLLZahyo", "10");
        Hojo.Click(uc, "btnCalc");
        Assert.True(f.KeisanShimashitaka());
        f.KekkaPDocMake();
        // Passing false returns the document whose rows start at /csvuse, while true in the
        // inverse test returns /sfcuse.
        XmlNodeList rows = ((XmlDocument)Hojo.Yobu(f, "KekkaXmlGet", false)).SelectNodes("/csvuse/row");
        Assert.Equal("A,,,,,,,0.000,0.000,A", rows[1].InnerText);   // 後視点も後視の方向角もない
        f.Close();
    }

    [Fact]
    public void TrabAzimuthCheckIgnoresBacksightAndKeepsNegativeSign()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", -100, -100);
        Hojo.Uchikomi(f, "B", -100, 0);
        ucTrab uc = Hojo.Keisan<ucTrab>(f, 0);
        Hojo.DoubleClick(f, 0);
        Oshi(uc, "rdoBack");
        // A backsight azimuth of 90° is set first to prove it is ignored once chkHoko is checked.
        Hojo.DoubleClick(f, 1);                 // 後視の方向角 90°（使われないはず）
        Oshi(uc, "chkHoko");
        Assert.True(Hojo.Get<CheckBox>(uc, "chkHoko").Checked);
        Oshi(uc, "rdoInput");
        Utsu(uc, "uccFKZahyo", "0");            // 方向角 0°
        Utsu(uc, "uccLLZahyo", "10");
        // A negative typed value must keep its sign after the field loses focus.
        Utsu(uc, "uccKXZahyo", "-100.000");     // 器械点 X に触れて離れても符号は残る
        Assert.Equal("-100.000", Moji(uc, "uccKXZahyo"));
        Hojo.Click(uc, "btnCalc");
        // X=-100+10cos0=-90 Y=-100+10sin0=-100
        Assert.Equal("-90.000", Moji(uc, "uccNXZahyo"));
        Assert.Equal("-100.000", Moji(uc, "uccNYZahyo"));
        f.Close();
    }

    [Fact]
    public void TrabReportWithoutGroupingKeepsThePageEndingOnANewBacksight()
    {
        frmCalcData f = Hojo.DataWindow();
        // Index 5 is false here, so the report runs on without breaking at each instrument point.
        f.KankyoSentai(new bool[] { false, false, true, true, true, false });   // 器械点で区切らない帳票
        Hojo.Uchikomi(f, "A", 100, 100);
        Hojo.Uchikomi(f, "B", 100, 200);
        Hojo.Uchikomi(f, "C", 200, 100);
        ucTrab uc = Hojo.Keisan<ucTrab>(f, 0);
        Hojo.DoubleClick(f, 0);
        Oshi(uc, "rdoBack");
        Hojo.DoubleClick(f, 1);
        Oshi(uc, "rdoInput");
        for (int i = 0; i < 26; i++)
        {
            if (i == 25)                        // 26 行目で後視点が替わり、その見出しが 27 行目に入る
            {
                // The backsight changes to C before the 26th calculation, so that row starts a new
                // backsight group.
                Oshi(uc, "rdoBack");
                Hojo.DoubleClick(f, 2);
                Oshi(uc, "rdoInput");
            }
            Utsu(uc, "uccFKZahyo", "45");
            Utsu(uc, "uccLLZahyo", "10");
            Hojo.Click(uc, "btnCalc");
        }
        // The result table holds exactly one row per calculation, with no row for the backsight
        // change.
        Assert.Equal(26, Hojo.Get<DataGridView>(uc, "dGView").Rows.Count);

        f.KekkaPDocMake();
        XmlNodeList xPage = f.InsatsuXDocument.SelectNodes("/chohyo/pageitems");
        // The extra backsight heading pushes the report onto a second page; the first page must
        // still contain the first result, New-1.
        Assert.Equal(2, xPage.Count);
        Assert.Contains("New-1", xPage[0].InnerText);
        f.Close();
    }

    [Fact]
    public void Trab3DHeightsAndTypedNameRegistered()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 100, 100, 10);
        Hojo.Uchikomi(f, "B", 100, 200, 12);
        uc3DTrab uc = Hojo.Keisan<uc3DTrab>(f, 1);
        Hojo.DoubleClick(f, 0);
        Oshi(uc, "rdoBack");
        Hojo.DoubleClick(f, 1);                 // 後視の方向角 90°
        Assert.Equal("90.0000", Moji(uc, "uccBKZahyo"));
        Oshi(uc, "rdoInput");
        Utsu(uc, "uccKHZahyo", "1.5");          // 器械高
        // The backsight target height, 1.6, does not appear in the expected Z, which uses only the
        // instrument and target heights at the new point.
        Utsu(uc, "uccBHZahyo", "1.6");
        Utsu(uc, "uccFKZahyo", "45");           // 水平角
        Utsu(uc, "uccLLZahyo", "10");           // 斜距離
        Utsu(uc, "uccFVZahyo", "60");           // 天頂角
        Utsu(uc, "uccFHZahyo", "1.2");          // 目標高
        Utsu(uc, "uccNNZahyo", "P5");
        Hojo.Click(uc, "btnCalc");
        // 水平距離 10cos30=8.660 鉛直 10sin30=5、方向角 135°
        // X=100-6.124=93.876 Y=100+6.124=106.124 Z=10+1.5+5-1.2=15.300
        Assert.Equal("93.876", Moji(uc, "uccNXZahyo"));
        Assert.Equal("106.124", Moji(uc, "uccNYZahyo"));
        Assert.Equal("15.300", Moji(uc, "uccNZZahyo"));

        Hojo.Click(uc, "btnToro");
        Assert.Equal(3, f.ZahyoDataNum);
        Assert.Equal("P5", Hojo.Cell(f, "Tenmei", 2));
        Assert.Equal("93.876", Hojo.Cell(f, "X", 2));
        Assert.Equal("106.124", Hojo.Cell(f, "Y", 2));
        Assert.Equal("15.300", Hojo.Cell(f, "Z", 2));
        // A typed name ending in digits is raised by one after registering, so P5 becomes P6.
        Assert.Equal("P6", Moji(uc, "uccNNZahyo"));

        Utsu(uc, "uccNNZahyo", "99");           // 数字だけの名前の次は 100
        Hojo.Click(uc, "btnCalc");
        Hojo.Click(uc, "btnToro");
        Assert.Equal("99", Hojo.Cell(f, "Tenmei", 3));
        // 99 is registered as typed, and the next suggested name is 100.
        Assert.Equal("100", Moji(uc, "uccNNZahyo"));
        f.Close();
    }

    [Fact]
    public void GyakAnglesAndDistanceFromListAndSfcRows()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 100, 100);
        Hojo.Uchikomi(f, "B", 100, 200);
        Hojo.Uchikomi(f, "C", 103, 104);
        ucGyak uc = Hojo.Keisan<ucGyak>(f, 2);
        Hojo.DoubleClick(f, 0);
        Oshi(uc, "rdoBack");
        Hojo.DoubleClick(f, 1);
        // With rdoPoint selected, each further double-click adds a sighted point against
        // instrument A and backsight B.
        Oshi(uc, "rdoPoint");
        Hojo.DoubleClick(f, 2);
        Assert.True(f.KeisanShimashitaka());
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        // Row 0 holds the instrument point, row 1 the backsight and row 2 the sighted point C.
        Assert.Equal(3, g.Rows.Count);
        Assert.Equal("A", g["Fore", 0].Value);
        // A→B 方向角 90°、距離 100
        Assert.Equal("90-00-00", g["Hoko", 1].Value);
        Assert.Equal("100.000", g["Length", 1].Value);
        // A→C：90-atan2(3,4)=53.1301°=53-07-48、夾角 53.1301-90+360=323-07-48、距離 5
        Assert.Equal("C", g["point", 2].Value);
        Assert.Equal("53-07-48", g["Hoko", 2].Value);
        Assert.Equal("323-07-48", g["Kyok", 2].Value);
        Assert.Equal("5.000", g["Length", 2].Value);

        // Each of these rows carries a point name and its X and Y, formatted with three decimals.
        XmlNodeList rows = ((XmlDocument)Hojo.Yobu(f, "KekkaXmlGet", true)).SelectNodes("/sfcuse/row");
        Assert.Equal("LB,A,100.000,100.000", rows[0].InnerText);
        Assert.Equal("LC,B,100.000,200.000", rows[1].InnerText);
        Assert.Equal("LD,A,100.000,100.000", rows[2].InnerText);
        Assert.Equal("LF,C,103.000,104.000", rows[3].InnerText);

        Hojo.Uchikomi(f, "D", 8758.804, 5102.511);
        // D is A plus the same offset as B in the earlier seconds test, so it rounds to 30-01-00
        // in the same way.
        Hojo.DoubleClick(f, 3);                 // A→D 30°00′59.81″：秒は分に繰り上がる
        Assert.Equal("30-01-00", g["Hoko", 3].Value);
        // Angle from the backsight: 30°01′00″ − 90° + 360° = 300°01′00″.
        Assert.Equal("300-01-00", g["Kyok", 3].Value);
        Assert.Equal(3, Hojo.Get<uccZahyoPanel>(uc, "uccPanel").GraphXml.SelectNodes("//line").Count);   // 後視・視準の線は点ごとに一本（B、C、D）
        f.Close();
    }

    [Fact]
    public void GyakAfterClearStartsWithInstrumentRowsAndGroupedReport()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 100, 100);
        Hojo.Uchikomi(f, "B", 100, 200);
        Hojo.Uchikomi(f, "C", 103, 104);
        ucGyak uc = Hojo.Keisan<ucGyak>(f, 2);
        Hojo.DoubleClick(f, 0);
        Oshi(uc, "rdoBack");
        Hojo.DoubleClick(f, 1);
        Oshi(uc, "rdoPoint");
        Hojo.DoubleClick(f, 2);
        // Clearing drops the results, but picking C again rebuilds the rows from the instrument
        // and backsight picked before the clear.
        Hojo.Click(uc, "btnClear");
        Assert.False(f.KeisanShimashitaka());
        Hojo.DoubleClick(f, 2);
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        Assert.Equal(3, g.Rows.Count);
        Assert.Equal("A", g["Fore", 0].Value);
        Assert.Equal("B", g["point", 1].Value);
        Assert.Equal("C", g["point", 2].Value);
        f.KekkaPDocMake();                      // 器械点ごとにまとめた帳票（KankyoSentai[5]）
        Assert.Contains("逆トラバース計算書", f.InsatsuXDocument.OuterXml);
        f.Close();
    }

    [Fact]
    public void ChokoIntersectionFromListRegistersTypedName()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 10, 5);
        Hojo.Uchikomi(f, "C", 0, 10);
        Hojo.Uchikomi(f, "D", 10, 0);
        ucChoko uc = Hojo.Keisan<ucChoko>(f, 3);
        for (int i = 0; i < 4; i++) Hojo.DoubleClick(f, i);
        // 直線1 Y=0.5X、直線2 Y=10-X：X=10/1.5=6.667 Y=3.333
        Assert.True(f.KeisanShimashitaka());
        Assert.Equal("6.667", Moji(uc, "UcTxP5X"));
        Assert.Equal("3.333", Moji(uc, "UcTxP5Y"));
        Assert.Equal("長さ： 11.180 m", Hojo.Get<Label>(uc, "lblLength1").Text);   // √(100+25)
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        // The result table gets one row per intersection calculated.
        Assert.Equal(1, g.Rows.Count);

        Utsu(uc, "UcTxP5N", "K1");
        Hojo.Click(uc, "btnToro");
        Assert.Equal(5, f.ZahyoDataNum);
        Assert.Equal("K1", Hojo.Cell(f, "Tenmei", 4));
        Assert.Equal("6.667", Hojo.Cell(f, "X", 4));
        Assert.Equal("3.333", Hojo.Cell(f, "Y", 4));
        // The typed name replaces the result's name in the table as well as being used in the
        // list.
        Assert.Equal("K1", g["P5", 0].Value);
        f.Close();
    }

    [Fact]
    public void ChokoParallelLinesAddNoIntersection()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 10, 5);
        Hojo.Uchikomi(f, "C", 0, 5);
        Hojo.Uchikomi(f, "D", 10, 10);
        ucChoko uc = Hojo.Keisan<ucChoko>(f, 3);
        for (int i = 0; i < 4; i++) Hojo.DoubleClick(f, i);
        // 傾きはどちらも 0.5：平行線
        Assert.False(f.KeisanShimashitaka());
        // With parallel lines, the name field shows "平行線" and the coordinate fields are left
        // empty.
        Assert.Equal("平行線", Moji(uc, "UcTxP5N"));
        Assert.Equal("", Moji(uc, "UcTxP5X"));
        Assert.Equal(0, Hojo.Get<DataGridView>(uc, "dGridView").Rows.Count);
        Hojo.Click(uc, "btnToro");
        // Registering with no intersection adds nothing, so the list keeps its four points.
        Assert.Equal(4, f.ZahyoDataNum);
        f.Close();
    }
}
