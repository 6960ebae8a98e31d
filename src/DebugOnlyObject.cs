using UnityEngine;

/// <summary>
/// Debug only object.
/// </summary>
public class DebugOnlyObject : MonoBehaviour 
{
	/// <summary>
	/// Hidden as soon as it loads, in every build.
	/// </summary>
	void Awake ()
	{
		gameObject.SetActive(false);
	}
}
