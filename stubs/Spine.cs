// Stand-in for the Spine runtime (its C# core and its Unity component), which no registry here
// serves: a skeleton whose slots are read from a skeleton data file, each slot with its alpha.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Spine
{
	public class SlotData
	{
		public string name;
	}

	/// <summary>
	/// A slot of the skeleton; a is its alpha, 1 in the setup pose.
	/// </summary>
	public class Slot
	{
		public float a = 1.0f;
		public SlotData data;
	}

	public class Skeleton
	{
		List<Slot> m_Slots = new List<Slot>();

		/// <summary>
		/// Builds one slot for each slot of the data.
		/// </summary>
		public Skeleton (List<SlotData> slotDatas)
		{
			foreach(SlotData slotData in slotDatas) {
				Slot slot = new Slot();
				slot.data = slotData;
				m_Slots.Add(slot);
			}
		}

		/// <returns>The slot of that name, or null.</returns>
		public Slot FindSlot (string slotName)
		{
			return m_Slots.Find(slot => slot.data.name == slotName);
		}
	}
}

namespace Spine.Unity
{
	/// <summary>
	/// Builds its skeleton on Awake from the skeleton data file, a JSON export whose "slots" array
	/// names each slot.
	/// </summary>
	public class SkeletonAnimation : UnityEngine.MonoBehaviour
	{
		public string skeletonDataFile;

		public Skeleton skeleton { get; private set; }

		void Awake ()
		{
			List<SlotData> slotDatas = new List<SlotData>();
			using(JsonDocument document = JsonDocument.Parse(File.ReadAllText(skeletonDataFile))) {
				foreach(JsonElement slot in document.RootElement.GetProperty("slots").EnumerateArray()) {
					SlotData slotData = new SlotData();
					slotData.name = slot.GetProperty("name").GetString();
					slotDatas.Add(slotData);
				}
			}
			skeleton = new Skeleton(slotDatas);
		}
	}
}
