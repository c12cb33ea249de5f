using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new player does: nothing saved, the statics at their first values, the desktop
// platform, sound on, billing unpaid; it loads a scene and types the host's commands. What the game and the host
// print is kept in Log.
public abstract class Play : IDisposable {
	// StaticVariables as the game starts, taken before any test runs the game.
	static readonly (FieldInfo field, object value)[] sFirstStatics = typeof (StaticVariables)
		.GetFields (BindingFlags.Public | BindingFlags.Static).Select (f => (f, f.GetValue (null))).ToArray ();
	readonly StringWriter mLog = new StringWriter ();
	readonly TextWriter mOut = Console.Out;

	protected Play () {
		PlayerPrefs.DeleteAll ();
		foreach ((FieldInfo field, object value) in sFirstStatics)
			field.SetValue (null, value);
		BtnAct_AdsRelated.answerPaid = false;
		Application.platform = RuntimePlatform.LinuxPlayer;
		AudioListener.volume = 1;
		UnityEngine.Random.InitState (1);
		Console.SetOut (mLog);
	}

	public void Dispose () {
		Console.SetOut (mOut);
	}

	protected string Log => mLog.ToString ();

	// Typed lines, e.g. Type ("scene GamePlay", "frames 50").
	protected static void Type (params string[] lines) {
		foreach (string line in lines)
			Program.Execute (line);
	}

	protected static GameObject Find (string name) => Host.Find (name);

	protected static T Get<T> (string name) => Host.Find (name).GetComponent<T> ();

	protected static int Coins => PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
}
