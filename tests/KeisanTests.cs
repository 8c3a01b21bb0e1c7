/*
 * Drives the area page (tab 10) through the data window: four corners of a 10 by 10 square are
 * picked from the list and must give 100 ㎡. The test then rebuilds the table with the clear and
 * all-points buttons. It cuts the table to two rows, which blanks the labels, and adds a nameless
 * point followed by a repeat of A.
 */
using System.Windows.Forms;
using BriteLin;
using Xunit;

public class KeisanTests
{
    [Fact]
    public void ZamenSquareAreaFromListAndZenSonyuReadsZXDocument()
    {
        frmCalcData f = Hojo.DataWindow();
        Hojo.Uchikomi(f, "A", 0, 0);
        Hojo.Uchikomi(f, "B", 10, 0);
        Hojo.Uchikomi(f, "C", 10, 10);
        Hojo.Uchikomi(f, "D", 0, 10);
        Assert.Equal(4, f.ZahyoDataNum);
        ucZamen uc = Hojo.Keisan<ucZamen>(f, 10);
        // Row 0 is picked here and again as the loop's first step, which tests that a repeated
        // consecutive pick is ignored.
        Hojo.DoubleClick(f, 0);
        for (int i = 0; i < 4; i++) Hojo.DoubleClick(f, i);
        Assert.True(f.KeisanShimashitaka());
        Assert.Equal(4, Hojo.Get<DataGridView>(uc, "dGridView").Rows.Count);   // 一点目を続けて二度選んでも一行
        Assert.StartsWith("100.000000 ㎡", Hojo.Get<Label>(uc, "lblArea").Text);

        Hojo.Click(uc, "btnCls");
        Hojo.Click(uc, "btnAll");
        DataGridView g = Hojo.Get<DataGridView>(uc, "dGridView");
        Assert.Equal(4, g.Rows.Count);
        Assert.Equal("C", g["P", 2].Value);
        // Coordinates copied into the table are formatted with three decimals.
        Assert.Equal("10.000", g["Y", 2].Value);

        // 二点まで消すと面積・周長・点数の表示を消す
        g.Rows.RemoveAt(3);
        g.Rows.RemoveAt(2);
        Assert.Equal("", Hojo.Get<Label>(uc, "lblArea").Text);
        Assert.Equal("", Hojo.Get<Label>(uc, "lblPoints").Text);
        // 名前のない点のあとにも点を足せる
        Hojo.Uchikomi(f, "", 5, 5);
        Hojo.DoubleClick(f, 4);
        // A is picked again after the nameless point, so it is not a consecutive repeat and adds a
        // fourth row.
        Hojo.DoubleClick(f, 0);
        Assert.Equal(4, g.Rows.Count);
        Assert.Equal("4 ", Hojo.Get<Label>(uc, "lblPoints").Text);
        f.Close();
    }
}
