/*
 * Tests StandAnimationTest's click handlers on a Stand object built as the scene builds it: a
 * SkeletonAnimation reading stand.json, a SpineSlotFader, and the test component with its
 * animation field set before activation. Visible lists the slots whose alpha is above zero, in the
 * file's order, which is the order the expected strings follow. Slot fades are expected to take
 * half a second, so SpineSlotFader's speed is 1 / 0.5 = 2 alpha per second.
 */
using System.IO;
using System.Text.Json;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StandTests : Scene
{
	/// <summary>
	/// The slots shown after Start, each at alpha 1, with the trailing space that Visible adds.
	/// </summary>
	const string ROW_ZERO = "眉ＡＲ 1 眉ＡＬ 1 目ＡＲ 1 目ＡＬ 1 口Ａ 1 ";

	StandAnimationTest m_Test;
	SkeletonAnimation m_Animation;
	Toggle m_Toggle;

	public StandTests ()
	{
		GameObject stand = Inactive("Stand");
		m_Animation = stand.AddComponent<SkeletonAnimation>();
		m_Animation.skeletonDataFile = "stand.json";
		stand.AddComponent<SpineSlotFader>();
		m_Test = stand.AddComponent<StandAnimationTest>();
		Set(m_Test, "m_Animation", m_Animation);
		// Activation awakes components in the order they were added, so the skeleton is built from
		// the file before StandAnimationTest awakes.
		stand.SetActive(true);
		// A zero-length frame runs Start, and the fader's Update moves no alpha.
		Engine.Frame(0.0f);
		m_Toggle = new GameObject("Toggle").AddComponent<Toggle>();
	}

	/// <summary>
	/// Every slot of the skeleton data that is not hidden, with its alpha.
	/// </summary>
	string Visible ()
	{
		string visible = "";
		foreach(JsonElement slotData in JsonDocument.Parse(File.ReadAllText("stand.json")).RootElement.GetProperty("slots").EnumerateArray()) {
			// Every name comes from the same file that built the skeleton, so FindSlot never
			// returns null here.
			Slot slot = m_Animation.skeleton.FindSlot(slotData.GetProperty("name").GetString());
			if(slot.a > 0.0f) {
				visible += string.Format("{0} {1} ", slot.data.name, slot.a);
			}
		}
		return visible;
	}

	[Fact]
	public void StartShowsRowZeroOnly ()
	{
		Assert.Equal(ROW_ZERO, Visible());
	}

	[Fact]
	public void ClicksFadeTheOldSlotsOutAndTheNewInOverHalfASecond ()
	{
		m_Test.OnBlowClick(2);
		m_Test.OnEyesClick(5);
		m_Test.OnMouthClick(4);
		Engine.Frame(0.25f);
		// Each fade has run 0.25 s at speed 2, so every outgoing slot and every incoming slot is
		// at 0.5.
		Assert.Equal("眉ＡＲ 0.5 眉ＡＬ 0.5 眉ＣＲ 0.5 眉ＣＬ 0.5 目ＡＲ 0.5 目ＡＬ 0.5 目ＦＲ 0.5 目ＦＬ 0.5 口Ａ 0.5 口Ｅ 0.5 ", Visible());
		Engine.Frame(0.25f);
		Assert.Equal("眉ＣＲ 1 眉ＣＬ 1 目ＦＲ 1 目ＦＬ 1 口Ｅ 1 ", Visible());
	}

	[Fact]
	public void AClickBackWhileFadingLeavesEachSlotAtItsNewTarget ()
	{
		m_Test.OnBlowClick(1);
		Engine.Frame(0.2f);
		// After 0.2 s the row 0 slots are at 0.6 and the row 1 slots at 0.4. SlotFade drops each
		// slot's earlier fade, so both sets need 0.2 s to reach their new targets, and the clamp
		// lands them exactly on 1 and 0.
		m_Test.OnBlowClick(0);
		for(int i = 0; i < 5; ++i) {
			Engine.Frame(0.1f);
		}
		Assert.Equal(ROW_ZERO, Visible());
	}

	[Fact]
	public void TogglesFadeTheShadowAndSweat ()
	{
		m_Toggle.isOn = true;
		m_Test.OnFaceShadowClick(m_Toggle);
		// The handler is called by its name as spelled.
		m_Test.OnFaecSweatClick(m_Toggle);
		Engine.Frame(0.5f);
		Assert.Equal(ROW_ZERO + "頭２ 1 表情_汗 1 ", Visible());

		m_Toggle.isOn = false;
		m_Test.OnFaceShadowClick(m_Toggle);
		m_Test.OnFaecSweatClick(m_Toggle);
		Engine.Frame(0.5f);
		Assert.Equal(ROW_ZERO, Visible());
	}

	[Fact]
	public void ZoomSetsScaleAndPositionBothWays ()
	{
		m_Toggle.isOn = true;
		m_Test.OnZoomClick(m_Toggle);
		// The constructor never sets a position, yet the toggle off gives -6.5, so the handler is
		// expected to set the position and the scale both ways.
		Assert.Equal((-29.0f, 3.0f), (m_Animation.transform.position.y, m_Animation.transform.localScale.x));

		m_Toggle.isOn = false;
		m_Test.OnZoomClick(m_Toggle);
		Assert.Equal((-6.5f, 1.0f), (m_Animation.transform.position.y, m_Animation.transform.localScale.x));
	}
}
