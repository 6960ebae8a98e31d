using UnityEngine;
using Xunit;

public class DebugOnlyObjectTests : Scene
{
	[Fact]
	public void HiddenOnceItLoads ()
	{
		// No frame runs, so the object must be deactivated while it is being awoken, which happens
		// during AddComponent.
		Assert.False(new GameObject("Debug").AddComponent<DebugOnlyObject>().gameObject.activeSelf);
	}
}
