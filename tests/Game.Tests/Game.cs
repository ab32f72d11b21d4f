// Drives the host the way the README's start command does: a fresh start in a scene, then typed
// commands. The scripts keep static state, so tests run one at a time.
using System.IO;
using Play;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Game.Tests
{
	public class Game
	{
		public readonly StringWriter Output = new StringWriter ();
		public readonly Host Host;

		public Game (string scene = "SelectPlayerScene")
		{
			Host = new Host (Output, scene);
		}

		public Game Run (params string[] commands)
		{
			Host.Run (commands);
			return this;
		}

		public static string Scene { get { return SceneManager.GetActiveScene ().name; } }
		public static GameObject Find (string name) { return Host.Find (name); }
		public static T Get<T> (string name) where T : class { return Host.Find (name).GetComponent<T> (); }
		public static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	}
}
