using System;
using System.Reflection;

// テスト用：フォームの非公開メンバーに触れる
static class Hojo
{
    const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    public static T Get<T>(object o, string sName)
    {
        return (T)o.GetType().GetField(sName, Flags).GetValue(o);
    }

    public static object Yobu(object o, string sName, params object[] args)
    {
        for (System.Type t = o.GetType(); t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
                if (m.Name == sName && m.GetParameters().Length == args.Length) return m.Invoke(o, args);
        }
        throw new MissingMethodException(sName);
    }
}
