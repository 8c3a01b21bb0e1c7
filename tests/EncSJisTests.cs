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
        Assert.Equal(932, Encoding.Default.CodePage);
        string sFile = Path.Combine(Path.GetTempPath(), "encsjis_test.txt");
        string sText = "点名,X,Y\r\n基準点１,-35363.238,-5992.920\r\n";
        File.WriteAllText(sFile, sText, new UTF8Encoding(false));

        FormEncSJ form = new FormEncSJ();
        form.Show();
        System.Drawing.Color cMae = form.BackColor;
        DataObject dObj = new DataObject(DataFormats.FileDrop, new string[] { sFile });
        Hojo.Yobu(form, "OnDragDrop", new DragEventArgs(dObj, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
        form.Close();

        byte[] bData = File.ReadAllBytes(sFile);
        Assert.Equal(Encoding.GetEncoding(932).GetBytes(sText), bData);
        Assert.NotEqual(cMae, form.BackColor);
    }
}
