/*
 * Holds the user's settings (display mode, resolution, screen-effect flag and four volume values)
 * as a ScriptableObject and stores them in a binary file next to the working directory. SetDefault
 * restores the field initialisers, Save writes a version word followed by each field in a fixed
 * order, and Load reads them back in that same order, so the two sequences must always change
 * together.
 */
using UnityEngine;
using System.IO;

public class GameData
	: ScriptableObject
{
	/// <summary>
	/// Written first by Save and consumed first by Load.
	/// </summary>
	const ushort SAVE_DATA_VERSION = 0x0100;
	const ushort TRIAL_VERSION_FLAG = 0x8000;
	const string SAVE_DATA_PATH = "SaveData.dat";

	public bool isFullScreen;
	public short screenWidth = 1280;
	public short screenHeight = 720;
	public bool isScreenEffect = true;
	/// <summary>
	/// The four volumes go straight to AudioMixer.SetFloat in GlobalData.Start, so BGM starts at
	/// -20 while the others start at 0.
	/// </summary>
	public float bgmVolume = -20.0f;
	public float seVolume;
	public float mainVoiceVolume;
	public float backVoiceVolume;

	public void SetDefault ()
	{
		isFullScreen = false;
		screenWidth = 1280;
		screenHeight = 720;
		isScreenEffect = true;
		bgmVolume = -20.0f;
		seVolume = 0.0f;
		mainVoiceVolume = 0.0f;
		backVoiceVolume = 0.0f;
	}

	public void Save ()
	{
		FileStream file = null;
		try {
			file = new FileStream(SAVE_DATA_PATH, FileMode.Create, FileAccess.Write);
			BinaryWriter writer = new BinaryWriter(file);
			// Record layout is 2 (ushort) + 1 + 2 + 2 + 1 + 4 × 4 (floats) = 24 bytes.
			writer.Write(SAVE_DATA_VERSION);
			writer.Write(isFullScreen);
			writer.Write(screenWidth);
			writer.Write(screenHeight);
			writer.Write(isScreenEffect);
			writer.Write(bgmVolume);
			writer.Write(seVolume);
			writer.Write(mainVoiceVolume);
			writer.Write(backVoiceVolume);
		}
		catch (System.Exception) {
		}
		finally {
			if(file != null) {
				file.Close();
			}
		}
	}

	public void Load ()
	{
		FileStream file = null;
		try {
			file = new FileStream(SAVE_DATA_PATH, FileMode.Open, FileAccess.Read);
			BinaryReader reader = new BinaryReader(file);
			// If the file is missing or too short, the exception is caught; fields read before it
			// keep their new values and the rest keep their earlier ones.
			ushort version = reader.ReadUInt16();
			isFullScreen = reader.ReadBoolean();
			screenWidth = reader.ReadInt16();
			screenHeight = reader.ReadInt16();
			isScreenEffect = reader.ReadBoolean();
			bgmVolume = reader.ReadSingle();
			seVolume = reader.ReadSingle();
			mainVoiceVolume = reader.ReadSingle();
			backVoiceVolume = reader.ReadSingle();
		}
		catch (System.Exception) {
		}
		finally {
			if(file != null) {
				file.Close();
			}
		}
	}
}
