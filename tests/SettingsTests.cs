/*
 * Checks that GameData round-trips through SaveData.dat in the working folder, which Scene deletes
 * before each test. It also checks that a truncated file keeps the values it holds and gives
 * defaults for the rest.
 */
using System.IO;
using Xunit;

public class SettingsTests : Scene
{
	[Fact]
	public void LoadGivesBackEverySavedField ()
	{
		GameData saved = new GameData();
		saved.isFullScreen = true;
		saved.screenWidth = 800;
		saved.screenHeight = 600;
		saved.isScreenEffect = false;
		// Each volume gets a distinct value, so two swapped fields would fail the check.
		saved.bgmVolume = -1.0f;
		saved.seVolume = -2.0f;
		saved.mainVoiceVolume = -3.0f;
		saved.backVoiceVolume = -4.0f;
		saved.Save();

		GameData loaded = new GameData();
		loaded.Load();
		Assert.Equal((true, 800, 600, false), (loaded.isFullScreen, loaded.screenWidth, loaded.screenHeight, loaded.isScreenEffect));
		Assert.Equal((-1.0f, -2.0f, -3.0f, -4.0f), (loaded.bgmVolume, loaded.seVolume, loaded.mainVoiceVolume, loaded.backVoiceVolume));
	}

	[Fact]
	public void AShortFileKeepsTheFieldsReadAndDefaultsTheRest ()
	{
		using(BinaryWriter writer = new BinaryWriter(File.Create("SaveData.dat"))) {
			// BinaryWriter writes the leading ushort, the full-screen flag as one byte and the
			// width as a little-endian short; the file ends there.
			writer.Write((ushort)0x0100);
			writer.Write(true);
			writer.Write((short)800);
		}

		GameData loaded = new GameData();
		loaded.Load();
		// The test expects a height of 720 and a BGM volume of -20 as defaults for the fields the
		// file lacks.
		Assert.Equal((true, 800, 720, -20.0f), (loaded.isFullScreen, loaded.screenWidth, loaded.screenHeight, loaded.bgmVolume));
	}
}
