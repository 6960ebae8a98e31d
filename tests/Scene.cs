using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

// The engine's objects, GlobalData.current, BGMPlayer's statics and the working folder are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new play session in the output folder, which holds the bundle file Data.
/// </summary>
public class Scene
{
	public Scene ()
	{
		Engine.Reset();
		typeof(GlobalData).GetField("m_Current", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		File.Delete("SaveData.dat");
	}

	/// <summary>
	/// A new object, inactive until its serialized fields are set, as the loader keeps it.
	/// </summary>
	protected static GameObject Inactive (string name)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		return gameObject;
	}

	protected static void Set (object component, string fieldName, object value)
	{
		component.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	protected static GlobalData LoadGlobalData (string tag = "Untagged")
	{
		GameObject gameObject = Inactive("GlobalData");
		gameObject.tag = tag;
		GlobalData globalData = gameObject.AddComponent<GlobalData>();
		Set(globalData, "m_Data", new GameData());
		Set(globalData, "m_AudioMixer", new AudioMixer());
		gameObject.SetActive(true);
		return globalData;
	}
}
