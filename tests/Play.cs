using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started as the example host starts it, with its own save folder, played by moves.
/// </summary>
public abstract class Play : IDisposable
{
	readonly string folder = Directory.CreateTempSubdirectory().FullName;
	readonly Host host;

	protected Play()
	{
		Console.SetError(TextWriter.Null);
		host = new Host(folder);
	}

	protected string Do(params string[] moves)
	{
		return string.Concat(moves.Select(host.Do));
	}

	protected string Saved
	{
		get { return File.ReadAllText(Path.Combine(folder, "unlockedLevel2.dat")); }
		set { File.WriteAllText(Path.Combine(folder, "unlockedLevel2.dat"), value); }
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The texture that the object shows, or null while it is hidden.
	/// </summary>
	protected static string Shown(string name)
	{
		GUITexture gui = Get<GUITexture>(name);
		return gui.enabled ? gui.texture.name : null;
	}

	public void Dispose()
	{
		Directory.Delete(folder, true);
	}
}
