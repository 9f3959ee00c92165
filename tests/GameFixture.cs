using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new game for each test: fresh saves, the scene built by the host, commands run through it.
/// </summary>
public abstract class GameFixture
{
	protected readonly GameHost host = new GameHost();
	protected string log;

	protected GameFixture()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "test-" + System.Guid.NewGuid() + ".prefs");
		// The input a former test left is not this game's.
		foreach (var field in typeof(InputPool).GetFields())
		{
			field.SetValue(null, System.Activator.CreateInstance(field.FieldType));
		}
		log = host.Build();
	}

	/// <summary>
	/// Runs the commands, one a line, and keeps what they logged.
	/// </summary>
	protected string Run(params string[] commands)
	{
		log = string.Join("\n", commands.Select(c => host.Run(c)));
		Assert.DoesNotContain("[exception]", log);
		return log;
	}

	/// <summary>
	/// The live object whose path ends with the given one.
	/// </summary>
	protected static GameObject Find(string path)
	{
		return Engine.SceneObjects().First(go => ("/" + Engine.PathOf(go)).EndsWith("/" + path));
	}

	protected static T Find<T>(string path) where T : Component
	{
		return Find(path).GetComponent<T>();
	}
}
