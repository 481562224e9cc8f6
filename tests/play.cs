using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the example builds it, with PlayerPrefs cleared first, or set as given.
/// </summary>
static class play {

	public static void start (string scene, params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs) {PlayerPrefs.SetInt(key, value);}
		Host.sounds.Clear();
		Host.log.Clear();
		scenes.register();
		Host.Load(scene);
		Host.Step();
	}

	public static T get<T> (string name) {
		return scenes.find(name).GetComponent<T>();
	}
}
