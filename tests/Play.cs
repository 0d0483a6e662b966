using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the start program as its own process, as a person would, and returns what it printed.</summary>
static class Play
{
	public static string Run(string script, params string[] args)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, script.Replace(';', '\n'));
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
		foreach (string a in args) start.ArgumentList.Add(a);
		start.ArgumentList.Add(file);
		using (Process p = Process.Start(start))
		{
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			File.Delete(file);
			Assert.DoesNotContain("Exception", output);
			return output;
		}
	}

	/// <summary>A fresh data folder, optionally with saved settings and store balances in it.</summary>
	public static string DataFolder(string prefsJson = null, string storeJson = null)
	{
		string dir = Path.Combine(Path.GetTempPath(), "play-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		if (prefsJson != null) File.WriteAllText(Path.Combine(dir, "prefs.json"), prefsJson);
		if (storeJson != null) File.WriteAllText(Path.Combine(dir, "store.json"), storeJson);
		return dir;
	}

	public const string TutorialSeen = "{\"tutorial\":1}";

	/// <summary>The part of the output after the last line that echoes the command.</summary>
	public static string After(string output, string command)
	{
		int at = output.LastIndexOf("> " + command, StringComparison.Ordinal);
		Assert.True(at >= 0, "no command " + command);
		return output.Substring(at);
	}

	public const string ToPlay = "frames 20;press playButtonTexture;frames 20;press skipTextureNormal;frames 10;";
}
