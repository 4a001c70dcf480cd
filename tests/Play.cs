// What every test starts from: the game as a new run of the program has it, the Game_Play scene loaded from the
// Ads_Initialization scene by example's scene code, with saved progress in a file of the test's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	static Dictionary<FieldInfo, object> firstValues;
	readonly string prefs = Path.GetTempFileName();
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Console.SetOut(output);
		start();
	}

	/// <summary>
	/// Starts the game again as the program does: the game's statics at their first values, then the scenes.
	/// </summary>
	protected void start()
	{
		foreach (GameObject go in Engine.objects)
		{
			UnityEngine.Object.Destroy(go);
		}
		if (firstValues == null)
		{
			firstValues = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(Game_Manager).Assembly.GetTypes())
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!f.IsLiteral && !f.IsInitOnly && !type.ContainsGenericParameters)
					{
						firstValues[f] = f.GetValue(null);
					}
				}
			}
		}
		foreach (var first in firstValues)
		{
			first.Key.SetValue(null, first.Value);
		}
		Application.identifier = "com.example.flightgame";
		Time.timeScale = 1;
		TiltInput.isReadyForLevel1 = false;
		MobileAds.fill = true;
		Billing.paid_by_test = false;
		Scenes.register();
		SceneManager.LoadScene("Ads_Initialization");
		wait(1);
	}

	/// <summary>
	/// What the stand-ins printed since the last call.
	/// </summary>
	protected string printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected static void wait(float seconds)
	{
		Engine.Wait(seconds);
	}

	/// <summary>
	/// A typed command of the host: fly, enter, stay, hit, key escape, slide, background...
	/// </summary>
	protected static void run(string line)
	{
		Commands.run(line);
	}

	protected static T get<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	public void Dispose()
	{
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		File.Delete(prefs);
	}
}
