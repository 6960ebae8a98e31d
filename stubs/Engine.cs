// Stand-in for the Unity engine's own part, which the scripts rely on: the objects of the running
// scene, their messages frame after frame, and the coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The player loop: Start once before a component's first Update, Update on enabled components
	/// of active objects, then a step of each coroutine.
	/// </summary>
	public static class Engine
	{
		static List<GameObject> m_Objects = new List<GameObject>();
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> m_Coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

		internal static void Add (GameObject gameObject)
		{
			m_Objects.Add(gameObject);
		}

		internal static void Remove (GameObject gameObject)
		{
			m_Objects.Remove(gameObject);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if(routine.MoveNext()) {
				m_Coroutines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
			}
		}

		/// <summary>
		/// Runs one frame that lasted deltaTime seconds.
		/// </summary>
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;

			List<Behaviour> behaviours = new List<Behaviour>();
			foreach(GameObject gameObject in m_Objects.ToArray()) {
				foreach(Component component in gameObject.components) {
					if(component is Behaviour) {
						behaviours.Add((Behaviour)component);
					}
				}
			}
			foreach(Behaviour behaviour in behaviours) {
				if(!behaviour.m_Started && IsRunning(behaviour)) {
					behaviour.m_Started = true;
					behaviour.SendMessage("Start");
				}
			}
			foreach(Behaviour behaviour in behaviours) {
				if(IsRunning(behaviour)) {
					behaviour.SendMessage("Update");
				}
			}

			// A deactivated or destroyed owner stops its coroutines; a yielded load waits until done.
			foreach(KeyValuePair<MonoBehaviour, IEnumerator> coroutine in m_Coroutines.ToArray()) {
				AsyncOperation operation = coroutine.Value.Current as AsyncOperation;
				if(!coroutine.Key.gameObject.activeSelf) {
					m_Coroutines.Remove(coroutine);
				}
				else if((operation == null || operation.isDone) && !coroutine.Value.MoveNext()) {
					m_Coroutines.Remove(coroutine);
				}
			}
		}

		/// <summary>
		/// Ends the play session: every object is destroyed and every coroutine dropped.
		/// </summary>
		public static void Reset ()
		{
			foreach(GameObject gameObject in m_Objects.ToArray()) {
				gameObject.Destroy();
			}
			m_Coroutines.Clear();
		}

		static bool IsRunning (Behaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeSelf;
		}
	}
}
