/*
 * Drives Fader through the Image on its object. Load builds the object inactive, sets the awake
 * fade time, and only then activates it. The tests expect the image alpha to move linearly with
 * frame time, toward 1 on FadeOut and toward 0 on FadeIn. After a fade out the object stays
 * active; after a fade in it is expected to go inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FadeTests : Scene
{
	Image m_Image;

	Fader Load (float onAwakeFadeTime)
	{
		GameObject gameObject = Inactive("Fader");
		m_Image = gameObject.AddComponent<Image>();
		Fader fader = gameObject.AddComponent<Fader>();
		Set(fader, "m_OnAwakeFadeTime", onAwakeFadeTime);
		gameObject.SetActive(true);
		return fader;
	}

	[Fact]
	public void FadeOutStaysShownAndFadeInHides ()
	{
		Fader fader = Load(0.0f);
		// A zero awake fade time leaves the fader hidden straight after loading.
		Assert.False(fader.gameObject.activeSelf);

		fader.FadeOut(1.0f);
		fader.SetColor(1.0f, 0.0f, 0.0f);
		// Half of a one-second fade out gives alpha 0.5.
		Engine.Frame(0.5f);
		Assert.Equal(0.5f, m_Image.color.a);
		Engine.Frame(0.5f);
		// The colour set during the fade is expected to keep the alpha that the fade reaches.
		Assert.Equal(new Color(1.0f, 0.0f, 0.0f, 1.0f), m_Image.color);
		Assert.True(fader.isFinished && fader.gameObject.activeSelf);

		// No time given keeps the last one.
		fader.FadeIn();
		Engine.Frame(0.5f);
		Assert.Equal(0.5f, m_Image.color.a);
		Engine.Frame(0.5f);
		Assert.Equal(0.0f, m_Image.color.a);
		Assert.False(fader.gameObject.activeSelf);
	}

	[Fact]
	public void AReversalWithoutResetKeepsTheAlpha ()
	{
		Fader fader = Load(0.0f);
		fader.FadeOut(1.0f);
		Engine.Frame(0.25f);
		fader.FadeIn(-1, false);
		Engine.Frame(0.125f);
		// After 0.25 s of fading out the alpha is 0.25. Because the fade reverses without a reset,
		// it keeps that alpha and falls at the one-second rate, so 0.125 s brings it to 0.125.
		Assert.Equal(0.125f, m_Image.color.a);
	}

	[Fact]
	public void SkipEndsTheFadeAtOnce ()
	{
		Fader fader = Load(0.0f);
		fader.FadeOut(1.0f);
		fader.Skip();
		Assert.Equal(1.0f, m_Image.color.a);
		Assert.True(fader.isFinished && fader.gameObject.activeSelf);

		fader.FadeIn();
		fader.Skip();
		Assert.Equal(0.0f, m_Image.color.a);
		Assert.False(fader.gameObject.activeSelf);
	}

	[Fact]
	public void AnAwakeFadeTimeFadesInOnLoad ()
	{
		Fader fader = Load(0.5f);
		// A nonzero awake fade time starts a fade in during Awake.
		Assert.True(fader.isBusy && fader.gameObject.activeSelf);
		Engine.Frame(0.25f);
		// The 0.5 s fade starts at 1, so a quarter second halves it.
		Assert.Equal(0.5f, m_Image.color.a);
		Engine.Frame(0.25f);
		Assert.False(fader.gameObject.activeSelf);
	}
}
