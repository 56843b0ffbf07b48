using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the real launcher window by reflection, beside Launcher.exe, from a launcher.ini the test writes.
static class Ui
{
    public static readonly Type Launcher = Assembly.Load("Launcher").GetType("Launcher");
    public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    // A fresh launcher.ini (always English) and no saves or backups.
    public static void Ini(params string[] ini)
    {
        foreach (string d in new[] { "save", "save_backups" }) if (Directory.Exists(Path.Combine(Dir, d))) Directory.Delete(Path.Combine(Dir, d), true);
        File.WriteAllLines(Path.Combine(Dir, "launcher.ini"), new[] { "lang=en" }.Concat(ini));
    }
    // ini == null keeps the launcher.ini that is there (a window reading back what another saved).
    public static Form Open(params string[] ini)
    {
        if (ini != null) Ini(ini);
        return (Form)Activator.CreateInstance(Launcher, true);
    }
    public static T Get<T>(object f, string field) { return (T)Launcher.GetField(field, Any).GetValue(f); }
    public static object Call(object f, string method, params object[] args) { return Launcher.GetMethod(method, Any).Invoke(f, args); }
}
