/*
 * Checks that dropping files on FormEncSJ rewrites UTF-8 text files as code page 932. It calls the
 * form's protected OnDragDrop directly with three temporary files. The first file has a lowercase
 * extension and the second an uppercase one, and both must be converted. The third has no dot and
 * must be left unchanged, while the form changes its background colour and shows a dialog that a
 * timer closes. Test parallelisation is turned off for the assembly, so these form-driven tests
 * run one after another.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using EncSJis;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EncSJisTests
{
    [Fact]
    public void DroppedUtf8FileIsResavedInShiftJis()
    {
        // The expected bytes come from code page 932, so the test fails here on a system whose
        // default ANSI code page is different.
        Assert.Equal(932, Encoding.Default.CodePage);
        string sFile = Path.Combine(Path.GetTempPath(), "encsjis_test.txt");
        string sText = "点名,X,Y\r\n基準点１,-35363.238,-5992.920\r\n";
        File.WriteAllText(sFile, sText, new UTF8Encoding(false));
        string sOomoji = Path.Combine(Path.GetTempPath(), "encsjis_test.Csv");   // 拡張子の大小は問わない
        string sTenNashi = Path.Combine(Path.GetTempPath(), "encsjis_testcsv");  // 点のない名は形式が違う
        File.WriteAllText(sOomoji, sText, new UTF8Encoding(false));
        File.WriteAllText(sTenNashi, sText, new UTF8Encoding(false));
        // The timer is started before the drop because the dialog blocks inside OnDragDrop; the
        // timer closes it from within that modal loop.
        Timer t = FileTests.Tojiru("ファイル形式確認");

        FormEncSJ form = new FormEncSJ();
        form.Show();
        System.Drawing.Color cMae = form.BackColor;
        DataObject dObj = new DataObject(DataFormats.FileDrop, new string[] { sFile, sOomoji, sTenNashi });
        // Yobu finds the protected OnDragDrop through reflection, so no real drag operation or
        // mouse input is needed.
        Hojo.Yobu(form, "OnDragDrop", new DragEventArgs(dObj, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        form.Close();

        byte[] bData = File.ReadAllBytes(sFile);
        Assert.Equal(Encoding.GetEncoding(932).GetBytes(sText), bData);
        Assert.NotEqual(cMae, form.BackColor);
        Assert.Equal(bData, File.ReadAllBytes(sOomoji));
        // The file without a dot keeps its original UTF-8 bytes.
        Assert.Equal(new UTF8Encoding(false).GetBytes(sText), File.ReadAllBytes(sTenNashi));
        // A stopped timer shows that a window titled "ファイル形式確認" appeared and was closed.
        Assert.False(t.Enabled);
    }
}
