/*
 * Lets UI controls swap a Spine character's facial parts by fading slots in and out. Start keeps
 * the first entry of each name table as the shown part and sets the other entries' alpha to 0. The
 * click handlers fade the current slots out and the chosen ones in through SpineSlotFader. The
 * toggles fade the shadow and sweat slots, and the zoom toggle moves and rescales the whole
 * skeleton.
 */
using UnityEngine;
using Spine;
using Spine.Unity;
using UnityEngine.UI;

public class StandAnimationTest : MonoBehaviour
{
	const string FACE_SHADOW_SLOT_NAME = "頭２";
	const string FACE_SWEAT_SLOT_NAME = "表情_汗";

	/// <summary>
	/// Duration passed to every SlotFade call in this class.
	/// </summary>
	const float SLOT_FADE_TIME = 0.5f;
	
	/// <summary>
	/// Each row is one choice picked by id; column 0 fills the L field and column 1 the R field.
	/// The row count must match the loop bound of 4 in Start.
	/// </summary>
	static readonly string[,] BLOW_SLOT_NAMES = new string[,] {
		{ "眉ＡＲ", "眉ＡＬ" }, { "眉ＢＲ", "眉ＢＬ" }, { "眉ＣＲ", "眉ＣＬ" }, { "眉ＤＲ", "眉ＤＬ" },
	};
	/// <summary>
	/// Six rows, matching the loop bound of 6 in Start.
	/// </summary>
	static readonly string[,] EYES_SLOT_NAMES = new string[,] {
		{ "目ＡＲ", "目ＡＬ" }, { "目ＢＲ", "目ＢＬ" }, { "目ＣＲ", "目ＣＬ" }, { "目ＤＲ", "目ＤＬ" }, { "目ＥＲ", "目ＥＬ" }, { "目ＦＲ", "目ＦＬ" },
	};
	/// <summary>
	/// Five entries, matching the loop bound of 5 in Start.
	/// </summary>
	static readonly string[] MOUTH_SLOT_NAMES = new string[] {
		"口Ａ", "口Ｂ", "口Ｃ", "口Ｄ", "口Ｅ"
	};
	
	[SerializeField] SkeletonAnimation m_Animation;
	SpineSlotFader m_SlotFader;
	/// <summary>
	/// The slots shown right now; the handlers compare against these and replace them.
	/// </summary>
	Slot m_BlowSlotL;
	Slot m_BlowSlotR;
	Slot m_EyeSlotL;
	Slot m_EyeSlotR;
	Slot m_MouthSlot;
	Slot m_FaceShadowSlot;
	Slot m_FaceSweatSlot;
	
	void Start ()
	{
		m_SlotFader = GetComponent<SpineSlotFader>();

		// Row 0 keeps its current alpha as the initial choice, while rows 1 to 3 are hidden.
		m_BlowSlotL = m_Animation.skeleton.FindSlot(BLOW_SLOT_NAMES[0,0]);
		m_BlowSlotR = m_Animation.skeleton.FindSlot(BLOW_SLOT_NAMES[0,1]);
		for(int i = 1; i < 4; ++i) {
			m_Animation.skeleton.FindSlot(BLOW_SLOT_NAMES[i,0]).a = 0.0f;
			m_Animation.skeleton.FindSlot(BLOW_SLOT_NAMES[i,1]).a = 0.0f;
		}

		m_EyeSlotL = m_Animation.skeleton.FindSlot(EYES_SLOT_NAMES[0,0]);
		m_EyeSlotR = m_Animation.skeleton.FindSlot(EYES_SLOT_NAMES[0,1]);
		for(int i = 1; i < 6; ++i) {
			m_Animation.skeleton.FindSlot(EYES_SLOT_NAMES[i,0]).a = 0.0f;
			m_Animation.skeleton.FindSlot(EYES_SLOT_NAMES[i,1]).a = 0.0f;
		}

		m_MouthSlot = m_Animation.skeleton.FindSlot(MOUTH_SLOT_NAMES[0]);
		for(int i = 1; i < 5; ++i) {
			m_Animation.skeleton.FindSlot(MOUTH_SLOT_NAMES[i]).a = 0.0f;
		}

		m_FaceShadowSlot = m_Animation.skeleton.FindSlot(FACE_SHADOW_SLOT_NAME);
		m_FaceShadowSlot.a = 0.0f;
		
		m_FaceSweatSlot = m_Animation.skeleton.FindSlot(FACE_SWEAT_SLOT_NAME);
		m_FaceSweatSlot.a = 0.0f;
	}

