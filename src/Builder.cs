using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

// Falha da preparação; Code é o código de saída do '--prepare' (2 sem jogo, 3 pacote ruim, 27 o resto).
class BuildError : Exception
{
    public readonly int Code;
    public BuildError(int code, string message) : base(message) { Code = code; }
}

// Prepara o jogo: tira o código armv7 do executável do .app, traduz para C (recomp\translate)
// e compila o ridgeracer.exe (recomp\cc com recomp\runtime.c).
static class Builder
{
    public delegate void Progress(double p, string text);
    static string T(string pt) { return I18n.T(pt); }

    public static string FindGameBinary(string app)
    {
        string f = Path.Combine(app, "RidgeRacerWithStickers");
        return File.Exists(f) ? f : null;
    }

    // O carimbo guarda o SHA-256 do executável do jogo usado no último build.
    static string Stamp(string baseDir) { return Path.Combine(baseDir, "ridgeracer.stamp"); }
    static string Sha256(string file)
    {
        using (var sha = SHA256.Create()) using (var s = File.OpenRead(file)) return BitConverter.ToString(sha.ComputeHash(s));
    }

    public static bool IsBuilt(string baseDir, string app)
    {
        string bin = FindGameBinary(app);
        return bin != null && File.Exists(Path.Combine(baseDir, "ridgeracer.exe")) && File.Exists(Stamp(baseDir))
            && File.ReadAllText(Stamp(baseDir)) == Sha256(bin);
    }

    public static void Build(string baseDir, string dataDir, string app, Progress pr, Func<bool> cancel)
    {
        string recomp = Path.Combine(baseDir, "recomp");
        if (!Directory.Exists(recomp)) throw new BuildError(27, T("A pasta recomp não está ao lado do launcher. Extraia o zip do lançamento inteiro de novo."));
        string bin = FindGameBinary(app);
        if (bin == null) throw new BuildError(2, T("O executável do jogo (RidgeRacerWithStickers) não foi encontrado. Escolha o .ipa do Ridge Racer Slipstream de novo."));
        string work = Path.Combine(dataDir, "build");
        Directory.CreateDirectory(work);
        string slice = Path.Combine(work, "game.armv7"), c = Path.Combine(work, "game.c"), obj = Path.Combine(work, "game.o");
        File.WriteAllBytes(slice, Armv7(File.ReadAllBytes(bin)));

        pr(0, T("Traduzindo o código do jogo para C"));
        int rc = Run(Path.Combine(recomp, "translate"), Q(slice) + " " + Q(c), cancel);
        // 2: o tradutor não conseguiu ler funções do código
        if (rc == 2) throw new BuildError(27, T("A tradução do código do jogo falhou: algumas funções não puderam ser lidas. Este é o .ipa do Ridge Racer Slipstream?"));
        if (rc != 0) throw new BuildError(27, T("A tradução do código do jogo falhou (código ") + rc + ").");

        pr(0.6, T("Compilando"));
        if (Cc(recomp, "-c " + Q(c) + " -o " + Q(obj), cancel) != 0) throw new BuildError(27, T("A compilação falhou."));

        pr(0.85, T("Gerando o ridgeracer.exe"));
        if (Cc(recomp, Q(obj) + " " + Q(Path.Combine(recomp, "runtime.c")) + " -o " + Q(Path.Combine(baseDir, "ridgeracer.exe")), cancel) != 0)
            throw new BuildError(27, T("A geração do ridgeracer.exe falhou."));
        File.WriteAllText(Stamp(baseDir), Sha256(bin));
        pr(1, T("Jogo pronto"));
    }

    static string Q(string path) { return "\"" + path + "\""; }

    // Sem extensão no nome: no Windows vira translate.exe / cc.exe.
    static int Run(string tool, string args, Func<bool> cancel)
    {
        if (cancel()) throw new BuildError(27, T("Cancelado."));
        using (var p = Process.Start(new ProcessStartInfo(tool, args) { UseShellExecute = false, CreateNoWindow = true }))
        {
            while (!p.WaitForExit(100))
                if (cancel()) { p.Kill(); throw new BuildError(27, T("Cancelado.")); }
            return p.ExitCode;
        }
    }
    static int Cc(string recomp, string args, Func<bool> cancel)
    {
        try { return Run(Path.Combine(recomp, "cc"), args, cancel); }
        catch (Win32Exception) { throw new BuildError(27, T("O compilador não iniciou.")); }
    }

    // Fatia armv7 (CPU 12 = ARM, subtipo 9 = V7) de um Mach-O fino de 32 bits ou universal (fat,
    // cabeçalho big-endian: nfat_arch e entradas de 20 bytes com cputype, subtipo, offset e tamanho).
    static byte[] Armv7(byte[] b)
    {
        uint magic = U32(b, 0, false);
        if (magic == 0xFEEDFACE) { if (U32(b, 4, false) == 12 && U32(b, 8, false) == 9) return b; }
        else if (magic == 0xBEBAFECA)
        {
            uint n = U32(b, 4, true);
            for (long i = 0, h = 8; i < n; i++, h += 20)
            {
                if (U32(b, h, true) != 12 || U32(b, h + 4, true) != 9) continue;
                long off = U32(b, h + 8, true), size = U32(b, h + 12, true);
                if (off + size > b.Length) throw Damaged();
                byte[] s = new byte[size];
                Array.Copy(b, off, s, 0, size);
                return s;
            }
        }
        else if (magic != 0xFEEDFACF) throw Damaged();   // nem Mach-O de 64 bits (esse não tem armv7): não é Mach-O
        throw new BuildError(3, T("Esse arquivo não contém a versão armv7 do jogo."));
    }
    static uint U32(byte[] b, long o, bool big)
    {
        if (o + 4 > b.Length) throw Damaged();
        return big ? (uint)(b[o] << 24 | b[o + 1] << 16 | b[o + 2] << 8 | b[o + 3]) : BitConverter.ToUInt32(b, (int)o);
    }
    static BuildError Damaged() { return new BuildError(3, T("O executável do jogo está danificado.")); }
}
