/*
 * Builds throwaway game packages for the tests: a byte image with a single universal-header slice,
 * an .ipa zip that holds it under Payload, and a loose .app folder. It also runs Launcher.exe
 * --prepare and captures what the run prints. Each package lands in its own fresh temp folder, so
 * tests never share files through Game.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;

// Made-up game packages: a one-slice universal Mach-O in Payload/<name>.app, and Launcher.exe --prepare.
static class Game
{
    /// <summary>
    /// The image is 4160 bytes. A big-endian fat header at 0 has one entry, which points at offset
    /// 4096 with size 64. A little-endian 32-bit Mach-O header at 4096 repeats the cpu and subtype
    /// and puts ncmds at 4112. Fields that are not set stay zero.
    /// </summary>
    public static byte[] MachO(uint cpu, uint subtype, uint ncmds)
    {
        var b = new byte[4096 + 64];
        Put(b, 0, 0xCAFEBABE, true); Put(b, 4, 1, true);
        Put(b, 8, cpu, true); Put(b, 12, subtype, true); Put(b, 16, 4096, true); Put(b, 20, 64, true);
        Put(b, 4096, 0xFEEDFACE, false); Put(b, 4100, cpu, false); Put(b, 4104, subtype, false); Put(b, 4112, ncmds, false);
        return b;
    }
    public static readonly byte[] Armv7 = MachO(12, 9, 3);
    static void Put(byte[] b, int at, uint v, bool big)
    {
        byte[] x = BitConverter.GetBytes(v);
        // BitConverter follows the host byte order, so on a little-endian host this reversal
        // yields big-endian bytes.
        if (big) Array.Reverse(x);
        x.CopyTo(b, at);
    }

    public static string Temp()
    {
        // The "N" format gives 32 hex digits without hyphens, so every call gets a new, empty
        // folder.
        string d = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(d);
        return d;
    }
    // binary == null: a package without a .app.
    public static string Ipa(byte[] binary)
    {
        string ipa = Path.Combine(Temp(), "game.ipa");
        using (var z = ZipFile.Open(ipa, ZipArchiveMode.Create))
        {
            // With a null binary, Info.plist sits directly in Payload and there is no .app folder,
            // which is the "no .app" case in PrepareTests.
            string app = binary == null ? "Payload/" : "Payload/RidgeRacerWithStickers.app/";
            using (var w = new StreamWriter(z.CreateEntry(app + "Info.plist").Open())) w.Write("<plist/>");
            if (binary != null) using (var s = z.CreateEntry(app + "RidgeRacerWithStickers").Open()) s.Write(binary, 0, binary.Length);
        }
        return ipa;
    }
    public static string App()
    {
        string app = Path.Combine(Temp(), "RidgeRacerWithStickers.app");
        Directory.CreateDirectory(app);
        File.WriteAllBytes(Path.Combine(app, "RidgeRacerWithStickers"), Armv7);
        return app;
    }

    public static int Prepare(out string output, params string[] args)
    {
        var si = new ProcessStartInfo(Path.Combine(Ui.Dir, "Launcher.exe"), "--prepare " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (var p = Process.Start(si))
        {
            // Both streams are read to the end before the exit code is taken, and stdout comes
            // first in the combined text.
            output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode;
        }
    }
}
