using UnityEngine;
using Spine;
using System.Collections.Generic;

/// <summary>
/// Spine スロットのフェードクラス
/// </summary>
public class SpineSlotFader : MonoBehaviour
{
	/// <summary>
	/// フェード中のスロット
	/// </summary>
	class SlotFadeInfo
	{
		public Slot slot;
		public float speed;
		public float target;
	}

	List<SlotFadeInfo> m_FadeList = new List<SlotFadeInfo>();

	/// <summary>
	/// スロットのフェード指示
	/// </summary>
	/// <param name="slot">Slot.</param>
	/// <param name="time">Fade time in seconds.</param>
	/// <param name="fadeIn">Fades to alpha 1 if set to <c>true</c>, else to 0.</param>
	public void SlotFade (Slot slot, float time, bool fadeIn)
	{
		// A slot still fading drops its earlier fade, so two fades never fight over one slot.
		m_FadeList.RemoveAll(info => info.slot == slot);

		SlotFadeInfo fade = new SlotFadeInfo();
		fade.slot = slot;
		fade.speed = 1.0f / time;
		fade.target = fadeIn ? 1.0f : 0.0f;
		m_FadeList.Add(fade);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		foreach(SlotFadeInfo info in m_FadeList) {
			if(info.target > info.slot.a) {
				info.slot.a = System.Math.Min(info.slot.a + Time.deltaTime * info.speed, info.target);
			}
			else {
				info.slot.a = System.Math.Max(info.slot.a - Time.deltaTime * info.speed, info.target);
			}
		}
		m_FadeList.RemoveAll(info => info.slot.a == info.target);
	}
}
