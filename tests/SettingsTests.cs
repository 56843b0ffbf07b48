/*
 * Checks the settings tabs of the launcher window: HUD and camera presets and their switch to
 * custom, key and button binds, and the internal rendering line. It also checks that settings
 * written by SaveCfg read back in a new window, and how binds from older ini files are upgraded.
 * Values go in through control properties and raised events. Results are read through the window's
 * own methods and fields.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void HudModelFillsAndAnyEditSwitchesToCustom()
    {
        var f = Ui.Open();
        var cbHud = Ui.Get<ComboBox>(f, "cbHud");
        // With the first HUD model the environment string is empty, so nothing is overridden.
        Assert.Equal("", Ui.Call(f, "HudEnv"));
        cbHud.SelectedIndex = 1;
        Assert.Equal(-490, Ui.Get<NumericUpDown[]>(f, "nudY")[3].Value);
        // Each element entry holds four comma-separated numbers. The second number of speed
        // matches the -490 just loaded into nudY[3].
        Assert.Equal("r4laps=1;speedbare=1;rankbare=1;timebare=1;rank=0,65,100,1;speed=0,-490,100,1;map=0,-215,100,1", Ui.Call(f, "HudEnv"));
        Ui.Get<CheckBox[]>(f, "ckEl")[6].Checked = false;
        // Unchecking an element box moves the model combo to index 2, and that element's entry
        // then ends in 0.
        Assert.Equal(2, cbHud.SelectedIndex);
        Assert.EndsWith(";msg=0,0,100,0", (string)Ui.Call(f, "HudEnv"));
        cbHud.SelectedIndex = 0;
        Assert.Equal("", Ui.Call(f, "HudEnv"));
        Ui.Get<CheckBox>(f, "ckHud").Checked = false;
        // Turning the HUD off yields hud=0 alone, whatever model is chosen.
        Assert.Equal("hud=0", Ui.Call(f, "HudEnv"));
    }

    [Fact]
    public void CameraPresetsCustomValuesAndTheSwitchToCustom()
    {
        var f = Ui.Open("campreset=custom", "camcustom=fov=200,back=1.5,yaw=x,bogus=3,roll");
        var cbCam = Ui.Get<ComboBox>(f, "cbCam");
        var nud = Ui.Get<NumericUpDown[]>(f, "nudCam");
        Assert.Equal(3, cbCam.SelectedIndex);
        // Of the custom entries only back=1.5 carries over. fov=200, the unparsable yaw=x, the
        // unknown bogus key and the bare roll leave fov, yaw and roll at the values shown.
        Assert.Equal("back=1.5,up=0,pitch=0,fov=120,yaw=0,slide=0,smooth=200,roll=0", Ui.Call(f, "CameraValues"));
        cbCam.SelectedIndex = 2;
        // Choosing a preset replaces every value. A later edit to one field flips the combo back
        // to custom (index 3) and stores the preset values, with that one change, in camCustom.
        Assert.Equal("back=2.0,up=0,pitch=-7.5,fov=84,yaw=13,slide=0,smooth=330,roll=0", Ui.Call(f, "CameraValues"));
        nud[1].Value = 0.4m;
        Assert.Equal(3, cbCam.SelectedIndex);
        Assert.Equal("back=2.0,up=0.4,pitch=-7.5,fov=84,yaw=13,slide=0,smooth=330,roll=0", Ui.Get<string>(f, "camCustom"));
    }

    [Fact]
    public void KeysMouseButtonsAndTheWheelSetBindsAndDefaultResets()
    {
        // KeyName returns null for Insert, and the checks below rely on that.
        Assert.Equal(new object[] { "Q", "7", "F12", "LCTRL", "SPACE", null },
            new[] { Keys.Q, Keys.D7, Keys.F12, Keys.ControlKey, Keys.Space, Keys.Insert }.Select(k => Ui.Call(null, "KeyName", k)));
        var f = Ui.Open();
        var tx = Ui.Get<TextBox[,]>(f, "txKey")[0, 1];
        Action<string, EventArgs, string, string> check = (on, e, tag, text) => { Ui.Raise(tx, on, e); Assert.Equal(tag, tx.Tag); Assert.Equal(text, tx.Text); };
        check("OnKeyDown", new KeyEventArgs(Keys.Left), "LEFT", "LEFT");
        // Insert has no key name, so the bind stays LEFT.
        check("OnKeyDown", new KeyEventArgs(Keys.Insert), "LEFT", "LEFT");
        check("OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0), "MOUSE2", "MOUSE2");
        check("OnMouseDown", new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 0), "MOUSE3", "MOUSE3");
        check("OnDoubleClick", EventArgs.Empty, "MOUSE1", "MOUSE1");
        // Tag holds the bind name and Text shows a display label; of these checks, the wheel is
        // the only one where the two differ.
        check("OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120), "WHEELDOWN", "Scroll ▼");
        // Delete clears the bind: the tag becomes NONE and the box shows "-".
        check("OnKeyDown", new KeyEventArgs(Keys.Delete), "NONE", "-");
        Ui.Get<ComboBox[]>(f, "cbBtn")[0].SelectedItem = "LB";
        Ui.Raise(Ui.Find(f, "Default"), "OnClick", EventArgs.Empty);
        Assert.Equal("NONE", tx.Tag);
        // Default resets both the key box and the pad button, and the default for this key slot is
        // NONE.
        Assert.Equal("DPAD_LEFT", Ui.Get<ComboBox[]>(f, "cbBtn")[0].SelectedItem);
    }

    [Fact]
    public void InternalRenderingLineFollowsAspectAndSupersampling()
    {
        var f = Ui.Open();
        var info = Ui.Get<Label>(f, "lbInfo");
        Assert.Equal("Internal rendering: 1280 x 720 px", info.Text);
        Ui.Get<ComboBox>(f, "cbAspect").SelectedIndex = 3;
        Ui.Get<ComboBox>(f, "cbScale").SelectedIndex = 2;
        // Starting from 1280 x 720, aspect index 3 with scale index 2 gives 5040 x 2160: the
        // height triples and the width is 7/3 of the height.
        Assert.Equal("Internal rendering: 5040 x 2160 px", info.Text);
        Assert.True(Ui.Get<TrackBar>(f, "tbPct").Enabled);
        // Index 8 shows as "Custom..." in WindowTests. Choosing it enables the width field and
        // disables the percent slider.
        Ui.Get<ComboBox>(f, "cbRes").SelectedIndex = 8;
        Assert.True(Ui.Get<NumericUpDown>(f, "nudW").Enabled);
        Assert.False(Ui.Get<TrackBar>(f, "tbPct").Enabled);
    }

    [Fact]
    public void SavedSettingsAreReadBack()
    {
        var f = Ui.Open("profile=Ana");
        Ui.Get<ComboBox>(f, "cbRes").SelectedIndex = 5;
        Ui.Get<ComboBox>(f, "cbGLang").SelectedIndex = 7;
        Ui.Get<ComboBox>(f, "cbDist").SelectedIndex = 1;
        Ui.Get<ComboBox>(f, "cbFps").SelectedIndex = 7;
        Ui.Get<ComboBox>(f, "cbBloom").SelectedIndex = 2;
        Ui.Get<ComboBox>(f, "cbCam").SelectedIndex = 1;
        Ui.Get<TrackBar>(f, "tbDead").Value = 30;
        Ui.Get<CheckBox>(f, "ckFull").Checked = true;
        Ui.Get<CheckBox>(f, "ckTouch").Checked = true;
        Ui.Get<NumericUpDown[]>(f, "nudS")[2].Value = 150;
        Ui.Raise(Ui.Get<TextBox[,]>(f, "txKey")[6, 0], "OnKeyDown", new KeyEventArgs(Keys.F3));
        Ui.Get<ComboBox[]>(f, "cbBtn")[3].SelectedItem = "LT";
        // SaveCfg writes the file that the second window reads.
        Ui.Call(f, "SaveCfg");

        var g = Ui.Open(null);
        Assert.Equal("Ana", Ui.Call(g, "CurProfile"));
        Assert.Equal(new object[] { 5, 7, 1, 7, 2, 1 }, new[] { "cbRes", "cbGLang", "cbDist", "cbFps", "cbBloom", "cbCam" }.Select(n => (object)Ui.Get<ComboBox>(g, n).SelectedIndex));
        Assert.Equal(30, Ui.Get<TrackBar>(g, "tbDead").Value);
        Assert.True(Ui.Get<CheckBox>(g, "ckFull").Checked && Ui.Get<CheckBox>(g, "ckTouch").Checked);
        // The HUD model comes back as 2 even though this test never sets it.
        Assert.Equal(2, Ui.Get<ComboBox>(g, "cbHud").SelectedIndex);
        Assert.Equal(150, Ui.Get<NumericUpDown[]>(g, "nudS")[2].Value);
        Assert.Equal("F3", Ui.Get<TextBox[,]>(g, "txKey")[6, 0].Tag);
        Assert.Equal("LT", Ui.Get<ComboBox[]>(g, "cbBtn")[3].SelectedItem);
    }

    [Fact]
    public void AnOldFileLosesOnlyTheOldDefaultBinds()
    {
        var f = Ui.Open("bind_CAM=V", "bind_DRIFT=Q", "btn_NITRO=B", "btn_BRAKE=LB");
        var tx = Ui.Get<TextBox[,]>(f, "txKey");
        var btn = Ui.Get<ComboBox[]>(f, "cbBtn");
        // Without kbmver, CAM=V and NITRO=B fall back to C and X, while DRIFT=Q and BRAKE=LB are
        // kept. With kbmver=2, V survives.
        Assert.Equal(new object[] { "C", "Q", "X", "LB" }, new[] { tx[6, 0].Tag, tx[5, 0].Tag, btn[4].SelectedItem, btn[3].SelectedItem });
        f = Ui.Open("kbmver=2", "bind_CAM=V");
        Assert.Equal("V", Ui.Get<TextBox[,]>(f, "txKey")[6, 0].Tag);
    }
}
