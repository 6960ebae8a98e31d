// The start: does the engine's part for the StandAnimationTest scene, as the engine's loader would
// from the scene file, then calls the UI's handlers read from standard input, one a line.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Spine.Unity;

static class Program
{
	const float FRAME_TIME = 1.0f / 60.0f;

	/// <summary>
	/// Each face part and the table or slot name of StandAnimationTest that holds its slots.
	/// </summary>
	static readonly string[,] FACE_PARTS = new string[,] {
		{ "brows", "BLOW_SLOT_NAMES" }, { "eyes", "EYES_SLOT_NAMES" }, { "mouth", "MOUTH_SLOT_NAMES" },
		{ "shadow", "FACE_SHADOW_SLOT_NAME" }, { "sweat", "FACE_SWEAT_SLOT_NAME" },
	};

	static void Main ()
	{
		// The player's folder holds the bundle file Data and SaveData.dat.
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);

		// Objects stay inactive while their components are added and serialized fields set.
		GameObject[] scene = new GameObject[] {
			new GameObject("GlobalData"), new GameObject("BGMPlayer"), new GameObject("Fader"), new GameObject("Stand"), new GameObject("DebugOnly"),
		};
		foreach(GameObject gameObject in scene) {
			gameObject.SetActive(false);
		}
		GlobalData globalData = scene[0].AddComponent<GlobalData>();
		SetField(globalData, "m_Data", new GameData());
		SetField(globalData, "m_AudioMixer", new AudioMixer());
		scene[1].AddComponent<BGMPlayer>();
		scene[2].AddComponent<Image>();
		SetField(scene[2].AddComponent<Fader>(), "m_OnAwakeFadeTime", Fader.DEFAULT_FADE_TIME);
		SkeletonAnimation animation = scene[3].AddComponent<SkeletonAnimation>();
		animation.skeletonDataFile = "stand.json";
		animation.transform.position = new Vector3(0.0f, -6.5f, 0.0f);
		scene[3].AddComponent<SpineSlotFader>();
		StandAnimationTest test = scene[3].AddComponent<StandAnimationTest>();
		SetField(test, "m_Animation", animation);
		scene[4].AddComponent<DebugOnlyObject>();
		foreach(GameObject gameObject in scene) {
			gameObject.SetActive(true);
		}

		RunFrames(2);
		string volumes = "";
		foreach(string parameter in new string[] { "BGM", "SE", "MainVoice", "BackVoice" }) {
			float volume;
			globalData.audioMixer.GetFloat(parameter, out volume);
			volumes += string.Format(" {0} {1}", parameter, volume);
		}
		Console.WriteLine("screen {0}x{1} {2}, mixer{3}, bundle {4}, window handle 0x{5:x}",
			Screen.width, Screen.height, Screen.fullScreen ? "full screen" : "windowed", volumes,
			globalData.assetBundleManager.state, (long)globalData.windowHandle);

		Toggle toggle = new GameObject("Toggle").AddComponent<Toggle>();
		string line;
		while((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) {
				continue;
			}
			MethodInfo handler = typeof(StandAnimationTest).GetMethod(words[0]);
			if(handler == null) {
				Console.WriteLine("no handler " + words[0]);
				continue;
			}
			// Logged as the engine logs an exception from a UI event, and the run goes on.
			try {
				object argument;
				if(handler.GetParameters()[0].ParameterType == typeof(Toggle)) {
					toggle.isOn = words[1] == "on";
					argument = toggle;
				}
				else {
					argument = int.Parse(words[1]);
				}
				handler.Invoke(test, BindingFlags.DoNotWrapExceptions, null, new object[] { argument }, null);
			}
			catch(Exception e) {
				Console.WriteLine("{0}: {1}", e.GetType().Name, e.Message);
			}
			RunFrames(60);
			PrintStand(animation);
		}
	}

	static void RunFrames (int count)
	{
		for(int i = 0; i < count; ++i) {
			Engine.Frame(FRAME_TIME);
		}
	}

	/// <summary>
	/// Sets a serialized field, as the loader does from the scene file.
	/// </summary>
	static void SetField (object component, string fieldName, object value)
	{
		component.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	/// <summary>
	/// Prints each face part's visible slots with their alpha, then position and scale.
	/// </summary>
	static void PrintStand (SkeletonAnimation animation)
	{
		string text = "";
		for(int i = 0; i < FACE_PARTS.GetLength(0); ++i) {
			object slotNames = typeof(StandAnimationTest).GetField(FACE_PARTS[i, 1], BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			text += FACE_PARTS[i, 0] + ":";
			foreach(string slotName in slotNames is string ? new string[] { (string)slotNames } : (IEnumerable)slotNames) {
				float alpha = animation.skeleton.FindSlot(slotName).a;
				if(alpha > 0.0f) {
					text += string.Format(" {0} {1:0.##}", slotName, alpha);
				}
			}
			text += " | ";
		}
		Vector3 position = animation.transform.position;
		Vector3 scale = animation.transform.localScale;
		Console.WriteLine("{0}position ({1}, {2}, {3}) scale ({4}, {5}, {6})", text, position.x, position.y, position.z, scale.x, scale.y, scale.z);
	}
}
