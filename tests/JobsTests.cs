/*
 * Drives the launcher window through calls on Ui to check its jobs: importing an .ipa or picking a
 * folder as the game, cleaning profile names, and opening, backing up and restoring a profile's
 * save folder. Each test opens its own window. The import, folder and restore steps pass a click
 * together with the values given to Ui.Answer, and compare the messages it returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class JobsTests
{
    [Fact]
    public void ProfileNoteIsTranslated()
    {
        // The note must match exactly, including the line break between its two sentences.
        var note = Ui.Find(Ui.Open(), "The name replaces \"Player\" in the menu (up to 16 characters).\nEach profile has its own save.");
        Assert.NotNull(note);
    }

    [Fact]
    public void ImportIpaExtractsTheAppUnderGameAndAsksBeforeReplacingIt()
    {
        string ipa = Game.Ipa(Game.Armv7), final = Path.Combine(Ui.Dir, "game", "RidgeRacerWithStickers.app");
        // A folder left over from an earlier run would turn the first import into the replace
        // prompt.
        if (Directory.Exists(final)) Directory.Delete(final, true);
        var f = Ui.Open();
        Action import = () => Ui.Raise(Ui.Find(f, "Import IPA..."), "OnClick", EventArgs.Empty);
        // The first import answered with OK expects exactly one message, and it names the final
        // folder under game.
        Assert.Equal(new[] { "Game extracted to:\n" + final }, Ui.Answer(import, ipa, DialogResult.OK));
        Assert.Equal(Game.Armv7, File.ReadAllBytes(Path.Combine(final, "RidgeRacerWithStickers")));
        Assert.Equal(final, Ui.Get<Label>(f, "lbApp").Text);
        // The chosen folder must also be written to launcher.ini as an app= line.
        Assert.Contains("app=" + final, File.ReadAllLines(Path.Combine(Ui.Dir, "launcher.ini")));

        // This marker file shows whether the second import, declined with No, left the extracted
        // folder untouched.
        File.WriteAllText(Path.Combine(final, "mine"), "");
        Assert.Equal(new[] { "A game has already been extracted at:\n" + final + "\n\nReplace it? (saves in save\\ are not affected)" },
            Ui.Answer(import, ipa, DialogResult.No));
        Assert.True(File.Exists(Path.Combine(final, "mine")));
    }

    [Fact]
    public void FolderPicksTheGameFolder()
    {
        string app = Game.App();
        var f = Ui.Open();
        Ui.Answer(() => Ui.Raise(Ui.Find(f, "Folder..."), "OnClick", EventArgs.Empty), app);
        Assert.Equal(app, Ui.Get<Label>(f, "lbApp").Text);
    }

    [Fact]
    public void ProfileNamesAreCleanedAndTheDefaultLabelIsTheSaveRoot()
    {
        // Cleaning trims and works per character: " a:b " loses its spaces and its colon becomes
        // _. Each of the six characters ; * ? " < > in "x;y*?\"<>" becomes _, so the length stays
        // 8.
        Assert.Equal("a_b", Ui.Call(null, "Clean", " a:b "));
        Assert.Equal("x_y_____", Ui.Call(null, "Clean", "x;y*?\"<>"));
        var f = Ui.Open("profile=Ana");
        var cb = Ui.Get<ComboBox>(f, "cbProf");
        Assert.Equal("Ana", Ui.Call(f, "CurProfile"));
        // "(default)" stands for the save root, which CurProfile reports as an empty string. Other
        // text is cleaned as above, so " Bo|b " gives "Bo_b".
        cb.Text = "(default)";
        Assert.Equal("", Ui.Call(f, "CurProfile"));
        cb.Text = " Bo|b ";
        Assert.Equal("Bo_b", Ui.Call(f, "CurProfile"));
    }

    [Fact]
    public void OpenSaveFolderCreatesItAndOpensIt()
    {
        string stubs = Path.GetFullPath(Path.Combine(Ui.Dir, "../../../../stubs"));
        // With the stubs folder first on PATH, any program the click starts by name is looked up
        // there first. The change stays in effect for the rest of the test process.
        Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        var f = Ui.Open("profile=Ana");
        Ui.Raise(Ui.Find(f, "Open save folder"), "OnClick", EventArgs.Empty);
        // The profile folder did not exist before the click, so the click itself must create it.
        Assert.True(Directory.Exists(Path.Combine(Ui.Dir, "save", "Ana")));
    }

    [Fact]
    public void BackupCopiesTheProfileSave()
    {
        var f = Ui.Open();
        string save = Path.Combine(Ui.Dir, "save"), baks = Path.Combine(Ui.Dir, "save_backups");
        // The tree mixes a root file, profile files, a .tmp file and a nested folder, so the
        // assertions can show what each backup keeps.
        Directory.CreateDirectory(Path.Combine(save, "Ana", "sub"));
        File.WriteAllText(Path.Combine(save, "root.sav"), "r");
        File.WriteAllText(Path.Combine(save, "Ana", "a.sav"), "a");
        File.WriteAllText(Path.Combine(save, "Ana", "a.tmp"), "t");
        File.WriteAllText(Path.Combine(save, "Ana", "sub", "b.sav"), "b");
        var cb = Ui.Get<ComboBox>(f, "cbProf");
        var st = Ui.Get<Label>(f, "lbSt");

        cb.Text = "Ana";
        Ui.Call(f, "Backup");
        string bak = Directory.GetDirectories(baks, "Ana_*").Single();
        Assert.Equal("Backup created: " + Path.GetFileName(bak), st.Text);
        // Paths are made relative by cutting off the backup folder and its separator. a.tmp is
        // absent, so it must be skipped, while the sub folder is copied.
        Assert.Equal(new[] { "a.sav", Path.Combine("sub", "b.sav") },
            Directory.GetFiles(bak, "*", SearchOption.AllDirectories).Select(p => p.Substring(bak.Length + 1)).OrderBy(p => p));

        cb.Text = "(default)";
        Ui.Call(f, "Backup");
        bak = Directory.GetDirectories(baks, "padrao_*").Single();
        // GetFileSystemEntries also lists folders, so the default backup holds root.sav alone and
        // copies no profile folder.
        Assert.Equal(new[] { "root.sav" }, Directory.GetFileSystemEntries(bak).Select(Path.GetFileName));

        cb.Text = "Empty";
        Ui.Call(f, "Backup");
        Assert.Equal("Nothing to back up: the profile has no files yet.", st.Text);
        // An empty profile creates no backup folder, so only the two made above remain.
        Assert.Equal(2, Directory.GetDirectories(baks).Length);
    }

    [Fact]
    public void RestoreReplacesTheProfileSaveWithTheBackup()
    {
        var f = Ui.Open("profile=Ana");
        string save = Path.Combine(Ui.Dir, "save", "Ana"), bak = Path.Combine(Ui.Dir, "save_backups", "Ana_1");
        Directory.CreateDirectory(save);
        Directory.CreateDirectory(bak);
        File.WriteAllText(Path.Combine(save, "old.sav"), "o");
        File.WriteAllText(Path.Combine(bak, "a.sav"), "a");
        // Exactly one confirmation, naming the profile, is expected before the backup is applied.
        Assert.Equal(new[] { "Replace the save of profile 'Ana' with this backup?" },
            Ui.Answer(() => Ui.Raise(Ui.Find(f, "Restore backup..."), "OnClick", EventArgs.Empty), bak, DialogResult.Yes));
        // old.sav is gone, so a restore replaces the folder's contents instead of merging into
        // them.
        Assert.Equal(new[] { "a.sav" }, Directory.GetFiles(save).Select(Path.GetFileName));
        Assert.Equal("Restored from: Ana_1", Ui.Get<Label>(f, "lbSt").Text);
    }
}
