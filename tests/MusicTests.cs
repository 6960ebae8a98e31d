/*
 * Tests BGMPlayer's static Play, Stop and SkipFade against the AudioSource found on the player's
 * object. xUnit builds a new instance for each test, and Scene resets the engine first, so every
 * test begins with only the title clip playing. Crossfades are expected to lower the volume
 * linearly over the whole given time and then start the next clip at full volume.
 */
using UnityEngine;
using Xunit;

public class MusicTests : Scene
{
	AudioSource m_Source;
	AudioClip m_Title = new AudioClip();
	AudioClip m_Battle = new AudioClip();

	public MusicTests ()
	{
		// The AudioSource is taken from the player's object after BGMPlayer is added.
		m_Source = new GameObject("BGMPlayer").AddComponent<BGMPlayer>().GetComponent<AudioSource>();
		BGMPlayer.Play(m_Title);
	}

	[Fact]
	public void PlayOfTheClipAlreadyPlayingChangesNothing ()
	{
		Assert.True(m_Source.isPlaying);
		Assert.Same(m_Title, m_Source.clip);

		// Replaying the playing clip is expected to start no fade and keep the earlier loop flag.
		BGMPlayer.Play(m_Title, false, 2.0f);
		Assert.False(BGMPlayer.isBusy);
		Assert.True(m_Source.loop);
	}

	[Fact]
	public void ACrossfadeLowersTheVolumeThenStartsTheNextClipAtFullVolume ()
	{
		BGMPlayer.Play(m_Battle, false, 2.0f);
		Engine.Frame(1.0f);
		// One second into a two-second crossfade the title is at half volume and still playing.
		Assert.Equal(0.5f, m_Source.volume);
		Assert.Same(m_Title, m_Source.clip);

		Engine.Frame(1.0f);
		// The next clip starts with loop set to false, the second argument given to Play.
		Assert.Equal((true, false, 1.0f), (m_Source.isPlaying, m_Source.loop, m_Source.volume));
		Assert.Same(m_Battle, m_Source.clip);
	}

	[Fact]
	public void StopWithAFadeEndsInSilenceWithNoQueuedClip ()
	{
		BGMPlayer.Play(m_Battle, true, 2.0f);
		// This stop replaces the queued battle clip, so once the fade ends nothing follows.
		BGMPlayer.Stop(0.5f);
		Engine.Frame(0.5f);
		Engine.Frame(0.5f);
		Assert.False(m_Source.isPlaying);
		// The second frame shows that no queued clip starts after the fade.
		Assert.Same(m_Title, m_Source.clip);
	}

	[Fact]
	public void StopAtOnceDuringACrossfadeStartsNoQueuedClip ()
	{
		BGMPlayer.Play(m_Battle, true, 2.0f);
		// An immediate stop also drops the clip that the crossfade had queued.
		BGMPlayer.Stop(0.0f);
		Engine.Frame(2.0f);
		Assert.False(m_Source.isPlaying);
	}

	[Fact]
	public void PlayDuringAFadeOutOfTheSameClipKeepsItPlaying ()
	{
		BGMPlayer.Stop(1.0f);
		BGMPlayer.Play(m_Title);
		Engine.Frame(1.0f);
		// Playing the same clip again is expected to cancel its fade out and restore full volume.
		Assert.Equal((true, 1.0f), (m_Source.isPlaying, m_Source.volume));
	}

	[Fact]
	public void SkipFadeJumpsToTheNextClip ()
	{
		BGMPlayer.Play(m_Battle, true, 2.0f);
		Engine.Frame(0.5f);
		BGMPlayer.SkipFade();
		// Skipping half a second in ends the crossfade at once, with the battle clip at full
		// volume.
		Assert.Equal((true, 1.0f, false), (m_Source.isPlaying, m_Source.volume, BGMPlayer.isBusy));
		Assert.Same(m_Battle, m_Source.clip);
	}
}
