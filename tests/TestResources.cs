using System;
using System.IO;
using UnityEngine;

// A Resources folder of a test's own: the engine stand-in's data path points at a new temp folder
// while it lives, and goes back (the folder deleted) on Dispose.
public sealed class TestResources : IDisposable
{
	private readonly string mOldDataPath = Application.dataPath;
	private readonly string mDataPath = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N"));

	public TestResources()
	{
		Application.dataPath = mDataPath;
	}

	// The full path of a file under Resources, its folder made.
	public string FilePath(string path)
	{
		string full = Path.Combine(mDataPath, "Resources", path);
		Directory.CreateDirectory(Path.GetDirectoryName(full));
		return full;
	}

	// Writes a JSON text asset; single quotes stand for double quotes.
	public void Write(string path, string json)
	{
		File.WriteAllText(FilePath(path), json.Replace('\'', '"'));
	}

	// Copies files that the program ships (001_Lib/Resources) into the folder.
	public void Ship(params string[] paths)
	{
		foreach (string path in paths)
		{
			File.Copy(Path.Combine(GameHost.Host.FindDataPath(), "Resources", path), FilePath(path), true);
		}
	}

	public void Dispose()
	{
		Application.dataPath = mOldDataPath;
		if (Directory.Exists(mDataPath))
		{
			Directory.Delete(mDataPath, true);
		}
	}
}
