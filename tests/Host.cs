using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// The scenes share the game's static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
    // Starts the built program in a new temporary folder, from a saved game where one is given, plays the
    // commands (separated by ';') and returns what it printed and what it saved.
    public static (string output, string saved) Play(string save, string commands, string lang = "en_US.UTF-8")
    {
        string dir = Directory.CreateTempSubdirectory("game").FullName, prefs = Path.Combine(dir, "PlayerPrefs.txt");
        if (save != null) File.WriteAllText(prefs, save);
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Game.dll"))
        {
            WorkingDirectory = dir,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["LANG"] = lang;
        using Process game = Process.Start(start);
        game.StandardInput.Write(string.Join("\n", commands.Split(';').Select(c => c.Trim())) + "\n");
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        Assert.Equal(0, game.ExitCode);
        string saved = File.Exists(prefs) ? File.ReadAllText(prefs) : null;
        Directory.Delete(dir, true);
        return (output, saved);
    }

    // Each part is printed, in this order.
    public static void Seen(string output, params string[] parts)
    {
        int at = 0;
        foreach (string part in parts)
        {
            int found = output.IndexOf(part, at, StringComparison.Ordinal);
            Assert.True(found >= 0, $"'{part}' not printed after position {at} in:\n{output}");
            at = found + part.Length;
        }
    }
}
