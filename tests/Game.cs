using System.Diagnostics;
using System.Globalization;

// Runs the built start as its own process in a working folder (a fresh one unless given) and
// hands back what it printed.
static class Game
{
	static Process Start(string folder)
	{
		return Process.Start(new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = folder ?? Directory.CreateTempSubdirectory("heli").FullName,
		});
	}

	public static string Run(string commands, string folder = null)
	{
		using var process = Start(folder);
		// Reading starts before writing, so the child never stalls on a full output pipe.
		var output = process.StandardOutput.ReadToEndAsync();
		// Writing throws once the start has quit, as after a quit command; the rest is simply not
		// sent.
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

	// A start kept running, for commands that depend on what it printed just before.
	public sealed class Session : IDisposable
	{
		readonly Process process = Start(null);

		// Plays the commands, then `find Main Camera`, and hands back what they printed, that line last.
		public string Send(string commands)
		{
			process.StandardInput.Write(commands.Replace("; ", "\n") + "\nfind Main Camera\n");
			process.StandardInput.Flush();
			var output = "";
			// Blocks until the Main Camera line comes.
			for (string line = ""; !line.StartsWith("Main Camera");)
				output += (line = process.StandardOutput.ReadLine()) + "\n";
			return output;
		}

		public void Dispose()
		{
			process.StandardInput.Close();
			process.WaitForExit();
			process.Dispose();
		}
	}

	public static string[] Lines(string output, string start)
	{
		return output.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray();
	}

	public const string Battle = "tap 624 366; wait 0.1", Fire = "tap 738 380", Rockets = "tap 60 83", Gun = "tap 60 139", Pause = "tap 768 35";

	// The drag that turns the battle's camera (at 0,2,0), as `find Main Camera` gave it, to look at a point.
	public static string Aim(string cameraLine, float[] point)
	{
		// The first three numbers are the position, the rest the angles.
		var euler = Numbers(cameraLine).Skip(3).ToArray();
		double yaw = Math.Atan2(point[0], point[2]) * 180 / Math.PI, pitch = Math.Atan2(point[1] - 2, Math.Sqrt(point[0] * point[0] + point[2] * point[2])) * 180 / Math.PI;
		// Yaw 10 against a camera at 350 turns by 20; euler x 350 counts as -10.
		double turn = (yaw - euler[1] + 540) % 360 - 180, lift = pitch + ((euler[0] + 180) % 360 - 180);
		// Two drag pixels per degree.
		return string.Format(CultureInfo.InvariantCulture, "drag 300 240 {0:0.##} {1:0.##}", turn * 2, -lift * 2);
	}

	// The numbers at the end of a screen or find line.
	public static float[] Numbers(string line)
	{
		// Words that aren't invariant-culture numbers are dropped.
		return line.Split(' ').Select(w => float.TryParse(w, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).Where(f => !float.IsNaN(f)).ToArray();
	}
}
