using System.IO;
using UnityEngine;
using Xunit;

public class AssetBundleTests : Scene
{
	[Fact]
	public void LoadAssetGivesTheNamedAssetOnlyOnceValidate ()
	{
		AssetBundleManager manager = new GameObject("Bundle").AddComponent<AssetBundleManager>();
		manager.Initialize();
		Assert.Null(manager.LoadAsset<AudioClip>("bgm_title"));

		Engine.Frame(0.1f);
		Assert.Equal("bgm_title", manager.LoadAsset<AudioClip>("bgm_title").name);
		Assert.Null(manager.LoadAsset<AudioClip>("no_such_asset"));
	}

	[Fact]
	public void AnEditorOnlyObjectLoadsItSynchronously ()
	{
		Assert.Equal(AssetBundleManager.State.Validate, LoadGlobalData("EditorOnly").assetBundleManager.state);
	}

	[Fact]
	public void AMissingFileGivesErrorAsyncAndSync ()
	{
		AssetBundleManager manager = LoadGlobalData().assetBundleManager;
		Engine.Frame(0.1f);
		// A new, empty temp folder becomes the working folder, so Data is not found there.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);

		// Shows the error message box through the user32 stand-in.
		manager.Initialize(false);
		Assert.Equal(AssetBundleManager.State.Error, manager.state);

		manager.Initialize();
		Engine.Frame(0.1f);
		Assert.Equal(AssetBundleManager.State.Error, manager.state);
	}
}
