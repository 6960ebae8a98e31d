using UnityEngine;

/// <summary>
/// システムキーの種類
/// </summary>
public enum SystemKeyCode
{
	Enter,
	Cancel,
	SkipOn,
	AutoOn,
}

/// <summary>
/// 入力管理クラス
/// </summary>
public static class InputManager
{
	static KeyCode[] m_PrimaryKeyCodes;
	static KeyCode[] m_SecondaryKeyCodes;

	/// <summary>
	/// 第一のキー割り当て
	/// </summary>
	/// <value>One key for each SystemKeyCode.</value>
	public static KeyCode[] primaryKeyCodes { get { return m_PrimaryKeyCodes; } }
	/// <summary>
	/// 第二のキー割り当て
	/// </summary>
	/// <value>One key for each SystemKeyCode.</value>
	public static KeyCode[] secondaryKeyCodes { get { return m_SecondaryKeyCodes; } }

	/// <summary>
	/// 初期化
	/// </summary>
	public static void Init ()
	{
		int count = System.Enum.GetValues(typeof(SystemKeyCode)).Length;
		m_PrimaryKeyCodes = new KeyCode[count];
		m_SecondaryKeyCodes = new KeyCode[count];
	}
}
