/*
 * A Windows Forms launcher that loads key=value settings from launcher.ini beside the executable
 * and shows them on six tabs. On Play it makes sure the game folder is built through Builder,
 * writes the settings back and starts ridgeracer.exe, passing each choice as XW_ and RR_
 * environment variables. With --prepare it opens no window and runs the same import and build from
 * the command line, reporting progress on standard output and failure through the exit code. The
 * constructor loads cfg before the Build* methods, because each control takes its start value from
 * cfg. SaveCfg and Play read those controls back, so every control must exist before either of
 * them runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Static tables below describe the options as parallel arrays. The instance fields hold the
/// controls that SaveCfg and Play read back.
/// </summary>
class Launcher : Form
{
    const int MaxName = 16;   // teto do nome no menu; o cálculo em bytes UTF-8 é o que limita de fato
    string dir;
    const string AppVersion = "1.0";
    /// <summary>
    /// Paths under dir, set in the constructor: the settings file, the save folder whose subfolders
    /// are profiles, and the folder for timestamped backups.
    /// </summary>
    string cfgFile, saveRoot, bakRoot;
    /// <summary>
    /// Holds the settings read once at start-up and is used only for the controls' start values.
    /// SaveCfg rebuilds the file from the controls, not from this dictionary.
    /// </summary>
    Dictionary<string, string> cfg = new Dictionary<string, string>();
    /// <summary>
    /// W is the internal render width at a fixed height of 720. UpdateAdvancedState multiplies it
    /// by the supersampling factor, and Play exports it as RR_W.
    /// </summary>
    class Aspect { public string Name; public int W; public Aspect(string n, int w) { Name = n; W = w; } }
    /// <summary>
    /// The order matches the cbAspect items and the saved 'aspect' index. These T() calls run once,
    /// when the type is initialised, so the names keep the language that was active then.
    /// </summary>
    static readonly Aspect[] Aspects = { new Aspect(T("16:9 - nativo (recomendado)"), 1280),
        new Aspect(T("4:3 - iPad (corta as laterais)"), 960), new Aspect("16:10", 1152),
        new Aspect("21:9 - ultrawide", 1680), new Aspect("32:9 - super ultrawide", 2560) };
    /// <summary>
    /// Runs parallel to ResSizes. UpdateAdvancedState and Play treat index 0 as automatic and the
    /// last index as custom, so any new fixed size must go between them.
    /// </summary>
    static readonly string[] ResNames = { T("Automática (% da tela)"), "1280 x 720", "1366 x 768", "1600 x 900",
        "1920 x 1080", "2560 x 1440", "3440 x 1440", "3840 x 2160", T("Personalizada...") };
    /// <summary>
    /// Width and height for each ResNames entry. The {0,0} rows for automatic and custom are not
    /// read as sizes, because Play handles those two indices in their own branches.
    /// </summary>
    static readonly int[,] ResSizes = { {0,0},{1280,720},{1366,768},{1600,900},{1920,1080},{2560,1440},{3440,1440},{3840,2160},{0,0} };
    CheckBox ckKbm;
    TextBox[,] txKey;                 // [ação, 0=tecla1 / 1=tecla2] - o Tag guarda o nome da tecla, o texto só a mostra
    ComboBox[] cbBtn;
    /// <summary>
    /// Label of the profile entry that stands for the save folder itself. CurProfile and NewProfile
    /// compare the combo text against this translated string.
    /// </summary>
    static string Default { get { return T("(padrão)"); } }
    static string T(string pt) { return I18n.T(pt); }
    /// <summary>
    /// Tag holds the bind name that is saved and exported. Text only displays it: NONE as '-' and
    /// the wheel names as arrows. SaveCfg and Play read Tag.
    /// </summary>
    static void SetKey(TextBox tx, string name) {
        tx.Tag = name;
        tx.Text = name == "NONE" ? "-" : name == "WHEELUP" ? "Scroll ▲" : name == "WHEELDOWN" ? "Scroll ▼" : name;
    }
    // ações com combo de botão do gamepad: STEER_LEFT, STEER_RIGHT, THROTTLE, BRAKE, NITRO, DRIFT, CAM, PAUSE
    static readonly string[] ActId = { "STEER_LEFT", "STEER_RIGHT", "THROTTLE", "BRAKE", "NITRO", "DRIFT", "CAM", "PAUSE" };
    /// <summary>
    /// ActLbl, ActKey and ActBtn use the same row index as ActId. A new action needs a row in all
    /// four, and the key panel grows by 28 px per row.
    /// </summary>
    static readonly string[] ActLbl = { T("Virar à esquerda"), T("Virar à direita"), T("Acelerar"), T("Frear / Ré"),
        T("Nitro / Boost"), T("Derrapagem (Drift)"), T("Trocar câmera"), T("Pausa / Menu") };
    static readonly string[,] ActKey = { // padrão: 2 teclas por ação (NONE = livre)
        {"A","NONE"}, {"D","NONE"}, {"W","NONE"}, {"S","NONE"}, {"SPACE","NONE"}, {"SHIFT","NONE"}, {"C","V"}, {"ESC","P"} };
    /// <summary>
    /// Default gamepad button for each action. Each value must appear in BtnList, because the
    /// combos find it there with IndexOf.
    /// </summary>
    static readonly string[] ActBtn = { "DPAD_LEFT", "DPAD_RIGHT", "A", "B", "X", "RB", "Y", "START" };
    /// <summary>
    /// All choices in each button combo, in display order. A saved btn_ value that is not in this
    /// list falls back to the action's default.
    /// </summary>
    static readonly string[] BtnList = { "A","B","X","Y","LB","RB","LT","RT","START","BACK","LS","RS","DPAD_LEFT","DPAD_RIGHT","DPAD_UP","DPAD_DOWN" };
    /// <summary>
    /// Draw-distance factors in the same order as the cbDist items, used both when saving and when
    /// exporting. The items show '1,5x', while the stored value keeps a dot.
    /// </summary>
    static readonly string[] DistValues = { "1", "1.5", "2", "3" };
    /// <summary>
    /// Game language codes in the same order as the cbGLang items. Index 0 is the automatic entry,
    /// and Play sets no language variable for it.
    /// </summary>
    static readonly string[] GLangCode = { "", "en", "pt", "es", "fr", "de", "it", "ja" };
    ComboBox cbProf, cbDist, cbRes, cbAspect, cbScale, cbFilter, cbFps, cbLang, cbGLang;
    /// <summary>
    /// Set while FillHud writes the HUD controls. This stops the 'custom' handler from switching
    /// cbHud to the custom preset for changes the code made itself.
    /// </summary>
    bool hudFilling;
    NumericUpDown nudW, nudH;
    TrackBar tbPct, tbDead;
    Label lbPct, lbDead, lbInfo, lbSt, lbApp;
    CheckBox ckShowName, ckFull, ckAudio, ckPad, ckAberr, ckTouch, ckVsync, ckProf;
    CheckBox ckNoAds, ckNoWait, ckNoHints;
    CheckBox ckHud, ckR4Laps, ckSpeedBare, ckRankBare, ckTimeBare;
    ComboBox cbHud;
    ComboBox cbColor, cbBloom;
    /// <summary>
    /// ColorId and BloomPct are indexed by the cbColor and cbBloom selections, and Play exports
    /// them as XW_COLOR and XW_BLOOM.
    /// </summary>
    static readonly string[] ColorId = { "", "type4day" };
    static readonly string[] BloomPct = { "100", "50", "0" };
    /// <summary>
    /// HudId gives the key suffix in hud_&lt;id&gt; and the entry name inside XW_HUD. HudLbl and
    /// the Type4 rows follow the same order.
    /// </summary>
    static readonly string[] HudId = { "rank", "laps", "laptime", "speed", "map", "nitro", "msg" };
    static readonly string[] HudLbl = { "Posição", "Tempos de volta", "Aviso de tempo", "Velocímetro", "Minimapa", "Barra de nitro", "Contagem e avisos" };
    // layout Type 4: x, y em px de tela de 1280x720
    static readonly int[,] Type4 = { {0,65},{0,0},{0,0},{0,-490},{0,-215},{0,0},{0,0} };
    /// <summary>
    /// CamKey, CamLbl, CamRange and the CamPreset columns share one order. The CamKey names are the
    /// keys used inside camcustom and XW_CAM.
    /// </summary>
    static readonly string[] CamKey = { "back", "up", "pitch", "fov", "yaw", "slide", "smooth", "roll" };
    static readonly string[] CamLbl = { "Distância extra (m)", "Altura extra (m)", "Inclinação para baixo (graus)", "Abertura da lente (FOV)",
        "Giro nas curvas (graus)", "Deslize para fora (m)", "Atraso do movimento (ms)", "Inclinação lateral (graus)" };
    /// <summary>
    /// Each row holds the minimum, maximum, increment and decimal places for the matching
    /// NumericUpDown. FillCamera clamps loaded custom values to the first two.
    /// </summary>
    static readonly decimal[,] CamRange = { {-3,8,0.1m,1}, {-1.5m,5,0.1m,1}, {-20,30,0.5m,1}, {40,120,1,0}, {-30,30,1,0}, {-2,2,0.05m,2}, {20,1500,10,0}, {-10,10,0.5m,1} };
    /// <summary>
    /// Saved campreset and exported XW_CAM_PRESET values, by cbCam index. The last entry has no
    /// CamPreset row and takes its values from camCustom instead.
    /// </summary>
    static readonly string[] CamId = { "original", "type4", "gt3", "custom" };
    /// <summary>
    /// Rows 0 to 2 belong to the first three CamId entries. Row 0 is also written under any custom
    /// values when BuildCamera loads.
    /// </summary>
    static readonly decimal[,] CamPreset = { // back, up, pitch, fov, yaw, slide, smooth, roll
        { 0, 0, 0, 80, 0, 0, 200, 0 },
        { 1.6m, 0.2m, -7.5m, 80, 7, 0, 170, 0 },
        { 2.0m, 0, -7.5m, 84, 13, 0, 330, 0 } };
    ComboBox cbCam;
    /// <summary>
    /// Set while FillCamera or a field handler writes the camera controls, so the handlers skip
    /// changes the code itself triggered.
    /// </summary>
    bool camFilling;
    /// <summary>
    /// Comma-separated key=value list of the camera fields, rebuilt whenever a field is edited.
    /// SaveCfg stores it, and Play exports it whichever preset is chosen.
    /// </summary>
    string camCustom = "";
    /// <summary>
    /// WinForms dialogs need the STA thread. If --prepare appears anywhere in the arguments, no
    /// window is created and Prepare's result becomes the exit code; otherwise the exit code is 0
    /// once the form closes.
    /// </summary>
    [STAThread] static int Main(string[] args)
    {
        if (Array.IndexOf(args, "--prepare") >= 0) return Prepare(args);   // --prepare
        Application.EnableVisualStyles();
        Application.Run(new Launcher());
        return 0;
    }

    // '--prepare': prepara o jogo sem janela; o avanço sai como "progress <0-1> <texto>",
    // a falha vai para a saída de erro e o código volta como retorno do processo.
    static int Prepare(string[] args)
    {
        string ipa = null, data = null;
        string baseDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
        // Both '--game path' and '--game=path' are accepted, and the same holds for --data. A
        // later occurrence overwrites an earlier one, and a flag with no following value is
        // ignored.
        for (int a = 0; a < args.Length; a++)
            if (args[a] == "--game" && a + 1 < args.Length) ipa = args[++a]; else if (args[a].StartsWith("--game=")) ipa = args[a].Substring(7);
            else if (args[a] == "--data" && a + 1 < args.Length) data = args[++a]; else if (args[a].StartsWith("--data=")) data = args[a].Substring(7);
        // The data folder falls back first to the RECOMPLAUNCHER_DATA variable, then to the
        // executable's own folder.
        if (string.IsNullOrEmpty(data)) data = Environment.GetEnvironmentVariable("RECOMPLAUNCHER_DATA");
        if (string.IsNullOrEmpty(data)) data = baseDir;
        data = Path.GetFullPath(data);
        // Each progress call prints one flushed line with the fraction in invariant culture and at
        // most three decimals. For example, 0.4567 with text t prints 'progress 0.457 t'.
        Builder.Progress pr = (p, t) => { Console.WriteLine("progress " + p.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture) + " " + t); Console.Out.Flush(); };
        // Every failure becomes an exit code. A BuildError prints its message and returns its own
        // Code. Any other exception, including an over-long path, prints its full text and returns
        // 27.
        try
        {
            Directory.CreateDirectory(data);
            string gameDir = Path.Combine(data, "game");
            string app = null;                                   // pasta .app do jogo
            // Three sources are tried in order. A .ipa file is extracted into data\game, and a
            // folder is used as the .app itself. Otherwise the first *.app under data\game for
            // which Builder.FindGameBinary returns a path is used.
            if (!string.IsNullOrEmpty(ipa) && ipa.EndsWith(".ipa", StringComparison.OrdinalIgnoreCase)) // importar
            {
                pr(0, T("Extraindo o jogo do IPA"));
                app = ExtractIpa(ipa, gameDir, p => pr(0, T("Extraindo o jogo do IPA") + " (" + p + "%)"));
            }
            else if (!string.IsNullOrEmpty(ipa) && Directory.Exists(ipa)) app = Path.GetFullPath(ipa);   // pasta .app
            else if (Directory.Exists(gameDir)) foreach (string d in Directory.GetDirectories(gameDir, "*.app")) if (Builder.FindGameBinary(d) != null) { app = d; break; }
            // Exit code 2 means no game folder could be found from the arguments or under
            // data\game.
            if (app == null) throw new BuildError(2, T("Escolha o .ipa do Ridge Racer Slipstream."));
            // A folder that Builder.IsBuilt already accepts is reported as done, with fraction 1
            // and exit code 0, and is not rebuilt.
            if (Builder.IsBuilt(baseDir, app)) { pr(1, T("Jogo já preparado")); return 0; }
            // The cancel callback always returns false, so a command-line build either runs to the
            // end or fails with an exception.
            Builder.Build(baseDir, data, app, pr, () => false);
            return 0;
        }
        catch (BuildError e) { Console.Out.Flush(); Console.Error.WriteLine(e.Message); return e.Code; }
        catch (PathTooLongException e) { Console.Error.WriteLine(e.ToString()); return 27; }
        catch (Exception e) { Console.Error.WriteLine(e.ToString()); Console.Error.WriteLine(T("A preparação falhou: ") + e.Message); return 27; }
    }

    // Extrai de um .ipa só a pasta Payload/*.app (a que tem Info.plist) para destDir e devolve o caminho dela.
    public static string ExtractIpa(string ipa, string destDir, Action<int> progress)
    {
        // Returns the full path of the extracted .app folder and deletes any earlier copy of it
        // first. progress receives whole percentages, once every 50 extracted files.
        Directory.CreateDirectory(destDir);
        using (ZipArchive z = ZipFile.OpenRead(ipa))
        {
            string appPath = null;
            foreach (ZipArchiveEntry e in z.Entries)
            {
                string fn = e.FullName;
                if (!fn.StartsWith("Payload/", StringComparison.OrdinalIgnoreCase)) continue;
                int sl = fn.IndexOf('/', 8); if (sl < 0) continue;
                string pre = fn.Substring(0, sl + 1);
                if (pre.EndsWith(".app/", StringComparison.OrdinalIgnoreCase) && z.GetEntry(pre + "Info.plist") != null) { appPath = pre; break; }
            }
            // Error code 3 marks an archive that is not a usable IPA, which is also the exit code
            // Prepare returns for it.
            if (appPath == null) throw new BuildError(3, T("Este arquivo não parece um IPA válido (não há Payload/*.app com Info.plist)."));
            // Removes 'Payload/' and the trailing slash, so 'Payload/X.app/' gives 'X.app'.
            string appName = appPath.Substring(8).TrimEnd('/');
            string destFull = Path.GetFullPath(destDir);
            if (!destFull.EndsWith(Path.DirectorySeparatorChar.ToString())) destFull += Path.DirectorySeparatorChar;
            string final = Path.GetFullPath(Path.Combine(destDir, appName));
            // The bundle name must resolve to a real child of destDir. A name that resolves
            // outside it, or to destDir itself, is refused before the delete below can run.
            if (!final.StartsWith(destFull, StringComparison.OrdinalIgnoreCase) || final.Length <= destFull.Length)
                throw new BuildError(3, T("Este arquivo não parece um IPA válido (não há Payload/*.app com Info.plist)."));
            // The folder is replaced rather than merged, so files from an earlier extraction
            // cannot remain beside the new ones.
            if (Directory.Exists(final)) Directory.Delete(final, true);
            Directory.CreateDirectory(final);
            // The trailing separator makes the prefix test match only paths inside the folder, not
            // a sibling such as "X.app2".
            string rootFull = final.EndsWith(Path.DirectorySeparatorChar.ToString()) ? final : final + Path.DirectorySeparatorChar;
            // total is the number of entries under the bundle and serves as the divisor of the
            // percentage; done counts the files written.
            int total = 0, done = 0;
            foreach (ZipArchiveEntry e in z.Entries) if (e.FullName.StartsWith(appPath, StringComparison.OrdinalIgnoreCase)) total++;
            foreach (ZipArchiveEntry e in z.Entries)
            {
                if (!e.FullName.StartsWith(appPath, StringComparison.OrdinalIgnoreCase)) continue;
                // rel is the path inside the bundle. Folder entries end with '/' and are skipped,
                // because CreateDirectory below creates each file's folder.
                string rel = e.FullName.Substring(appPath.Length);
                if (string.IsNullOrEmpty(rel) || rel.EndsWith("/")) continue;
                // Zip paths use '/', so they are converted to the platform separator before the
                // full path is resolved and compared against rootFull.
                string outp = Path.GetFullPath(Path.Combine(final, rel.Replace('/', Path.DirectorySeparatorChar)));
                if (!outp.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase)) continue;   // entrada malformada foge do destino
                Directory.CreateDirectory(Path.GetDirectoryName(outp));
                // An existing file at the same path is overwritten.
                e.ExtractToFile(outp, true);
                done++;
                // Math.Max avoids a division by zero. For example, after 600 of 1200 entries the
                // callback receives 50.
                if (progress != null && done % 50 == 0) progress(done * 100 / Math.Max(1, total));
            }
            return final;
        }
    }

    // Prepara o jogo (tradução e compilação) numa janela de progresso que permite cancelar.
    bool BuildGame(string app)
    {
        // An app folder that Builder.IsBuilt already accepts returns true without showing the
        // dialog.
        if (Builder.IsBuilt(dir, app)) return true;
        // cancel, err and ok are shared with the worker thread through the lambdas. The Cancel
        // button sets cancel, Builder.Build polls it, and the thread sets ok or err before it
        // closes the dialog.
        bool cancel = false;
        string err = null;
        bool ok = false;
        // The dialog has no title-bar buttons; the worker's finally closes it once Builder.Build
        // returns or throws.
        var f = new Form { Text = T("Preparando o jogo"), ClientSize = new Size(420, 132),
            StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog,
            MaximizeBox = false, MinimizeBox = false, ControlBox = false, Font = Font };
        try
        {
            f.Controls.Add(new Label { Text = T("O código do jogo é traduzido e compilado a partir do seu IPA. Só acontece na primeira vez (e após atualizações); leva alguns minutos."), Location = new Point(12, 10), Size = new Size(396, 34) });
            var lb = new Label { Location = new Point(12, 50), Size = new Size(396, 18), AutoEllipsis = true };
            var pb = new ProgressBar { Location = new Point(12, 70), Size = new Size(396, 18), Maximum = 1000 };
            var bc = new Button { Text = T("Cancelar"), Location = new Point(316, 98), Width = 92 };
            bc.Click += (s, e) => { cancel = true; bc.Enabled = false; lb.Text = T("Cancelando..."); };
            f.Controls.AddRange(new Control[] { lb, pb, bc });
            long lastTick = 0;        // Stopwatch.GetTimestamp() em ticks
            // Called on the worker thread, so the label and progress bar are updated through
            // BeginInvoke rather than directly.
            Builder.Progress pr = (x, t) =>
            {
                if (f.IsDisposed) return;
                long now = Stopwatch.GetTimestamp();
                // Stopwatch.Frequency / 30 ticks is about 33 ms. A fraction of 1 or more always
                // passes, so the final state is shown.
                if (x < 1 && now - lastTick < Stopwatch.Frequency / 30) return;   // ~30 Hz: não inunda o thread de UI
                lastTick = now;
                f.BeginInvoke((Action)(() =>
                {
                    if (f.IsDisposed) return;
                    // The fraction is scaled to 0 to 1000 and clamped. For example, 0.4567 sets
                    // the bar to 456.
                    lb.Text = t; pb.Value = Math.Max(0, Math.Min(1000, (int)(x * 1000)));
                }));
            };
            // Any exception is turned into err: a BuildError keeps only its message, and others
            // keep the full exception text. The finally always posts Close, which ends the
            // ShowDialog call below.
            var th = new Thread(() =>
            {
                try
                {
                    // The launcher folder serves as both the base folder and the data folder here,
                    // whereas Prepare can take a separate data folder.
                    Builder.Build(dir, dir, app, pr, () => cancel);
                    ok = true;
                }
                catch (BuildError x) { err = x.Message; }
                catch (Exception x) { err = x.ToString(); }
                finally { f.BeginInvoke((Action)(() => f.Close())); }
            }) { IsBackground = true };
            var handle = f.Handle;   // o BeginInvoke do thread precisa do handle já criado
            // The thread starts before ShowDialog so the work begins at once. ShowDialog then
            // blocks this method until the worker closes the form.
            th.Start();
            f.ShowDialog(this);
        }
        finally { f.Dispose(); }
        // After a cancel no message is shown, and ok is returned. ok is still true if the build
        // had already finished before the flag was checked.
        if (!ok && !cancel)
        {
            MessageBox.Show(err ?? T("A preparação do jogo falhou."), "Ridge Racer Slipstream", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }
        return ok;
    }
    /// <summary>
    /// These read the start-up settings. GetInt falls back to d when the key is missing or not an
    /// integer; for example, winpct=abc gives the default 70.
    /// </summary>
    string Get(string k, string d) { string v; return cfg.TryGetValue(k, out v) ? v : d; }
    int GetInt(string k, int d) { int v; return int.TryParse(Get(k, d.ToString()), out v) ? v : d; }
    // Remove caracteres inválidos em nomes de pasta do Windows e espaços nas pontas: o resultado
    // é exatamente o nome em disco, e fica igual ao que mostra na caixa de escolha de perfil.
    static string Clean(string n) {
        const string bad = "\\/:*?\"<>|;";
        for (int i = 0; i < bad.Length; i++) n = n.Replace(bad[i], '_');
        return n.Trim();
    }
    /// <summary>
    /// An empty profile means the save folder itself; any other name is a subfolder of it.
    /// </summary>
    string SaveDir(string p) { return string.IsNullOrEmpty(p) ? saveRoot : Path.Combine(saveRoot, p); }
    /// <summary>
    /// The combo text is cleaned the same way as a new name, so a typed name maps to the same
    /// folder. The default label maps to the empty profile.
    /// </summary>
    string CurProfile() { string t = Clean(cbProf.Text); return t == Default ? "" : t; }
    static Label L(string t, int x, int y) { return new Label { Text = t, Location = new Point(x, y), AutoSize = true }; }

    // Configuração sem o marcador 'kbmver' ainda guarda os padrões antigos de teclas e botões:
    // só volta ao padrão atual o que ainda tem exatamente o valor antigo; escolhas próprias ficam.
    void DropOldKeyDefaults() {
        // SaveCfg always writes kbmver=2, so this migration applies only until the first save.
        if (cfg.ContainsKey("kbmver")) return;
        string[] legacy = { "bind_STEER_LEFT2=LEFT", "bind_STEER_RIGHT2=RIGHT", "bind_THROTTLE2=UP",
            "btn_THROTTLE=RT", "bind_BRAKE2=DOWN", "btn_BRAKE=LT", "bind_NITRO2=SHIFT", "btn_NITRO=B",
            "bind_DRIFT=LCTRL", "bind_DRIFT2=C", "btn_DRIFT=X", "bind_CAM=V", "bind_CAM2=NONE" };
        // Each entry is 'key=old default'. A key is removed only while its value still equals that
        // old default. For example, bind_CAM=V is dropped so the current default C applies, while
        // bind_CAM=X stays.
        for (int i = 0; i < legacy.Length; i++) {
            string l = legacy[i]; int e = l.IndexOf('=');
            string k = l.Substring(0, e); string val;
            if (cfg.TryGetValue(k, out val) && val == l.Substring(e + 1)) cfg.Remove(k);
        }
    }

    /// <summary>
    /// One row of HUD controls per HudId entry, created in BuildMods and read by HudItem.
    /// </summary>
    readonly CheckBox[] ckEl = new CheckBox[HudId.Length];
    readonly NumericUpDown[] nudX = new NumericUpDown[HudId.Length], nudY = new NumericUpDown[HudId.Length], nudS = new NumericUpDown[HudId.Length];
    /// <summary>
    /// One field per CamKey entry, created in BuildCamera and read by CameraValues.
    /// </summary>
    readonly NumericUpDown[] nudCam = new NumericUpDown[CamKey.Length];
    Launcher()
    {
        dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
        cfgFile = Path.Combine(dir, "launcher.ini");
        saveRoot = Path.Combine(dir, "save");
        bakRoot = Path.Combine(dir, "save_backups");
        // Each line is split at its first '=', so a value may itself contain '='. Lines without
        // '=', or starting with it, are skipped, and a repeated key keeps its last value.
        if (File.Exists(cfgFile)) foreach (string l in File.ReadAllLines(cfgFile)) { int e = l.IndexOf('='); if (e > 0) cfg[l.Substring(0, e)] = l.Substring(e + 1); }
        // Old defaults must be removed before any Build* method reads bindings from cfg.
        DropOldKeyDefaults();
        Text = T("Ridge Racer Slipstream - Launcher");
        ClientSize = new Size(440, 660);
        StartPosition = FormStartPosition.CenterScreen; FormBorderStyle = FormBorderStyle.FixedDialog; MaximizeBox = false;
        Font = new Font("Segoe UI", 9);

        // ---- abas: Jogo / Avançado / Gráficos / Controles / Mods / Câmera ----
        var tabs = new TabControl { Location = new Point(8, 8), Size = new Size(424, 562) };
        // Pages are added in a display order that differs from the build order below. Each Build*
        // call fills only its own page, so the two orders are independent.
        TabPage tPlay = new TabPage(T("Jogo")), tAdv = new TabPage(T("Avançado")), tCtl = new TabPage(T("Controles")), tGfx = new TabPage(T("Gráficos")), tMod = new TabPage("Mods"), tCam = new TabPage(T("Câmera"));
        tabs.TabPages.Add(tPlay); tabs.TabPages.Add(tAdv); tabs.TabPages.Add(tGfx); tabs.TabPages.Add(tCtl); tabs.TabPages.Add(tMod); tabs.TabPages.Add(tCam);
        Controls.Add(tabs);
        // The Build* methods create all the control fields. They must run before the
        // UpdateAdvancedState call at the end of the constructor and before SaveCfg or Play, which
        // read those fields.
        BuildJogo(tPlay);
        BuildAdvanced(tAdv);
        BuildGraphics(tGfx);
        BuildControls(tCtl);
        BuildMods(tMod);
        BuildCamera(tCam);

        // ---- rodapé (não muda com a aba) ----
        string defApp = Path.Combine(dir, "RidgeRacerWithStickers.app");
        if (!Directory.Exists(defApp))
        {
            string alt = Path.Combine(dir, "game\\RidgeRacerWithStickers.app");
            if (Directory.Exists(alt)) defApp = alt;
        }
        lbApp = new Label { Text = Get("app", defApp), Location = new Point(12, 582), Size = new Size(220, 18), AutoEllipsis = true };
        var btApp = new Button { Text = T("Pasta..."), Location = new Point(354, 578), Width = 76 };
        var btImp = new Button { Text = T("Importar IPA..."), Location = new Point(236, 578), Width = 114 };
        btImp.Click += (s, e) => ImportIpa();
        var btGo = new Button { Text = T("JOGAR"), Location = new Point(10, 610), Size = new Size(420, 40),
            Font = new Font("Segoe UI", 12, FontStyle.Bold), BackColor = Color.FromArgb(220, 40, 40), ForeColor = Color.White };
        Controls.AddRange(new Control[] { lbApp, btApp, btImp, btGo });
        // Settings are saved on every close, including the close after Play and the one after a
        // language change.
        FormClosing += (s, e) => SaveCfg();
        btApp.Click += (s, e) =>
        {
            using (var fbd = new FolderBrowserDialog { Description = T("Selecione a pasta RidgeRacerWithStickers.app") })
                if (fbd.ShowDialog() == DialogResult.OK) lbApp.Text = fbd.SelectedPath;
        };
        btGo.Click += (s, e) => Play();
        UpdateAdvancedState();
    }

    /// <summary>
    /// Builds the profile, backup, options and language groups of the first tab. The button
    /// handlers are attached at the end, once every control they use exists.
    /// </summary>
    void BuildJogo(TabPage t)
    {
        // ---- Perfil ----
        var gbSv = new GroupBox { Text = T("Perfil"), Bounds = new Rectangle(8, 8, 396, 150) };
        t.Controls.Add(gbSv);
        gbSv.Controls.Add(L(T("Perfil:"), 12, 28));
        // DropDown is used instead of DropDownList so that a profile name can be typed. CurProfile
        // reads the text, not the selected item.
        cbProf = new ComboBox { Location = new Point(62, 24), Width = 200, DropDownStyle = ComboBoxStyle.DropDown };
        gbSv.Controls.Add(cbProf);
        // The saved profile is restored by its text, whether or not its folder still exists.
        RefreshProfiles(Get("profile", ""));
        var btNew = new Button { Text = T("Novo perfil..."), Location = new Point(272, 23), Width = 110 };
        gbSv.Controls.Add(btNew);
        ckShowName = new CheckBox { Text = T("Mostrar o nome do perfil no jogo"), Location = new Point(14, 58), AutoSize = true, Checked = Get("showname", "1") == "1" };
        gbSv.Controls.Add(ckShowName);
        gbSv.Controls.Add(new Label { Text = T("O nome substitui \"Jogador\" no menu (até ") + MaxName + T(" caracteres).\nCada perfil tem o seu próprio save."), Location = new Point(14, 84), Size = new Size(370, 36), ForeColor = Color.DimGray });
        var btOpen = new Button { Text = T("Abrir pasta do save"), Location = new Point(232, 114), Width = 150 };
        gbSv.Controls.Add(btOpen);

        // ---- Backup ----
        var gbBak = new GroupBox { Text = T("Backup do save"), Bounds = new Rectangle(8, 164, 396, 84) };
        t.Controls.Add(gbBak);
        var btBkp = new Button { Text = T("Fazer backup"), Location = new Point(12, 24), Width = 180 };
        var btRes = new Button { Text = T("Restaurar backup..."), Location = new Point(200, 24), Width = 182 };
        lbSt = new Label { Location = new Point(12, 58), AutoSize = true, ForeColor = Color.DimGray };
        gbBak.Controls.AddRange(new Control[] { btBkp, btRes, lbSt });

        // ---- Opções ----
        var gbOpc = new GroupBox { Text = T("Opções"), Bounds = new Rectangle(8, 254, 396, 84) };
        t.Controls.Add(gbOpc);
        ckFull = new CheckBox { Text = T("Tela cheia (F11 alterna)"), Location = new Point(14, 24), AutoSize = true, Checked = Get("fullscreen", "0") == "1" };
        ckAudio = new CheckBox { Text = T("Áudio"), Location = new Point(220, 24), AutoSize = true, Checked = Get("audio", "1") == "1" };
        gbOpc.Controls.AddRange(new Control[] { ckFull, ckAudio });

        // ---- Idiomas (Launcher e jogo) ----
        var gbLg = new GroupBox { Text = T("Idiomas"), Bounds = new Rectangle(8, 344, 396, 88) };
        t.Controls.Add(gbLg);
        gbLg.Controls.Add(L(T("Idioma do launcher:"), 12, 26));
        cbLang = new ComboBox { Location = new Point(190, 22), Width = 190, DropDownStyle = ComboBoxStyle.DropDownList };
        cbLang.Items.AddRange(I18n.Names);
        cbLang.SelectedIndex = I18n.Lang;
        // The launcher saves and restarts itself, because texts built with T() in the static
        // tables and during construction keep the language they were built in.
        cbLang.SelectionChangeCommitted += (s, e) => { SaveCfg(); Process.Start(Application.ExecutablePath); Close(); };
        gbLg.Controls.Add(cbLang);
        gbLg.Controls.Add(L(T("Idioma do jogo:"), 12, 56));
        cbGLang = new ComboBox { Location = new Point(190, 52), Width = 190, DropDownStyle = ComboBoxStyle.DropDownList };
        cbGLang.Items.Add(T("Automático"));
        cbGLang.Items.AddRange(new object[] { "English", "Português", "Español", "Français", "Deutsch", "Italiano", "日本語" });
        { int li = Array.IndexOf(GLangCode, Get("glang", "")); cbGLang.SelectedIndex = li < 0 ? 0 : li; }
        gbLg.Controls.Add(cbGLang);
        btNew.Click += (s, e) => NewProfile();
        // The folder is created first so the file manager has something to open, and the path is
        // quoted in case it contains spaces.
        btOpen.Click += (s, e) => { string d = SaveDir(CurProfile()); Directory.CreateDirectory(d); Process.Start("explorer.exe", "\"" + d + "\""); };
        btBkp.Click += (s, e) => Backup();
        btRes.Click += (s, e) => Restore();
    }

    // ---- perfis: cada um com a sua pasta de save (save\<perfil>) e, opcionalmente, o nome no menu ----
    void RefreshProfiles(string sel) {
        cbProf.Items.Clear();
        cbProf.Items.Add(Default);
        if (Directory.Exists(saveRoot))
            foreach (string d in Directory.GetDirectories(saveRoot)) cbProf.Items.Add(Path.GetFileName(d));
        cbProf.Text = string.IsNullOrEmpty(sel) ? Default : sel;
    }
    /// <summary>
    /// Asks for a name in a modal dialog, creates save\&lt;name&gt;, selects it and turns on
    /// showing the name in the game.
    /// </summary>
    void NewProfile() {
        using (var f = new Form { Text = T("Novo perfil"), ClientSize = new Size(320, 120),
            StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog,
            MaximizeBox = false, MinimizeBox = false, Font = this.Font }) {
            f.Controls.Add(L(T("Nome do perfil (aparece no jogo):"), 12, 12));
            // MaxLength limits characters, but the limit the game uses is checked in UTF-8 bytes
            // below.
            var t = new TextBox { Location = new Point(12, 36), Width = 296, MaxLength = MaxName };
            f.Controls.Add(t);
            var ok = new Button { Text = T("Criar"), Location = new Point(150, 78), Width = 76, DialogResult = DialogResult.OK };
            var no = new Button { Text = T("Cancelar"), Location = new Point(232, 78), Width = 76, DialogResult = DialogResult.Cancel };
            f.Controls.AddRange(new Control[] { ok, no });
            f.AcceptButton = ok; f.CancelButton = no;
            if (f.ShowDialog(this) != DialogResult.OK) return;
            string n = Clean(t.Text);   // mesmo nome em disco que aparece na lista
            // A name that is empty after cleaning, or equal to the default label, would point at
            // the save folder itself, so it is refused.
            if (n.Length == 0 || n == Default) {
                MessageBox.Show(T("Informe um nome válido."), T("Novo perfil"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // For example, 'Ação' is 4 characters but 6 UTF-8 bytes. Nine accented letters fit in
            // the 16-character box but take 18 bytes, so they are refused.
            if (System.Text.Encoding.UTF8.GetByteCount(n) > MaxName) {
                MessageBox.Show(T("O nome é longo demais para aparecer no jogo (máximo ") + MaxName + T(" caracteres)."), T("Novo perfil"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // If a folder with this name already exists, it is reused without a warning.
            Directory.CreateDirectory(SaveDir(n));
            RefreshProfiles(n);
            lbSt.Text = T("Perfil criado: ") + n;
            ckShowName.Checked = true;
        }
    }

    // ---- aba Controles: gamepad e teclado/mouse (emulam o controle) ----
    void BuildControls(TabPage t)
    {
        var gbPad = new GroupBox { Text = T("Controle (gamepad)"), Bounds = new Rectangle(8, 6, 396, 76) };
        t.Controls.Add(gbPad);
        ckPad = new CheckBox { Text = T("Ativar suporte (XInput / DirectInput)"), Location = new Point(14, 24), AutoSize = true, Checked = Get("pad", "1") == "1" };
        gbPad.Controls.Add(ckPad);
        gbPad.Controls.Add(L(T("Zona morta:"), 14, 52));
        // A saved deadzone outside 0 to 50 is clamped. Play sends it as a fraction, so 18 becomes
        // 0.18.
        tbDead = new TrackBar { Location = new Point(130, 42), Width = 190, Minimum = 0, Maximum = 50, TickFrequency = 10, Value = Math.Max(0, Math.Min(50, GetInt("padDead", 18))) };
        lbDead = new Label { Location = new Point(326, 52), AutoSize = true };
        tbDead.ValueChanged += (s, e) => lbDead.Text = tbDead.Value + "%";
        lbDead.Text = tbDead.Value + "%";
        gbPad.Controls.Add(tbDead);
        gbPad.Controls.Add(lbDead);

        var gb = new GroupBox { Text = T("Teclado e mouse (emulam um controle)"), Bounds = new Rectangle(8, 86, 396, 340) };
        t.Controls.Add(gb);
        ckKbm = new CheckBox { Text = T("Ativar teclado e mouse"), Location = new Point(14, 22), AutoSize = true, Checked = Get("kbm", "1") == "1" };
        gb.Controls.Add(ckKbm);

        // cabeçalho das colunas
        var pnl = new Panel { Location = new Point(6, 46), Size = new Size(384, 256), AutoScroll = true, BorderStyle = BorderStyle.FixedSingle };
        gb.Controls.Add(pnl);
        pnl.Controls.Add(new Label { Text = T("Ação"), Location = new Point(4, 4), AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
        pnl.Controls.Add(new Label { Text = T("Tecla 1"), Location = new Point(140, 4), AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
        pnl.Controls.Add(new Label { Text = T("Tecla 2"), Location = new Point(210, 4), AutoSize = true, Font = new Font(Font, FontStyle.Bold) });
        pnl.Controls.Add(new Label { Text = T("Botão"), Location = new Point(280, 4), AutoSize = true, Font = new Font(Font, FontStyle.Bold) });

        // txKey and cbBtn are indexed by action row. An entry of cbBtn stays null for an action
        // without a button combo, and SaveCfg, Play and the default button all check for that.
        txKey = new TextBox[ActId.Length, 2];
        cbBtn = new ComboBox[ActId.Length];
        for (int a = 0; a < ActId.Length; a++)
        {
            // Rows are 28 px apart starting at 24, so the eighth action sits at y 220 inside the
            // 256 px scrolling panel.
            int y = 24 + a * 28;
            pnl.Controls.Add(new Label { Text = ActLbl[a], Location = new Point(4, y + 3), Size = new Size(134, 18) });
            for (int slot = 0; slot < 2; slot++)
            {
                var tx = new TextBox { Location = new Point(140 + slot * 70, y), Width = 66, ReadOnly = true, TextAlign = HorizontalAlignment.Center, BackColor = SystemColors.Window, Cursor = Cursors.Hand };
                // Tag starts as a string before SetKey stores the saved or default bind name in
                // it.
                tx.Tag = "";
                txKey[a, slot] = tx;
                // Slot 0 reads bind_<ACTION> and slot 1 reads bind_<ACTION>2, each falling back to
                // its ActKey entry.
                SetKey(tx, Get("bind_" + ActId[a] + (slot == 1 ? "2" : ""), ActKey[a, slot]));
                tx.Enter += (s, e) => { var x = (TextBox)s; x.BackColor = Color.LightYellow; };
                tx.Leave += (s, e) => { var x = (TextBox)s; x.BackColor = SystemColors.Window; };
                // Setas, Tab e afins chegam ao KeyDown em vez de mover o foco.
                tx.PreviewKeyDown += (s, e) => { e.IsInputKey = true; };
                // Limpeza pelo Delete. Backspace, como a tecla em si, vira o caso abaixo: nomeia a tecla.
                tx.KeyDown += (s, e) => {
                    // Suppressing the key press keeps the typed character out of the box. A key
                    // that KeyName cannot name leaves the bind unchanged.
                    e.SuppressKeyPress = true; e.Handled = true;
                    var x = (TextBox)s;
                    if (e.KeyCode == Keys.Delete) { SetKey(x, "NONE"); return; }
                    string nm = KeyName(e.KeyCode);
                    if (nm != null) SetKey(x, nm);
                };
                // Mouse: clique esquerdo só foca (o duplo clique grava o botão esquerdo);
                // botão direito, do meio e a roda viram binds.
                tx.MouseDown += (s, e) => {
                    // The box takes focus first, so it is highlighted even when the click also
                    // sets a bind.
                    var x = (TextBox)s; x.Focus();
                    if (e.Button == MouseButtons.Right) SetKey(x, "MOUSE2");
                    else if (e.Button == MouseButtons.Middle) SetKey(x, "MOUSE3");
                };
                tx.DoubleClick += (s, e) => SetKey((TextBox)s, "MOUSE1");
                // Any upward wheel movement binds WHEELUP and any downward one binds WHEELDOWN,
                // whatever the size of Delta.
                tx.MouseWheel += (s, e) => SetKey((TextBox)s, e.Delta > 0 ? "WHEELUP" : "WHEELDOWN");
                pnl.Controls.Add(tx);
            }
            if (ActBtn[a] != "")
            {
                var cb = new ComboBox { Location = new Point(280, y), Width = 84, DropDownStyle = ComboBoxStyle.DropDownList };
                cb.Items.AddRange(BtnList);
                // A saved button that is missing from BtnList falls back to the action's default
                // button.
                string sv = Get("btn_" + ActId[a], ActBtn[a]);
                int idx = Array.IndexOf(BtnList, sv);
                cb.SelectedIndex = idx < 0 ? Array.IndexOf(BtnList, ActBtn[a]) : idx;
                cbBtn[a] = cb;
                pnl.Controls.Add(cb);
            }
        }

        var btPad = new Button { Text = T("Padrão"), Location = new Point(310, 18), Width = 76 };
        gb.Controls.Add(btPad);
        // Resets keys and buttons to the default tables. The enable boxes and the deadzone are
        // left as they are.
        btPad.Click += (s, e) => { for (int a = 0; a < ActId.Length; a++) {
            SetKey(txKey[a, 0], ActKey[a, 0]); SetKey(txKey[a, 1], ActKey[a, 1]);
            if (cbBtn[a] != null) cbBtn[a].SelectedIndex = Array.IndexOf(BtnList, ActBtn[a]);
        } };
    }
    // Nome da tecla pressionada no formato do bind; tecla sem nome não vira bind.
    static string KeyName(Keys k) {
        // Letters use the enum name, so Keys.Q gives 'Q'. Keys.D0 to D9 have the values of the
        // characters '0' to '9', so the cast yields the digit itself.
        if (k >= Keys.A && k <= Keys.Z) return k.ToString();
        if (k >= Keys.D0 && k <= Keys.D9) return ((char)k).ToString();
        // Function keys are numbered from F1; for example, Keys.F5 gives 5, so the name is 'F5'.
        if (k >= Keys.F1 && k <= Keys.F12) return "F" + ((int)k - (int)Keys.F1 + 1);
        switch (k) {
            case Keys.Space: return "SPACE";
            // KeyCode reports the generic Shift, Control and Alt keys, so each has a single name;
            // either Control key is named LCTRL.
            case Keys.ShiftKey: return "SHIFT";
            case Keys.ControlKey: return "LCTRL";
            case Keys.Menu: return "ALT";
            case Keys.Tab: return "TAB";
            case Keys.Escape: return "ESC";
            case Keys.Return: return "ENTER";
            case Keys.Back: return "BACKSPACE";
            case Keys.Up: return "UP";
            case Keys.Down: return "DOWN";
            case Keys.Left: return "LEFT";
            case Keys.Right: return "RIGHT";
        }
        return null;
    }

    void BuildAdvanced(TabPage t)
    {
        // ---- Janela e resolução ----
        var gbRes = new GroupBox { Text = T("Janela e resolução"), Bounds = new Rectangle(8, 8, 396, 136) };
        t.Controls.Add(gbRes);
        gbRes.Controls.Add(L(T("Resolução da janela:"), 12, 28));
        cbRes = new ComboBox { Location = new Point(150, 24), Width = 232, DropDownStyle = ComboBoxStyle.DropDownList };
        cbRes.Items.AddRange(ResNames);
        // The saved index is clamped to the list, so an out-of-range winres selects the first or
        // last entry rather than throwing.
        cbRes.SelectedIndex = Math.Max(0, Math.Min(ResNames.Length - 1, GetInt("winres", 0)));
        gbRes.Controls.Add(cbRes);
        gbRes.Controls.Add(L(T("Personalizada:"), 12, 60));
        // Custom sizes range from 320 x 240 up to 16384 in each direction, and saved values
        // outside that range are clamped.
        nudW = new NumericUpDown { Location = new Point(150, 56), Width = 70, Minimum = 320, Maximum = 16384, Value = Math.Max(320, Math.Min(16384, GetInt("winw", 1280))) };
        nudH = new NumericUpDown { Location = new Point(240, 56), Width = 70, Minimum = 240, Maximum = 16384, Value = Math.Max(240, Math.Min(16384, GetInt("winh", 720))) };
        gbRes.Controls.Add(nudW); gbRes.Controls.Add(L("x", 225, 60)); gbRes.Controls.Add(nudH);
        gbRes.Controls.Add(L(T("Tamanho da janela:"), 12, 96));
        tbPct = new TrackBar { Location = new Point(146, 88), Width = 130, Minimum = 30, Maximum = 100, TickFrequency = 10, Value = Math.Max(30, Math.Min(100, GetInt("winpct", 70))) };
        lbPct = new Label { Location = new Point(282, 96), AutoSize = true };
        tbPct.ValueChanged += (s, e) => lbPct.Text = tbPct.Value + T("% da tela");
        lbPct.Text = tbPct.Value + T("% da tela");
        gbRes.Controls.Add(tbPct); gbRes.Controls.Add(lbPct);

        // ---- Renderização ----
        var gbAsp = new GroupBox { Text = T("Renderização"), Bounds = new Rectangle(8, 150, 396, 134) };
        t.Controls.Add(gbAsp);
        gbAsp.Controls.Add(L(T("Proporção da tela:"), 12, 28));
        cbAspect = new ComboBox { Location = new Point(150, 24), Width = 232, DropDownStyle = ComboBoxStyle.DropDownList };
        foreach (var a in Aspects) cbAspect.Items.Add(a.Name);
        cbAspect.SelectedIndex = Math.Max(0, Math.Min(Aspects.Length - 1, GetInt("aspect", 0)));
        gbAsp.Controls.Add(cbAspect);
        gbAsp.Controls.Add(L(T("Qualidade (supersampling):"), 12, 60));
        cbScale = new ComboBox { Location = new Point(190, 56), Width = 192, DropDownStyle = ComboBoxStyle.DropDownList };
        cbScale.Items.AddRange(new object[] { T("1x - nativo (mais rápido)"), T("2x (recomendado)"), "3x", T("4x (pesado)") });
        // The saved value is the factor 1 to 4, while the index is the factor minus one. For
        // example, scale=7 is clamped to 4 and selects index 3.
        cbScale.SelectedIndex = Math.Max(1, Math.Min(4, GetInt("scale", 1))) - 1;
        gbAsp.Controls.Add(cbScale);
        gbAsp.Controls.Add(L(T("Filtro de imagem:"), 12, 92));
        cbFilter = new ComboBox { Location = new Point(150, 88), Width = 232, DropDownStyle = ComboBoxStyle.DropDownList };
        cbFilter.Items.Add(T("Suave (linear)")); cbFilter.Items.Add(T("Pixelado (nearest)"));
        // Any filter value other than 'nearest' selects linear.
        cbFilter.SelectedIndex = Get("filter", "linear") == "nearest" ? 1 : 0;
        gbAsp.Controls.Add(cbFilter);

        // ---- Outros ----
        var gbPerf = new GroupBox { Text = T("Outros"), Bounds = new Rectangle(8, 290, 396, 98) };
        t.Controls.Add(gbPerf);
        ckVsync = new CheckBox { Text = "VSync", Location = new Point(14, 24), AutoSize = true, Checked = Get("vsync", "1") == "1" };
        gbPerf.Controls.Add(ckVsync);
        gbPerf.Controls.Add(L(T("Limite de FPS:"), 14, 56));
        cbFps = new ComboBox { Location = new Point(110, 52), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList };
        cbFps.Items.AddRange(new object[] { "30", T("60 (original)"), "90", "120", "144", "165", "240", T("Sem limite") });
        string fv = Get("fps", "60");
        // The saved fps number is matched as text, with 0 meaning no limit, and an unknown value
        // selects 60. FpsVal uses the same order to turn the index back into a number.
        int fIdx = Array.IndexOf(new[] { "30", "60", "90", "120", "144", "165", "240", "0" }, fv);
        cbFps.SelectedIndex = fIdx < 0 ? 1 : fIdx;
        gbPerf.Controls.Add(cbFps);
        ckProf = new CheckBox { Text = T("Diagnóstico (perf_log.txt)"), Location = new Point(200, 24), AutoSize = true, Checked = Get("prof", "0") == "1" };
        gbPerf.Controls.Add(ckProf);

        // Resolução interna resultante, abaixo dos três grupos
        lbInfo = new Label { Location = new Point(12, 394), AutoSize = true, ForeColor = Color.DimGray };
        t.Controls.Add(lbInfo);

        // Each change updates which window-size controls are enabled and the render-size text. The
        // constructor calls UpdateAdvancedState once after all tabs exist.
        cbRes.SelectedIndexChanged += (s, e) => UpdateAdvancedState();
        cbAspect.SelectedIndexChanged += (s, e) => UpdateAdvancedState();
        cbScale.SelectedIndexChanged += (s, e) => UpdateAdvancedState();
    }

    // ---- Gráficos: efeitos e distância de desenho ----
    void BuildGraphics(TabPage t)
    {
        var gbFx = new GroupBox { Text = T("Efeitos"), Bounds = new Rectangle(8, 8, 396, 84) };
        t.Controls.Add(gbFx);
        ckAberr = new CheckBox { Text = T("Aberração cromática nas batidas"), Location = new Point(14, 24), AutoSize = true, Checked = Get("aberration", "1") == "1" };
        gbFx.Controls.Add(ckAberr);
        ckTouch = new CheckBox { Text = T("Botões de toque na corrida"), Location = new Point(14, 52), AutoSize = true, Checked = Get("touchhud", "0") == "1" };
        gbFx.Controls.Add(ckTouch);

        var gbDist = new GroupBox { Text = T("Distância de desenho"), Bounds = new Rectangle(8, 100, 396, 62) };
        t.Controls.Add(gbDist);
        gbDist.Controls.Add(L(T("Alcance na corrida:"), 12, 28));
        cbDist = new ComboBox { Location = new Point(150, 24), Width = 232, DropDownStyle = ComboBoxStyle.DropDownList };
        cbDist.Items.AddRange(new object[] { T("1x - original"), "1,5x", "2x", "3x" });
        // A saved drawdist that is not in DistValues gives -1, which is clamped to the first
        // entry.
        cbDist.SelectedIndex = Math.Max(0, Array.IndexOf(DistValues, Get("drawdist", "1")));
        gbDist.Controls.Add(cbDist);
    }

    // ---- Mods ----
    void BuildMods(TabPage t)
    {
        // ---- Menus e progresso: anúncios, esperas e dicas de tutorial ----
        var gbMenus = new GroupBox { Text = T("Menus e progresso"), Bounds = new Rectangle(8, 8, 396, 92) };
        t.Controls.Add(gbMenus);
        ckNoAds = new CheckBox { Text = T("Remover anúncios, Facebook e pop-ups de venda"), Location = new Point(14, 20), AutoSize = true, Checked = Get("noads", "1") == "1" };
        gbMenus.Controls.Add(ckNoAds);
        ckNoWait = new CheckBox { Text = T("Carros e melhorias chegam na hora"), Location = new Point(14, 43), AutoSize = true, Checked = Get("nowait", "1") == "1" };
        gbMenus.Controls.Add(ckNoWait);
        ckNoHints = new CheckBox { Text = T("Sem dicas de tutorial nos menus"), Location = new Point(14, 66), AutoSize = true, Checked = Get("nohints", "1") == "1" };
        gbMenus.Controls.Add(ckNoHints);

        // ---- Imagem: paleta de cores e intensidade do bloom ----
        var gbImage = new GroupBox { Text = T("Imagem"), Bounds = new Rectangle(8, 480, 396, 52) };
        t.Controls.Add(gbImage);
        gbImage.Controls.Add(L(T("Cores:"), 12, 24));
        cbColor = new ComboBox { Location = new Point(66, 20), Width = 126, DropDownStyle = ComboBoxStyle.DropDownList };
        cbColor.Items.AddRange(new object[] { T("Original"), T("Type 4 - dia") });
        gbImage.Controls.Add(cbColor);
        cbColor.SelectedIndex = Math.Max(0, Math.Min(ColorId.Length - 1, GetInt("color", 0)));
        gbImage.Controls.Add(L("Bloom:", 206, 24));
        cbBloom = new ComboBox { Location = new Point(256, 20), Width = 126, DropDownStyle = ComboBoxStyle.DropDownList };
        cbBloom.Items.AddRange(new object[] { T("Original"), T("Leve"), T("Desligado") });
        gbImage.Controls.Add(cbBloom);
        cbBloom.SelectedIndex = Math.Max(0, Math.Min(BloomPct.Length - 1, GetInt("bloom", 0)));

        // ---- HUD da corrida: modelo interno + edição por elemento (posição exata) ----
        var gbHud = new GroupBox { Text = T("HUD da corrida"), Bounds = new Rectangle(8, 104, 396, 370) };
        t.Controls.Add(gbHud);
        ckHud = new CheckBox { Text = T("Mostrar o HUD"), Location = new Point(14, 24), AutoSize = true, Checked = Get("hud", "1") == "1" };
        gbHud.Controls.Add(ckHud);
        gbHud.Controls.Add(L(T("Modelo:"), 166, 26));
        cbHud = new ComboBox { Location = new Point(234, 22), Width = 148, DropDownStyle = ComboBoxStyle.DropDownList };
        cbHud.Items.AddRange(new object[] { T("Original"), T("Estilo Type 4"), T("Personalizado") });
        gbHud.Controls.Add(cbHud);
        gbHud.Controls.Add(L(T("Elemento (marcado = visível)"), 12, 56));
        gbHud.Controls.Add(L("X", 190, 56));
        gbHud.Controls.Add(L("Y", 258, 56));
        gbHud.Controls.Add(L(T("Tam. %"), 324, 56));
        for (int i = 0; i < HudId.Length; i++)
        {
            int y = 78 + i * 28;
            // Each hud_<id> value is 'x,y,size,visible', and appending ',0,0,0' guarantees at
            // least four fields. For example, '10,20' becomes '10,20,0,0,0': x 10, y 20, size 0
            // clamped up to 50, and hidden.
            string[] v = (Get("hud_" + HudId[i], "0,0,100,1") + ",0,0,0").Split(',');
            ckEl[i] = new CheckBox { Text = T(HudLbl[i]), Location = new Point(14, y), Size = new Size(170, 22), Checked = v[3] != "0" };
            // X and Y are offsets in 1280 x 720 screen pixels, bounded by the screen size. Size is
            // a percentage from 50 to 200 in steps of 5.
            nudX[i] = HudNum(188, y, -1280, 1280, v[0], 0, 10);
            nudY[i] = HudNum(256, y, -720, 720, v[1], 0, 10);
            nudS[i] = HudNum(324, y, 50, 200, v[2], 100, 5);
            gbHud.Controls.AddRange(new Control[] { ckEl[i], nudX[i], nudY[i], nudS[i] });
        }
        ckR4Laps = new CheckBox { Text = T("Tempos de volta em lista, sem a barra"), Location = new Point(14, 272), AutoSize = true, Checked = Get("r4laps", "0") == "1" };
        gbHud.Controls.Add(ckR4Laps);
        // When no value is saved, the three 'bare' boxes start checked only if the saved HUD
        // preset is the Type4 one, index 1.
        ckSpeedBare = new CheckBox { Text = T("Velocímetro sem o fundo azul"), Location = new Point(14, 292), AutoSize = true, Checked = Get("speedbare", GetInt("hudpreset", 0) == 1 ? "1" : "0") == "1" };
        gbHud.Controls.Add(ckSpeedBare);
        ckRankBare = new CheckBox { Text = T("Posição sem o fundo azul"), Location = new Point(14, 312), AutoSize = true, Checked = Get("rankbare", GetInt("hudpreset", 0) == 1 ? "1" : "0") == "1" };
        gbHud.Controls.Add(ckRankBare);
        ckTimeBare = new CheckBox { Text = T("Aviso de tempo sem o fundo azul"), Location = new Point(14, 332), AutoSize = true, Checked = Get("timebare", GetInt("hudpreset", 0) == 1 ? "1" : "0") == "1" };
        gbHud.Controls.Add(ckTimeBare);
        gbHud.Controls.Add(new Label { Text = T("X move para a direita e Y para cima (tela de 1280 x 720)."), Location = new Point(14, 352), Size = new Size(370, 16), ForeColor = Color.DimGray });
        // The saved preset is selected before the FillHud handler is attached, so loading it keeps
        // the saved per-element values instead of overwriting them.
        cbHud.SelectedIndex = Math.Max(0, Math.Min(2, GetInt("hudpreset", 0)));
        cbHud.SelectedIndexChanged += (s, e) => FillHud(cbHud.SelectedIndex);
        // Any user edit switches the preset to custom, index 2. The flag guards both FillHud's own
        // writes and the re-entry from setting the index, which calls FillHud(2) and does nothing.
        EventHandler custom = (s, e) => { if (!hudFilling) { hudFilling = true; cbHud.SelectedIndex = 2; hudFilling = false; } };
        for (int i = 0; i < HudId.Length; i++) { nudX[i].ValueChanged += custom; nudY[i].ValueChanged += custom; nudS[i].ValueChanged += custom; ckEl[i].CheckedChanged += custom; }
        ckR4Laps.CheckedChanged += custom; ckSpeedBare.CheckedChanged += custom; ckRankBare.CheckedChanged += custom; ckTimeBare.CheckedChanged += custom;
    }

    // Câmera de perseguição: modelo do Type 4, do GT3 ou os valores do próprio jogo, com ajuste fino
    void BuildCamera(TabPage t)
    {
        var gbC = new GroupBox { Text = T("Câmera de perseguição"), Bounds = new Rectangle(8, 8, 396, 60) };
        t.Controls.Add(gbC);
        gbC.Controls.Add(L(T("Modelo:"), 12, 28));
        cbCam = new ComboBox { Location = new Point(110, 24), Width = 272, DropDownStyle = ComboBoxStyle.DropDownList };
        cbCam.Items.AddRange(new object[] { T("Original"), "Ridge Racer Type 4", "Gran Turismo 3", T("Personalizado") });
        gbC.Controls.Add(cbCam);
        var gbP = new GroupBox { Text = T("Posição e lente"), Bounds = new Rectangle(8, 74, 396, 138) };
        var gbW = new GroupBox { Text = T("Movimento nas curvas"), Bounds = new Rectangle(8, 218, 396, 138) };
        t.Controls.Add(gbP); t.Controls.Add(gbW);
        for (int i = 0; i < CamKey.Length; i++)
        {
            // The first four fields go into the position group and the rest into the movement
            // group, in rows 27 px apart starting at y 24.
            var gb = i < 4 ? gbP : gbW;
            int y = 24 + (i % 4) * 27;
            // The limits, step and decimal places come from the matching CamRange row.
            nudCam[i] = new NumericUpDown { Location = new Point(300, y), Width = 82, Minimum = CamRange[i, 0], Maximum = CamRange[i, 1], Increment = CamRange[i, 2], DecimalPlaces = (int)CamRange[i, 3] };
            gb.Controls.Add(nudCam[i]);
            gb.Controls.Add(L(T(CamLbl[i]), 12, y + 3));
        }
        var camNote = new Label { Text = T("Os valores somam à câmera original de cada carro. Zero em giro, deslize e inclinação lateral desliga o movimento. A câmera de para-choque não muda."),
            Location = new Point(10, 362), Size = new Size(390, 48), ForeColor = Color.DimGray };
        t.Controls.Add(camNote);
        // The default note text is kept so the handler can restore it when a preset other than 1
        // or 2 is chosen.
        string camNoteText = camNote.Text;
        cbCam.SelectedIndexChanged += (s, e) => camNote.Text = cbCam.SelectedIndex == 1 || cbCam.SelectedIndex == 2
            ? T("Type 4 e Gran Turismo 3 usam a conta de câmera de cada jogo. Os valores acima são só uma aproximação: mexer neles passa para Personalizado.")
            : camNoteText;
        // camCustom must be loaded before FillCamera reads it for the custom preset.
        camCustom = Get("camcustom", "");
        // An unknown campreset gives -1 and falls back to the first preset.
        int preset = Math.Max(0, Array.IndexOf(CamId, Get("campreset", "original")));
        FillCamera(0); FillCamera(preset);     // valores do Original por baixo; o Personalizado só sobrescreve as chaves que guardou
        // Setting the index here fires only the note handler. The fill handler is attached
        // afterwards, so the values filled above stay.
        cbCam.SelectedIndex = preset;
        // If custom is chosen while nothing is stored yet, FillCamera finds no valid pairs and
        // leaves the current values. Those values are then stored as the custom set.
        cbCam.SelectedIndexChanged += (s, e) => { if (camFilling) return; FillCamera(cbCam.SelectedIndex); if (cbCam.SelectedIndex == 3 && camCustom == "") camCustom = CameraValues(); };
        // An edit switches the combo to custom while camFilling is set, so the index handler
        // returns without refilling and the edited value stays. camCustom is then rebuilt from all
        // the fields.
        foreach (var n in nudCam) { EventHandler ed = (s, e) => { if (camFilling) return;
            camFilling = true; cbCam.SelectedIndex = 3; camFilling = false; camCustom = CameraValues(); }; n.ValueChanged += ed; }
    }
    /// <summary>
    /// Writes preset values into the fields with camFilling set, so the field handlers ignore the
    /// writes. Presets 0 to 2 come from CamPreset. Preset 3 applies only the valid pairs in
    /// camCustom and leaves the other fields as they were.
    /// </summary>
    void FillCamera(int preset)
    {
        camFilling = true;
        if (preset < 3) for (int i = 0; i < CamKey.Length; i++) nudCam[i].Value = CamPreset[preset, i];
        else
        {
            foreach (string p in camCustom.Split(','))
            {
                string[] kv = p.Split('=');
                int k = Array.IndexOf(CamKey, kv[0]);
                decimal v;
                // Pairs with an unknown key, no '=' or no parsable number are skipped. Numbers use
                // invariant culture and are clamped, so 'fov=200' sets 120 and 'back=abc' changes
                // nothing.
                if (k >= 0 && kv.Length == 2 && decimal.TryParse(kv[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v))
                    nudCam[k].Value = Math.Max(nudCam[k].Minimum, Math.Min(nudCam[k].Maximum, v));
            }
        }
        camFilling = false;
    }
    /// <summary>
    /// Returns all fields as key=value pairs joined by commas, in CamKey order. Invariant culture
    /// makes the decimal mark a dot, so FillCamera can read the string back.
    /// </summary>
    string CameraValues()
    {
        List<string> parts = new List<string>();
        for (int i = 0; i < CamKey.Length; i++) parts.Add(CamKey[i] + "=" + nudCam[i].Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        return string.Join(",", parts.ToArray());
    }
    /// <summary>
    /// Creates one HUD number box. Text that is not an integer gives def, and the result is clamped
    /// to the range; for example, '9999' for Y becomes 720.
    /// </summary>
    static NumericUpDown HudNum(int x, int y, int min, int max, string text, int def, int step)
    {
        int v;
        if (!int.TryParse(text, out v)) v = def;
        return new NumericUpDown { Location = new Point(x, y), Width = 60, Minimum = min, Maximum = max, Increment = step, Value = Math.Max(min, Math.Min(max, v)) };
    }
    /// <summary>
    /// Loads preset 0 (all offsets zero) or preset 1 (the Type4 offsets) into every row, at 100%
    /// size and visible. Preset 2, or a call made during another fill, returns at once.
    /// </summary>
    void FillHud(int preset)
    {
        if (hudFilling || preset > 1) return;
        hudFilling = true;
        for (int i = 0; i < HudId.Length; i++)
        {
            nudX[i].Value = preset == 1 ? Type4[i, 0] : 0;
            nudY[i].Value = preset == 1 ? Type4[i, 1] : 0;
            nudS[i].Value = 100;
            ckEl[i].Checked = true;
        }
        // The list-style laps and the three bare options are on only for preset 1.
        ckR4Laps.Checked = preset == 1; ckSpeedBare.Checked = preset == 1; ckRankBare.Checked = preset == 1; ckTimeBare.Checked = preset == 1;
        hudFilling = false;
    }
    /// <summary>
    /// Formats a row as 'x,y,size,visible', the format BuildMods reads back. For example, the rank
    /// row under preset 1 gives '0,65,100,1'.
    /// </summary>
    string HudItem(int i) { return (int)nudX[i].Value + "," + (int)nudY[i].Value + "," + (int)nudS[i].Value + "," + (ckEl[i].Checked ? 1 : 0); }
    /// <summary>
    /// Builds the XW_HUD value: 'hud=0' when the HUD is off, otherwise the set flags followed by
    /// the rows that differ from '0,0,100,1', all joined by ';'. Under preset 1 the rows added are
    /// rank=0,65,100,1, speed=0,-490,100,1 and map=0,-215,100,1.
    /// </summary>
    string HudEnv()
    {
        if (!ckHud.Checked) return "hud=0";
        List<string> parts = new List<string>();
        if (ckR4Laps.Checked) parts.Add("r4laps=1");
        if (ckSpeedBare.Checked) parts.Add("speedbare=1");
        if (ckRankBare.Checked) parts.Add("rankbare=1");
        if (ckTimeBare.Checked) parts.Add("timebare=1");
        for (int i = 0; i < HudId.Length; i++) if (HudItem(i) != "0,0,100,1") parts.Add(HudId[i] + "=" + HudItem(i));
        return string.Join(";", parts.ToArray());
    }

    /// <summary>
    /// The custom width and height boxes are enabled only for the last size entry, and the
    /// percentage slider only for the automatic one. The info line shows the aspect width times the
    /// factor by 720 times the factor; for example, 1680 at 2x gives 3360 x 1440.
    /// </summary>
    void UpdateAdvancedState()
    {
        bool custom = cbRes.SelectedIndex == ResNames.Length - 1;
        bool auto = cbRes.SelectedIndex == 0;
        nudW.Enabled = nudH.Enabled = custom;
        tbPct.Enabled = auto;
        int rw = Aspects[cbAspect.SelectedIndex].W, sc = cbScale.SelectedIndex + 1;
        lbInfo.Text = T("Renderização interna: ") + (rw * sc) + " x " + (720 * sc) + " px";
    }

    // ---- salva configurações (chamado ao jogar, ao trocar o idioma e ao fechar o launcher) ----
    void SaveCfg()
    {
        // The file is rebuilt from the controls each time, so only the keys listed here survive a
        // save. kbmver=2 tells DropOldKeyDefaults that the bindings are already migrated.
        var lines = new List<string> {
            "app=" + lbApp.Text, "profile=" + CurProfile(), "showname=" + (ckShowName.Checked ? 1 : 0),
            "scale=" + (cbScale.SelectedIndex + 1), "winpct=" + tbPct.Value,
            "aspect=" + cbAspect.SelectedIndex, "winres=" + cbRes.SelectedIndex, "winw=" + (int)nudW.Value, "winh=" + (int)nudH.Value,
            "fullscreen=" + (ckFull.Checked ? 1 : 0), "vsync=" + (ckVsync.Checked ? 1 : 0),
            "filter=" + (cbFilter.SelectedIndex == 1 ? "nearest" : "linear"),
            "aberration=" + (ckAberr.Checked ? 1 : 0), "touchhud=" + (ckTouch.Checked ? 1 : 0), "drawdist=" + DistValues[cbDist.SelectedIndex], "kbmver=2", "audio=" + (ckAudio.Checked ? 1 : 0),
            "pad=" + (ckPad.Checked ? 1 : 0), "padDead=" + tbDead.Value,
            "fps=" + FpsVal(), "kbm=" + (ckKbm.Checked ? 1 : 0), "prof=" + (ckProf.Checked ? 1 : 0) };
        // Math.Max turns the -1 index of a combo with no selection into the first entry.
        lines.Add("lang=" + I18n.Codes[Math.Max(0, cbLang.SelectedIndex)]);
        lines.Add("glang=" + GLangCode[Math.Max(0, cbGLang.SelectedIndex)]);
        lines.Add("noads=" + (ckNoAds.Checked ? 1 : 0));
        lines.Add("nowait=" + (ckNoWait.Checked ? 1 : 0));
        lines.Add("nohints=" + (ckNoHints.Checked ? 1 : 0));
        lines.Add("hud=" + (ckHud.Checked ? 1 : 0));
        lines.Add("hudpreset=" + cbHud.SelectedIndex);
        lines.Add("r4laps=" + (ckR4Laps.Checked ? 1 : 0));
        lines.Add("speedbare=" + (ckSpeedBare.Checked ? 1 : 0));
        lines.Add("rankbare=" + (ckRankBare.Checked ? 1 : 0));
        lines.Add("timebare=" + (ckTimeBare.Checked ? 1 : 0));
        lines.Add("color=" + cbColor.SelectedIndex);
        lines.Add("bloom=" + cbBloom.SelectedIndex);
        for (int i = 0; i < HudId.Length; i++) lines.Add("hud_" + HudId[i] + "=" + HudItem(i));
        lines.Add("campreset=" + CamId[Math.Max(0, cbCam.SelectedIndex)]);
        lines.Add("camcustom=" + camCustom);
        for (int a = 0; a < ActId.Length; a++) {
            // Bindings are written from Tag, which holds the raw name, not the text shown in the
            // box.
            lines.Add("bind_" + ActId[a] + "=" + txKey[a,0].Tag);
            lines.Add("bind_" + ActId[a] + "2=" + txKey[a,1].Tag);
            if (cbBtn[a] != null) lines.Add("btn_" + ActId[a] + "=" + cbBtn[a].SelectedItem);
        }
        // A failed write is ignored, so it does not stop a close or a launch.
        try { File.WriteAllLines(cfgFile, lines); } catch { }
    }
    /// <summary>
    /// Copies a folder tree recursively, overwriting files with the same name and skipping *.tmp
    /// files at every level.
    /// </summary>
    static void CopyDir(string src, string dst) {
        Directory.CreateDirectory(dst);
        foreach (string f in Directory.GetFiles(src))
            if (!f.EndsWith(".tmp", StringComparison.OrdinalIgnoreCase)) File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);   // .tmp é escrita atômica em andamento
        foreach (string d in Directory.GetDirectories(src)) CopyDir(d, Path.Combine(dst, Path.GetFileName(d)));
    }
    void Backup()
    {
        string prof = CurProfile();
        string src = SaveDir(prof);
        // For the default profile only top-level files count and are copied, because its
        // subfolders are the other profiles. A named profile includes its subfolders.
        string[] existing = Directory.Exists(src) ? Directory.GetFiles(src, "*", prof == "" ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories) : new string[0];
        // If the profile folder is empty or missing, no backup folder is created.
        if (existing.Length == 0) { lbSt.Text = T("Nada para salvar: o perfil ainda não tem arquivos."); return; }
        // Folders are named <profile>_yyyyMMdd_HHmmss, with 'padrao' for the default profile. Two
        // backups made within the same second share one folder, and the later copy overwrites the
        // earlier one.
        string bkp = Path.Combine(bakRoot, (prof == "" ? "padrao" : prof) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
        Directory.CreateDirectory(bkp);
        foreach (string f in Directory.GetFiles(src))
            if (!f.EndsWith(".tmp", StringComparison.OrdinalIgnoreCase)) File.Copy(f, Path.Combine(bkp, Path.GetFileName(f)), true);         // .tmp é escrita atômica em andamento
        if (prof != "") foreach (string d in Directory.GetDirectories(src)) CopyDir(d, Path.Combine(bkp, Path.GetFileName(d)));
        lbSt.Text = T("Backup criado: ") + Path.GetFileName(bkp);
    }
    void Restore()
    {
        // Creating bakRoot first lets the folder dialog start there even before any backup exists.
        Directory.CreateDirectory(bakRoot);
        using (var fbd = new FolderBrowserDialog { SelectedPath = bakRoot, Description = T("Escolha a pasta de backup a restaurar no perfil atual") })
        {
            if (fbd.ShowDialog() != DialogResult.OK) return;
            // Replacing the save needs a second confirmation that names the current profile text.
            if (MessageBox.Show(T("Substituir o save do perfil '") + cbProf.Text + T("' por este backup?"), T("Restaurar"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
            string dst = SaveDir(CurProfile());
            Directory.CreateDirectory(dst);
            // Only top-level files are removed first, so subfolders of the target are kept; for
            // the default profile those are the other profiles. CopyDir then copies the whole
            // chosen folder, subfolders included.
            foreach (string f in Directory.GetFiles(dst)) File.Delete(f);   // limpa antes de restaurar
            CopyDir(fbd.SelectedPath, dst);
            lbSt.Text = T("Restaurado de: ") + Path.GetFileName(fbd.SelectedPath);
        }
    }
    /// <summary>
    /// Maps the fps combo index to the number that is saved and exported, with 0 meaning unlimited.
    /// The order must match the items in BuildAdvanced.
    /// </summary>
    string FpsVal() { int[] v = { 30, 60, 90, 120, 144, 165, 240, 0 }; return v[Math.Max(0, cbFps.SelectedIndex)].ToString(); }

    /// <summary>
    /// Extracts the chosen IPA's .app bundle into dir\game on the UI thread and points lbApp at it.
    /// Unlike ExtractIpa, it asks before replacing an existing copy and reports problems in message
    /// boxes instead of throwing.
    /// </summary>
    void ImportIpa()
    {
        string ipa;
        using (var ofd = new OpenFileDialog { Title = T("Selecione o IPA do Ridge Racer Slipstream v2.5.4"), Filter = T("IPA (*.ipa)|*.ipa|Todos os arquivos|*.*") })
        {
            if (ofd.ShowDialog() != DialogResult.OK) return;
            ipa = ofd.FileName;
        }
        // lbApp doubles as the progress display during extraction. oldTitle restores it in finally
        // on every exit except success, where oldTitle is set to null.
        string oldTitle = lbApp.Text;
        // Any exception from opening or extracting the archive is shown in a message box, and
        // finally re-enables the form whichever way the block ends.
        try
        {
            Cursor = Cursors.WaitCursor;
            // Disabling the form blocks input, while DoEvents below keeps it repainting.
            Enabled = false;
            using (ZipArchive z = ZipFile.OpenRead(ipa))
            {
                // Acha a pasta .app dentro de Payload/
                string appPath = null;
                foreach (ZipArchiveEntry e in z.Entries)
                {
                    string fn = e.FullName;
                    if (!fn.StartsWith("Payload/", StringComparison.OrdinalIgnoreCase)) continue;
                    int sl = fn.IndexOf('/', 8);
                    if (sl < 0) continue;
                    string pre = fn.Substring(0, sl + 1);
                    if (pre.EndsWith(".app/", StringComparison.OrdinalIgnoreCase) &&
                        z.GetEntry(pre + "Info.plist") != null) { appPath = pre; break; }
                }
                if (appPath == null)
                {
                    MessageBox.Show(T("Este arquivo não parece um IPA válido (não há Payload/*.app com Info.plist)."), "Ridge Racer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Removes 'Payload/' (8 characters) and the final slash. For example,
                // 'Payload/X.app/' has length 14, and Substring(8, 5) gives 'X.app'.
                string appName = appPath.Substring(8, appPath.Length - 9);
                string gameDir = Path.Combine(dir, "game");
                string final = Path.GetFullPath(Path.Combine(gameDir, appName));
                // Como no ExtractIpa, um nome que sai de game\ é recusado antes de apagar algo.
                if (!final.StartsWith(Path.GetFullPath(gameDir) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    MessageBox.Show(T("Este arquivo não parece um IPA válido (não há Payload/*.app com Info.plist)."), "Ridge Racer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The old copy is deleted only after the user confirms. Answering no keeps it and
                // ends the import.
                if (Directory.Exists(final))
                {
                    if (MessageBox.Show(T("Já existe um jogo extraído em:\n") + final + T("\n\nSubstituir? (os saves em save\\ não são afetados)"),
                        "Ridge Racer", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                    Directory.Delete(final, true);
                }
                int total = 0;
                // Only entries with a file name are counted, so folder entries are left out of
                // both the total and the loop below.
                foreach (ZipArchiveEntry e in z.Entries) if (e.FullName.StartsWith(appPath, StringComparison.Ordinal) && e.Name != "") total++;
                int done = 0;
                string rootFull = final.EndsWith(Path.DirectorySeparatorChar.ToString()) ? final : final + Path.DirectorySeparatorChar;
                foreach (ZipArchiveEntry e in z.Entries)
                {
                    if (!e.FullName.StartsWith(appPath, StringComparison.Ordinal) || e.Name == "") continue;
                    string outp = Path.GetFullPath(Path.Combine(final, e.FullName.Substring(appPath.Length).Replace('/', Path.DirectorySeparatorChar)));
                    if (!outp.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase)) continue;   // entrada malformada foge do destino
                    Directory.CreateDirectory(Path.GetDirectoryName(outp));
                    e.ExtractToFile(outp, true);
                    // Every 50 files the label shows the percentage, and DoEvents lets the
                    // disabled form repaint.
                    if (++done % 50 == 0)
                    {
                        lbApp.Text = T("Extraindo... ") + (done * 100 / Math.Max(1, total)) + "%";
                        Application.DoEvents();
                    }
                }
                lbApp.Text = final;
                // The new path is saved at once, so it is kept even if the launcher is closed
                // without playing.
                SaveCfg();
                MessageBox.Show(T("Jogo extraído em:\n") + final, "Ridge Racer Slipstream", MessageBoxButtons.OK, MessageBoxIcon.Information);
                oldTitle = null;
            }
        }
        catch (Exception e)
        {
            MessageBox.Show(T("Falha ao importar o IPA:\n") + e.Message, "Ridge Racer", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally { Enabled = true; Cursor = Cursors.Default; if (oldTitle != null) lbApp.Text = oldTitle; }
    }

    void Play()
    {
        // Resolves the game folder, makes sure it is built and saves the settings. It then starts
        // ridgeracer.exe with the folder as its quoted argument and closes the launcher.
        string exe = Path.Combine(dir, "ridgeracer.exe");
        string app = lbApp.Text;
        // A relative saved path is taken as relative to the launcher folder.
        if (!Path.IsPathRooted(app)) app = Path.Combine(dir, app);
        if (!Directory.Exists(app))
        {
            MessageBox.Show(T("Pasta do jogo não encontrada. Use \"Importar IPA...\" ou \"Pasta...\" para selecionar a pasta RidgeRacerWithStickers.app."), "Ridge Racer Slipstream", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        // Nothing is saved or launched when the build fails or is cancelled.
        if (!BuildGame(app)) return;
        SaveCfg();
        // UseShellExecute must be false for EnvironmentVariables to reach the child process. The
        // collection starts from this process's environment, so only the keys set below change.
        var si = new ProcessStartInfo(exe, "\"" + app + "\"")
        {
            WorkingDirectory = dir, UseShellExecute = false, CreateNoWindow = false
        };
        var ev = si.EnvironmentVariables;
        // The height is fixed at 720 and the width follows the aspect. For example, 21:9 sends
        // 1680 x 720, and RR_SCALE multiplies both.
        ev["RR_W"] = Aspects[cbAspect.SelectedIndex].W.ToString();
        ev["RR_H"] = "720";
        ev["RR_SCALE"] = (cbScale.SelectedIndex + 1).ToString();
        // Most options are sent under both an XW_ and an RR_ name with the same value.
        ev["XW_FILTER"] = ev["RR_FILTER"] = cbFilter.SelectedIndex == 1 ? "nearest" : "linear";
        ev["XW_FULLSCREEN"] = ev["RR_FULLSCREEN"] = ckFull.Checked ? "1" : "0";
        ev["XW_VSYNC"] = ev["RR_VSYNC"] = ckVsync.Checked ? "1" : "0";
        ev["XW_FPS"] = ev["RR_FPS"] = FpsVal();
        // These flags are the inverse of their boxes: a checked box sends 0. For example, keeping
        // ad removal on sends XW_KEEPADS=0.
        ev["XW_NOABERR"] = ckAberr.Checked ? "0" : "1";
        ev["XW_DRAWDIST"] = DistValues[cbDist.SelectedIndex];
        ev["XW_TOUCHHUD"] = ckTouch.Checked ? "1" : "0";
        ev["XW_KEEPADS"] = ckNoAds.Checked ? "0" : "1";
        ev["XW_KEEPWAIT"] = ckNoWait.Checked ? "0" : "1";
        ev["XW_KEEPHINTS"] = ckNoHints.Checked ? "0" : "1";
        ev["XW_HUD"] = HudEnv();
        ev["XW_COLOR"] = ColorId[Math.Max(0, cbColor.SelectedIndex)];
        ev["XW_BLOOM"] = BloomPct[Math.Max(0, cbBloom.SelectedIndex)];
        ev["XW_CAM_PRESET"] = CamId[Math.Max(0, cbCam.SelectedIndex)];
        // The custom camera values are sent with every preset, not only with custom.
        ev["XW_CAM"] = camCustom;
        // No language variable is set for the automatic entry.
        if (GLangCode[Math.Max(0, cbGLang.SelectedIndex)] != "") ev["XW_LANG"] = ev["RR_LANG"] = GLangCode[cbGLang.SelectedIndex];
        if (ckProf.Checked) { ev["XW_PROF"] = ev["RR_PROF"] = "1"; }
        int wm = cbRes.SelectedIndex;       // resolução da janela: automática / valor fixo / personalizada
        // Index 0 sends a screen percentage, the last index sends the custom size, and any other
        // index sends its ResSizes row; for example, index 4 sends 1920 x 1080.
        if (wm == 0) { ev["XW_WINPCT"] = ev["RR_WINPCT"] = tbPct.Value.ToString(); }
        else if (wm == ResNames.Length - 1) { ev["XW_WINW"] = ev["RR_WINW"] = ((int)nudW.Value).ToString(); ev["XW_WINH"] = ev["RR_WINH"] = ((int)nudH.Value).ToString(); }
        else { ev["XW_WINW"] = ev["RR_WINW"] = ResSizes[wm, 0].ToString(); ev["XW_WINH"] = ev["RR_WINH"] = ResSizes[wm, 1].ToString(); }
        if (!ckAudio.Checked) { ev["XW_NOAUDIO"] = ev["RR_NOAUDIO"] = "1"; }
        ev["XW_KBM"] = ev["RR_KBM"] = ckKbm.Checked ? "1" : "0";
        for (int i = 0; i < ActId.Length; i++)
        {
            // Binds are read from Tag. Each action also gets a second-key variable with the suffix
            // 2, and a button variable when it has a combo.
            ev["RR_BIND_" + ActId[i]] = ev["XW_BIND_" + ActId[i]] = (string)txKey[i, 0].Tag;
            ev["RR_BIND_" + ActId[i] + "2"] = ev["XW_BIND_" + ActId[i] + "2"] = (string)txKey[i, 1].Tag;
            if (cbBtn[i] != null) ev["RR_BTN_" + ActId[i]] = ev["XW_BTN_" + ActId[i]] = (string)cbBtn[i].SelectedItem;
        }
        ev["XW_PAD"] = ev["RR_PAD"] = ckPad.Checked ? "1" : "0";
        // The deadzone is sent as a fraction in invariant culture; for example, 18 becomes 0.18.
        ev["XW_PADDEAD"] = ev["RR_PADDEAD"] = (tbDead.Value / 100.0).ToString(System.Globalization.CultureInfo.InvariantCulture);
        string prof = CurProfile();
        if (prof != "")     // nome já limpo por Clean (caractere inválido no Windows vira '_')
        {
            // The profile name selects the save folder in the game. It is sent as the player name
            // as well only when the show-name box is checked.
            ev["XW_PROFILE"] = ev["RR_PROFILE"] = prof;
            if (ckShowName.Checked) ev["XW_PLAYER"] = ev["RR_PLAYER"] = prof;
        }
        // The launcher closes right after starting the game, and FormClosing saves the settings
        // once more.
        Process.Start(si);
        Close();
    }
}
