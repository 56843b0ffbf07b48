using System;
using System.Collections.Generic;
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
    // Answers the dialogs that call opens, one a tick: a string is the file or folder picked in a
    // file or folder dialog, a DialogResult closes a message box. Gives back the message boxes' texts.
    public static List<string> Answer(Action call, params object[] answers)
    {
        var texts = new List<string>();
        var left = new Queue<object>(answers);
        var t = new Timer { Interval = 200 };
        t.Tick += (s, e) =>
        {
            var d = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.DialogResult == DialogResult.None);
            if (d == null || left.Count == 0) return;
            if (left.Peek() is DialogResult)
            {
                texts.Add((string)d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d));
                d.DialogResult = (DialogResult)left.Dequeue();
                return;
            }
            var folder = d.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d) as FolderBrowserDialog;
            if (folder != null) folder.SelectedPath = (string)left.Dequeue();
            else d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = (string)left.Dequeue();
            d.Controls.OfType<Button>().First(b => b.Text == (folder != null ? "OK" : "Open")).PerformClick();
        };
        t.Start();
        try { call(); } finally { t.Dispose(); }
        return texts;
    }
}
