/*
 * Checks start-up of the global data object: saved screen, key and audio settings must be applied,
 * and asset bundle loading must begin. A second test loads it twice and expects the first to
 * remain current while the second ends up inactive.
 */
using System;
using UnityEngine;
using Xunit;

public class StartUpTests : Scene
{
	[Fact]
	public void AppliesTheSavedSettingsBindsTheKeysAndLoadsTheBundle ()
	{
		GameData saved = new GameData();
		saved.isFullScreen = true;
		saved.screenWidth = 1920;
		saved.screenHeight = 1080;
		saved.bgmVolume = -5.0f;
		saved.seVolume = -6.0f;
		saved.mainVoiceVolume = -7.0f;
		saved.backVoiceVolume = -8.0f;
		// Saving before LoadGlobalData lets start-up read these values back.
		saved.Save();

		GlobalData globalData = LoadGlobalData();
		Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
		Assert.Equal(new KeyCode[] { KeyCode.Return, KeyCode.Escape, KeyCode.Space, KeyCode.LeftControl }, InputManager.primaryKeyCodes);
		Assert.Equal(new KeyCode[] { KeyCode.Mouse0, KeyCode.Mouse2, KeyCode.Mouse1, KeyCode.RightControl }, InputManager.secondaryKeyCodes);
		Assert.NotEqual(IntPtr.Zero, globalData.windowHandle);
		Assert.Equal(AssetBundleManager.State.Loading, globalData.assetBundleManager.state);

		// Advancing one 0.1-second frame should move the bundle manager from Loading to Validate.
		Engine.Frame(0.1f);
		Assert.Equal(AssetBundleManager.State.Validate, globalData.assetBundleManager.state);
		float[] volumes = new float[4];
		string[] parameters = new string[] { "BGM", "SE", "MainVoice", "BackVoice" };
		for(int i = 0; i < 4; ++i) {
			Assert.True(globalData.audioMixer.GetFloat(parameters[i], out volumes[i]));
		}
		// Each mixer parameter, in order, must hold the matching saved volume, e.g. "SE" holds -6.
		Assert.Equal(new float[] { -5.0f, -6.0f, -7.0f, -8.0f }, volumes);
	}

	[Fact]
	public void ASecondCopyDestroysItsOwnObject ()
	{
		GlobalData first = LoadGlobalData();
		GlobalData second = LoadGlobalData();

		Assert.Same(first, GlobalData.current);
		Assert.False(second.gameObject.activeSelf);
		Assert.True(first.gameObject.activeSelf);
	}
}
