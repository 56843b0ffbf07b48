/*
 * Checks the launcher window's six tabs in order and that ini values fill the resolution, width
 * and frame rate controls.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class WindowTests
{
    [Fact]
    public void StartsWithSixTabsFilledFromTheIni()
    {
        var f = Ui.Open("winres=8", "winw=1600", "fps=144");
        var tabs = f.Controls.OfType<TabControl>().Single();
        Assert.Equal(new[] { "Game", "Advanced", "Graphics", "Controls", "Mods", "Camera" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
        Assert.Equal("Custom...", Ui.Get<ComboBox>(f, "cbRes").Text);
        Assert.Equal(1600, Ui.Get<NumericUpDown>(f, "nudW").Value);
        Assert.Equal("144", Ui.Get<ComboBox>(f, "cbFps").Text);
        // cbLang shows English even though the ini has no entry for it.
        Assert.Equal("English", Ui.Get<ComboBox>(f, "cbLang").Text);
    }
}
