using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// Runs the built host as the player starts it, with a fresh save folder, and returns what it printed.
public static class HostRun
{
    public static string Run(string commands, string save = null, string language = null)
    {
        string dir = Directory.CreateTempSubdirectory("watersort").FullName;
        if (save != null)
        {
            Directory.CreateDirectory(Path.Combine(dir, "Save"));
            File.WriteAllText(Path.Combine(dir, "Save", "GameData.sav"), save);
        }
        return RunIn(dir, commands, language);
    }

    public static string RunIn(string dir, string commands, string language = null)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
        };
        start.Environment["UNITY_PERSISTENT_DATA_PATH"] = dir;
        if (language != null) start.Environment["LC_ALL"] = language;
        using Process host = Process.Start(start);
        var error = host.StandardError.ReadToEndAsync();
        host.StandardInput.Write(commands.Replace(';', '\n') + "\n");
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        Assert.True(host.ExitCode == 0, output + error.Result);
        return output;
    }

    // Pours bottle a into bottle b for each "a b", waiting for each pour to end.
    public static string Pours(params string[] moves) => string.Concat(moves.Select(m => "tap " + m.Replace(" ", ";tap ") + ";wait 3;"));

    // The part of the output after the last line that starts with marker.
    public static string After(string output, string marker) => output.Substring(output.LastIndexOf(marker, StringComparison.Ordinal));
}
