using System.Diagnostics;
using System.Globalization;

// Runs the built start as its own process in a working folder (a fresh one unless given) and
// hands back what it printed.
static class Game
{
	public static string Run(string commands, string folder = null)
	{
		folder ??= Directory.CreateTempSubdirectory("heli").FullName;
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = folder,
		};
		using var process = Process.Start(start);
		var output = process.StandardOutput.ReadToEndAsync();
		try
		{
			process.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
			process.StandardInput.Close();
		}
		catch (IOException)
		{
		}
		process.WaitForExit();
		return output.Result;
	}

	public static string[] Lines(string output, string start)
	{
		return output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray();
	}

	// The numbers at the end of a screen or find line.
	public static float[] Numbers(string line)
	{
		return line.Split(' ').Select(w => float.TryParse(w, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).Where(f => !float.IsNaN(f)).ToArray();
	}
}
