/*
 * Keeps a single long-lived object that shares saved settings, the audio mixer and the asset
 * bundle manager through current. The first Awake loads the settings, fixes the resolution, sets
 * default key bindings, starts bundle loading and finds the window handle. Start then pushes the
 * saved volumes into the mixer.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

/// <summary>
/// 共通データ管理クラス
/// </summary>
[RequireComponent(typeof(AssetBundleManager))]
public class GlobalData : MonoBehaviour
{
	static GlobalData m_Current = null;
	
	[SerializeField] GameData m_Data;
	[SerializeField] AudioMixer m_AudioMixer;
	AssetBundleManager m_AssetBundleManager;

	public byte startSceneNo;
	public bool isAlbumMode;
	public IntPtr windowHandle = IntPtr.Zero;
	
	/// <summary>
	/// カレント
	/// </summary>
	/// <value>The current.</value>
	public static GlobalData current { get { return m_Current; } }
	/// <summary>
	/// 共通データ
	/// </summary>
	/// <value>The global data.</value>
	public GameData gameData { get { return m_Data; } }
	/// <summary>
	/// オーディオミキサー
	/// </summary>
	/// <value>The audio mixer.</value>
	public AudioMixer audioMixer { get { return m_AudioMixer; } }
	/// <summary>
	/// アセットバンドルのマネージャー
	/// </summary>
	/// <value>The asset bundle manager.</value>
	public AssetBundleManager assetBundleManager { get { return m_AssetBundleManager; } }

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		// The first instance becomes current and survives scene loads; any later instance that
		// wakes while one exists destroys its own GameObject, so the setup below runs once.
		if(m_Current == null) {
			DontDestroyOnLoad(this);
			m_Current = this;

			// Load comes before the screen check because the comparison uses the loaded values.
			m_Data.Load();
			// SetResolution is called only when fullscreen, width or height differs from the saved
			// value.
			if(Screen.fullScreen != m_Data.isFullScreen || 
			   Screen.width != m_Data.screenWidth || Screen.height != m_Data.screenHeight) {
				Screen.SetResolution(m_Data.screenWidth, m_Data.screenHeight, m_Data.isFullScreen);
			}

			// Init runs before the arrays are read; each system key then gets a primary and a
			// secondary binding, e.g. Enter is Return or the left mouse button.
			InputManager.Init();
			KeyCode[] keycode1 = InputManager.primaryKeyCodes;
			KeyCode[] keycode2 = InputManager.secondaryKeyCodes;
			keycode1[(int)SystemKeyCode.Enter]		= KeyCode.Return;
			keycode2[(int)SystemKeyCode.Enter]		= KeyCode.Mouse0;
			keycode1[(int)SystemKeyCode.Cancel]		= KeyCode.Escape;
			keycode2[(int)SystemKeyCode.Cancel]		= KeyCode.Mouse2;
			keycode1[(int)SystemKeyCode.SkipOn]		= KeyCode.Space;
			keycode2[(int)SystemKeyCode.SkipOn]		= KeyCode.Mouse1;
			keycode1[(int)SystemKeyCode.AutoOn]		= KeyCode.LeftControl;
			keycode2[(int)SystemKeyCode.AutoOn]		= KeyCode.RightControl;

			m_AssetBundleManager = GetComponent<AssetBundleManager>();
			// An object tagged EditorOnly loads the bundle synchronously; any other tag starts the
			// asynchronous coroutine.
			m_AssetBundleManager.Initialize(gameObject.tag != "EditorOnly");
			windowHandle = User32.FindWindow("UnityWndClass", Application.productName);
		}
		else if(m_Current != this) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// Each name must match a parameter exposed in the mixer asset, or SetFloat returns false
		// and the volume is left unchanged.
		m_AudioMixer.SetFloat("BGM", m_Data.bgmVolume);
		m_AudioMixer.SetFloat("SE", m_Data.seVolume);
		m_AudioMixer.SetFloat("MainVoice", m_Data.mainVoiceVolume);
		m_AudioMixer.SetFloat("BackVoice", m_Data.backVoiceVolume);
	}
}