	public void OnBlowClick (int id)
	{
		// Comparing slot names makes a click on the choice already shown do nothing. For example,
		// id 2 while row 0 is shown fades row 0 out and row 2 in. id must be 0 to 3.
		if(m_BlowSlotL.data.name != BLOW_SLOT_NAMES[id, 0]) {
			m_SlotFader.SlotFade(m_BlowSlotL, SLOT_FADE_TIME, false);
			m_SlotFader.SlotFade(m_BlowSlotR, SLOT_FADE_TIME, false);

			m_BlowSlotL = m_Animation.skeleton.FindSlot(BLOW_SLOT_NAMES[id, 0]);
			m_BlowSlotR = m_Animation.skeleton.FindSlot(BLOW_SLOT_NAMES[id, 1]);

			m_SlotFader.SlotFade(m_BlowSlotL, SLOT_FADE_TIME, true);
			m_SlotFader.SlotFade(m_BlowSlotR, SLOT_FADE_TIME, true);
		}
	}

	public void OnEyesClick (int id)
	{
		// Same swap as the eyebrows; id must be 0 to 5.
		if(m_EyeSlotL.data.name != EYES_SLOT_NAMES[id, 0]) {
			m_SlotFader.SlotFade(m_EyeSlotL, SLOT_FADE_TIME, false);
			m_SlotFader.SlotFade(m_EyeSlotR, SLOT_FADE_TIME, false);

			m_EyeSlotL = m_Animation.skeleton.FindSlot(EYES_SLOT_NAMES[id, 0]);
			m_EyeSlotR = m_Animation.skeleton.FindSlot(EYES_SLOT_NAMES[id, 1]);

			m_SlotFader.SlotFade(m_EyeSlotL, SLOT_FADE_TIME, true);
			m_SlotFader.SlotFade(m_EyeSlotR, SLOT_FADE_TIME, true);
		}
	}

	public void OnMouthClick (int id)
	{
		// A single slot is swapped here; id must be 0 to 4.
		if(m_MouthSlot.data.name != MOUTH_SLOT_NAMES[id]) {
			m_SlotFader.SlotFade(m_MouthSlot, SLOT_FADE_TIME, false);

			m_MouthSlot = m_Animation.skeleton.FindSlot(MOUTH_SLOT_NAMES[id]);
			m_SlotFader.SlotFade(m_MouthSlot, SLOT_FADE_TIME, true);
		}
	}

	public void OnFaceShadowClick (Toggle toggle)
	{
		// isOn picks the direction, with true fading in as for newly chosen slots above.
		m_SlotFader.SlotFade(m_FaceShadowSlot, SLOT_FADE_TIME, toggle.isOn);
	}
	
	public void OnFaecSweatClick (Toggle toggle)
	{
		m_SlotFader.SlotFade(m_FaceSweatSlot, SLOT_FADE_TIME, toggle.isOn);
	}

	public void OnZoomClick (Toggle toggle)
	{
		// On sets scale 3 and world y -29; off restores scale 1 and y -6.5.
		if(toggle.isOn) {
			m_Animation.transform.position = new Vector3(0.0f, -29.0f, 0.0f);
			m_Animation.transform.localScale = new Vector3(3.0f, 3.0f, 3.0f);
		}
		else {
			m_Animation.transform.position = new Vector3(0.0f, -6.5f, 0.0f);
			m_Animation.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
	}
}
