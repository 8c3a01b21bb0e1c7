/*
 * Reflection and input helpers shared by the form tests. Get and Yobu reach private fields and
 * methods. The other helpers build on them to open a fresh data window, type points into its grid,
 * pick a calculation page and imitate double-clicks and button clicks.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using BriteLin;

// テスト用：フォームの非公開メンバーに触れ、利用者の操作をまねる
static class Hojo
{
    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public static T Get<T>(object o, string sName)
    {
        // GetField looks only on the object's runtime type, so a private field declared in a base
        // class is not found and the cast then fails on null.
        return (T)o.GetType().GetField(sName, Flags).GetValue(o);
    }

    public static object Yobu(object o, string sName, params object[] args)
    {
        // Searches from the most derived type up to object and invokes the first method whose name
        // and parameter count match; parameter types are not compared.
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
                if (m.Name == sName && m.GetParameters().Length == args.Length) return m.Invoke(o, args);
        }
        // Thrown only after every type in the chain has been searched.
        throw new MissingMethodException(sName);
    }

    // 新規データのウィンドウを開く（計算前後のメッセージは出さない）
    public static frmCalcData DataWindow()
    {
        frmCalcData f = new frmCalcData();
        f.NewFileMake();
        f.Show();
        // The six flags turn off the messages before and after a calculation; the tests show that
        // index 5 chooses a report grouped by instrument point.
        f.KankyoSentai(new bool[] { false, false, true, true, true, true });
        return f;
    }

    public static DataGridView Grid(frmCalcData f)
    {
        return Get<DataGridView>(f, "dGridZahyo");
    }

    // 座標リストに一点を打ち込む
    public static void Uchikomi(frmCalcData f, string sName, double dX, double dY, double dZ = 0)
    {
        DataGridView g = Grid(f);
        int iRow = g.Rows.Add();
        g["Tenmei", iRow].Value = sName;
        // Values are stored as ToString text, so they follow the current culture's number format.
        g["X", iRow].Value = dX.ToString();
        g["Y", iRow].Value = dY.ToString();
        g["Z", iRow].Value = dZ.ToString();
    }

    // 斜めの一直線上の三点をリストに足して、続けてダブルクリックする
    public static void Itchokusen(frmCalcData f)
    {
        for (int i = 0; i < 3; i++)
        {
            Uchikomi(f, "Q" + i, i, i);
            // ZahyoDataNum - 1 is the row just added, so each point is picked as soon as it is
            // typed.
            DoubleClick(f, f.ZahyoDataNum - 1);
        }
    }

    // 計算のページを選ぶ
    public static T Keisan<T>(frmCalcData f, int iPage) where T : Control
    {
        Get<TabControl>(f, "tabKeisan").SelectedIndex = iPage;
        // DoEvents lets the newly selected tab process its messages before its control is looked
        // up.
        Application.DoEvents();
        // The page control is found by the field named after its type plus "1", for example
        // ucZamen1.
        return Get<T>(f, typeof(T).Name + "1");
    }

    // リストの行をダブルクリックする
    public static void DoubleClick(frmCalcData f, int iRow)
    {
        // Column 1 is passed so the event looks like a double-click inside the row.
        Yobu(Grid(f), "OnCellDoubleClick", new DataGridViewCellEventArgs(1, iRow));
    }

    public static void Click(object o, string sButton)
    {
        Get<Button>(o, sButton).PerformClick();
    }

    public static string Cell(frmCalcData f, string sCol, int iRow)
    {
        // Convert.ToString turns a null cell into an empty string, which lets tests compare empty
        // cells with "".
        return Convert.ToString(Grid(f)[sCol, iRow].Value);
    }
}
