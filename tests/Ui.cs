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
    // The control with this text, anywhere inside c.
    public static Control Find(Control c, string text)
    {
        return c.Text == text ? c : c.Controls.Cast<Control>().Select(x => Find(x, text)).FirstOrDefault(x => x != null);
    }
    // Raises an event as a user's input would, through the control's protected On<Event>.
    public static void Raise(Control c, string on, EventArgs e)
    {
        typeof(Control).GetMethod(on, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
    }
    public static object Call(object f, string method, params object[] args) { return Launcher.GetMethod(method, Any).Invoke(f, args); }
}
