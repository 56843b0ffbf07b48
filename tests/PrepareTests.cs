/*
 * Runs Launcher.exe --prepare as a separate process and checks its exit codes and progress output.
 * It covers a full build from an .ipa and then each failure case.
 */
using System.IO;
using System.Linq;
using Xunit;

public class PrepareTests
{
    [Fact]
    public void BuildsRidgeracerFromAnIpaThenSaysItIsPrepared()
    {
        Ui.Ini();
        // Without the stamp the build runs in full. The second call below then finds the stamp and
        // only reports.
        File.Delete(Path.Combine(Ui.Dir, "ridgeracer.stamp"));
        string ipa = Game.Ipa(Game.Armv7), data = Game.Temp(), output;
        Assert.Equal(0, Game.Prepare(out output, "--game", ipa, "--data", data));
        Assert.Contains("progress 0 Translating the game's code to C", output);
        Assert.Contains("progress 1 Game ready", output);
        Assert.True(File.Exists(Path.Combine(data, "game", "RidgeRacerWithStickers.app", "Info.plist")));
        Assert.True(File.Exists(Path.Combine(Ui.Dir, "ridgeracer.exe")));

        Assert.Equal(0, Game.Prepare(out output, "--data", data));
        // The second call passes no --game and must print nothing but this line.
        Assert.Equal("progress 1 Game already prepared", output.Trim());
    }

    [Theory]
    [InlineData(null, 2, "Choose the Ridge Racer Slipstream .ipa.")]
    [InlineData("no .app", 3, "no Payload/*.app with Info.plist")]
    [InlineData("armv7s only", 3, "does not contain the armv7 version")]
    [InlineData("cut short", 3, "The game executable is damaged.")]
    [InlineData("no load commands", 27, "some functions could not be read")]
    public void FailuresExitWithTheirCodeAndMessage(string package, int code, string message)
    {
        Ui.Ini();
        // The package label picks the binary: another subtype, zero load commands, or the image
        // cut at 4100 bytes, which ends inside the 64-byte slice that the fat header places at
        // 4096. "no .app" and null get no binary; for "no .app" that yields an .ipa with no .app
        // folder.
        byte[] bin = package == "armv7s only" ? Game.MachO(12, 11, 3) : package == "no load commands" ? Game.MachO(12, 9, 0)
            : package == "cut short" ? Game.Armv7.Take(4100).ToArray() : null;
        string output;
        // A null package leaves out --game entirely, and that must end with exit code 2.
        var args = package == null ? new[] { "--data", Game.Temp() } : new[] { "--game", Game.Ipa(bin), "--data", Game.Temp() };
        Assert.Equal(code, Game.Prepare(out output, args));
        Assert.Contains(message, output);
    }
}
