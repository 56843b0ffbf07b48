using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

public class PlayTests
{
    // Each PLAY builds the game in the progress dialog, starts ridgeracer.exe and closes the window;
    // the stand-in game logs the .app path and its XW_/RR_ variables. "!X": X is not passed.
    [Theory]
    [InlineData("", "XW_WINPCT=70 XW_PADDEAD=0.18 XW_KEEPADS=0 XW_NOABERR=0 RR_FPS=60 !XW_WINW !XW_PROFILE !XW_PLAYER !XW_LANG !XW_NOAUDIO")]
    [InlineData("winres=4 noads=0 aberration=0 profile=Ana showname=0 glang=fr audio=0",
        "XW_WINW=1920 XW_WINH=1080 !XW_WINPCT XW_KEEPADS=1 XW_NOABERR=1 XW_PROFILE=Ana !XW_PLAYER XW_LANG=fr XW_NOAUDIO=1")]
    [InlineData("winres=8 winw=1600 winh=900 profile=Ana fps=0", "XW_WINW=1600 XW_WINH=900 XW_PROFILE=Ana XW_PLAYER=Ana XW_FPS=0")]
    public void BuildsThenStartsTheGameWithTheSettings(string ini, string expected)
    {
        string app = Game.App(), log = Path.Combine(Ui.Dir, "ridgeracer.log");
        File.Delete(log);
        File.Delete(Path.Combine(Ui.Dir, "ridgeracer.stamp"));
        var f = Ui.Open(ini.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries).Concat(new[] { "app=" + app }).ToArray());
        Ui.Call(f, "Play");
        Assert.True(f.IsDisposed);
        for (int i = 0; i < 100 && !(File.Exists(log) && new FileInfo(log).Length > 0); i++) Thread.Sleep(100);
        var env = File.ReadAllLines(log);
        Assert.Equal("app=" + app, env[0]);
        foreach (string e in expected.Split(' '))
            if (e[0] == '!') Assert.DoesNotContain(env, l => l.StartsWith(e.Substring(1) + "="));
            else Assert.Contains(e, env);
    }
}
