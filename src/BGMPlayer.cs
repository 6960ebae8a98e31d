using UnityEngine;

/// <summary>
/// BGM再生クラス
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class BGMPlayer : MonoBehaviour
{
	/// <summary>
	/// Static state shared by every instance; only the first Awake binds the AudioSource, so Play
	/// before that throws.
	/// </summary>
	static AudioSource m_AudioSource;
	static AudioClip m_NextBGM;
	static float m_FadeSpeed;

	static BGMPlayer m_Instance;
	static bool m_isLoopNextBGM = true;

	/// <summary>
	/// インスタンス
	/// </summary>
	/// <value>The instance.</value>
	public static BGMPlayer instance { get { return m_Instance; } }
	/// <summary>
	/// 処理中フラグ
	/// </summary>
	/// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
	public static bool isBusy { get { return m_FadeSpeed > 0.0f; } }

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		if(m_Instance == null) {
			m_Instance = this;

			m_AudioSource = GetComponent<AudioSource>();
		}
	}
	
	/// <summary>
	/// 再生
	/// </summary>
	/// <param name="bgm">Bgm.</param>
	/// <param name="loop">Loop.</param>
	/// <param name="fadeChangeTime">Fade change time.</param>
	public static void Play (AudioClip bgm, bool loop = true, float fadeChangeTime = 0.0f)
	{
		// 同じBGMの時はスキップ
		if(m_AudioSource.isPlaying && m_AudioSource.clip == bgm && m_FadeSpeed <= 0.0f) {
			return;
		}

		// 再生中ならフェードしながら切り替え再生
		if(fadeChangeTime > 0.0f && m_AudioSource.isPlaying) {
			m_NextBGM = bgm;
			// Volume drops by this per second from full, e.g. 2 s gives 0.5 and reaches zero after
			// 2 s.
			m_FadeSpeed = 1.0f / fadeChangeTime;
			m_isLoopNextBGM = loop;
		}
		else {
			m_NextBGM = null;
			m_FadeSpeed = 0.0f;
			
			m_AudioSource.clip = bgm;
			m_AudioSource.loop = loop;
			m_AudioSource.volume = 1.0f;
			m_AudioSource.Play();
		}
	}

	/// <summary>
	/// 停止
	/// </summary>
	/// <param name="fadeTime">Fade time.</param>
	public static void Stop (float fadeTime = 0.5f)
	{
		if(fadeTime <= 0.0f) {
			m_AudioSource.Stop ();
			m_FadeSpeed = 0.0f;
			m_NextBGM = null;
		}
		else {
			m_FadeSpeed = 1.0f / fadeTime;
			// Clearing the queued clip turns a pending crossfade into a plain stop.
			m_NextBGM = null;
		}
	}

	/// <summary>
	/// フェードのスキップ
	/// </summary>
	public static void SkipFade ()
	{
		if(m_FadeSpeed > 0.0f) {
			m_AudioSource.Stop();
			m_FadeSpeed = 0.0f;
			
			if(m_NextBGM != null) {
				m_AudioSource.clip = m_NextBGM;
				m_AudioSource.loop = m_isLoopNextBGM;
				m_AudioSource.Play();
				
				m_NextBGM = null;
			}
			
			m_AudioSource.volume = 1.0f;
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		if(m_FadeSpeed <= 0.0f) {
			return;
		}

		// Fades out only; the next clip starts at full volume with no fade-in.
		float volume = m_AudioSource.volume - Time.deltaTime * m_FadeSpeed;
		if(volume <= 0.0f) {
			m_AudioSource.Stop();
			
			// Reset to full so the next Play or queued clip is not silent.
			volume = 1.0f;
			m_FadeSpeed = 0.0f;
			
			if(m_NextBGM != null) {
				m_AudioSource.clip = m_NextBGM;
				m_AudioSource.loop = m_isLoopNextBGM;
				m_AudioSource.Play();
				
				m_NextBGM = null;
			}
		}
		m_AudioSource.volume = volume;
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy ()
	{
		if(m_Instance == this) {
			m_Instance = null;
		}
	}
}
