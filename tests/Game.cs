using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game afresh, with its own PlayerPrefs file, and runs its commands.</summary>
static class Game
{
	static StringWriter mOutput;

	public static void Start(string scene = "splash", params string[] prefs)
	{
		PlayerPrefs.Path = Path.GetTempFileName();
		File.WriteAllLines(PlayerPrefs.Path, prefs);
		Engine.Reset();
		Scenes.Register();
		mOutput = new StringWriter();
		Console.SetOut(mOutput);
		Engine.LoadScene(scene);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public static string Run(params string[] commands)
	{
		int start = mOutput.GetStringBuilder().Length;
		foreach (string command in commands)
		{
			Program.Command(command);
		}
		return mOutput.ToString().Substring(start);
	}

	/// <summary>From the splash through the menu's "Hard" and LoadingScene to the first frame of "testing".</summary>
	public static string Fly(params string[] prefs)
	{
		Start("splash", prefs);
		return Run("wait 7", "click Hard", "wait 0.05");
	}

	/// <summary>
	/// Flies until just after takeoff and moves the player far aside, so that no obstacle can meet it
	/// for a second; one started obstacle is kept far ahead for Hit.
	/// </summary>
	public static Enemy TakeOff(params string[] prefs)
	{
		Fly(prefs);
		Run("wait 11");
		Find("player").transform.position += new Vector3(1000, 0, 0);
		Enemy kept = UnityEngine.Object.FindObjectsOfType<Enemy>().First(e => e.player != null);
		kept.transform.parent = null;
		kept.transform.position += new Vector3(5000, 0, 5000);
		Run("wait 0.01");
		return kept;
	}

	/// <summary>Removes the enemy manager with its obstacles, so that nothing hits by chance.</summary>
	public static void Clear()
	{
		UnityEngine.Object.Destroy(Find("EnemyManager(Clone)"));
		Run("wait 0.01");
	}

	/// <summary>Puts the obstacle just ahead of the player, so that the next frame meets it.</summary>
	public static string Hit(Enemy obstacle, bool suddenDeath)
	{
		obstacle.mbSuddenDeath = suddenDeath;
		obstacle.transform.position = Find("player").transform.position + new Vector3(0, 0, 1.5f);
		return Run("wait 0.01");
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	public static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public static string Ad(int type, string id = "null", string value = "null")
	{
		return "[android] com.welnetra.unityandroid.Interactor.Send(currentActivity, " + type + ", " + id + ", " + value + ")";
	}
}
