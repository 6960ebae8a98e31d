using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// フェードの種類
/// </summary>
public enum FadeType
{
	In,
	Out,
}

/// <summary>
/// フェードクラス
/// </summary>
public class Fader : MonoBehaviour
{
	public const float DEFAULT_FADE_TIME = 0.5f;

	[SerializeField] float m_OnAwakeFadeTime;

	Image m_Image;
	/// <summary>
	/// Rate in 1/seconds; 2.0 matches DEFAULT_FADE_TIME of 0.5 s until a fade time is given.
	/// </summary>
	float m_FadeTimeRate = 2.0f;
	FadeType m_FadeType;
	bool m_Finished;
	float m_Time;

	/// <summary>
	/// 終了チェック
	/// </summary>
	/// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
	public bool isFinished { get { return m_Finished; } }
	/// <summary>
	/// 処理中チェック
	/// </summary>
	/// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
	public bool isBusy { get { return !m_Finished; } }
	/// <summary>
	/// 経過時間
	/// </summary>
	/// <value>The time.</value>
	public float time { get { return m_Time; } }
	/// <summary>
	/// フェードタイプ
	/// </summary>
	/// <value>The type of the fade.</value>
	public FadeType fadeType { get { return m_FadeType; } }

	/// <summary>
	/// フェードイン指示
	/// </summary>
	/// <param name="fadeTime">フェード時間</param>
	/// <param name="timeReset">経過時間をリセットするか</param>
	public void FadeIn (float fadeTime = -1, bool timeReset = true)
	{
		Fade(FadeType.In, fadeTime, timeReset);
	}
	/// <summary>
	/// フェードアウト指示
	/// </summary>
	/// <param name="fadeTime">フェード時間</param>
	public void FadeOut (float fadeTime = -1, bool timeReset = true)
	{
		Fade(FadeType.Out, fadeTime, timeReset);
	}
	/// <summary>
	/// フェードの指定
	/// </summary>
	/// <param name="type">Type.</param>
	/// <param name="fadeTime">Fade time.</param>
	/// <param name="timeReset">If set to <c>true</c> time reset.</param>
	public void Fade (FadeType type, float fadeTime = -1, bool timeReset = true)
	{
		// Zero or negative keeps the previous rate, so the default -1 reuses the last duration.
		if(fadeTime > 0) {
			m_FadeTimeRate = 1.0f / fadeTime;
		}
		
		if(timeReset) {
			m_Time = 0.0f;
		}
		else if(m_FadeType != type) {
			m_Time = 1.0f - m_Time;
		}
		
		m_FadeType = type;
		m_Finished = false;
		
		// Update stops itself when finished, so it must be re-enabled along with the object.
		enabled = true;
		gameObject.SetActive(true);
	}

	/// <summary>
	/// スキップ
	/// </summary>
	public void Skip ()
	{
		if(!m_Finished) {
			float alpha = 1.0f;
			// A finished fade-in leaves the screen clear, so the object is hidden; a fade-out
			// stays shown and opaque.
			if(m_FadeType == FadeType.In) {
				alpha = 0.0f;
				gameObject.SetActive(false);
			}
			m_Image.color = SetColorAlpha(m_Image.color, alpha);

			m_Finished = true;
		}
	}

	/// <summary>
	/// カラー設定
	/// </summary>
	/// <param name="r">The red component.</param>
	/// <param name="g">The green component.</param>
	/// <param name="b">The blue component.</param>
	public void SetColor (float r, float g, float b)
	{
		m_Image.color = new Color(r, g, b, m_Image.color.a);
	}
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		m_Image = GetComponent<Image>();
		// Starts transparent and idle; a nonzero awake time runs a fade-in, which jumps to opaque
		// on its first frame.
		m_Image.color = SetColorAlpha(m_Image.color, 0.0f);
		
		m_FadeType = FadeType.In;
		m_Finished = true;

		if(m_OnAwakeFadeTime != 0.0f) {
			Fade(FadeType.In, m_OnAwakeFadeTime);
		}
		else {
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		if(m_Finished) {
			return;
		}

		// Progress runs 0 to 1; with rate 2 it takes 0.5 s.
		m_Time += Time.deltaTime * m_FadeTimeRate;

		float alpha;
		if(m_Time < 1.0f) {
			alpha = m_FadeType == FadeType.In ? 1.0f - m_Time : m_Time;
		}
		else {
			alpha = m_FadeType == FadeType.In ? 0.0f : 1.0f;
			m_Finished = true;
			enabled = false;

			if(m_FadeType == FadeType.In) {
				gameObject.SetActive(false);
			}
		}
		
		m_Image.color = SetColorAlpha(m_Image.color, alpha);
	}

	/// <summary>
	/// Color のアルファ値を変更
	/// </summary>
	/// <returns>The color alpha.</returns>
	/// <param name="color">Color.</param>
	/// <param name="alpha">Alpha.</param>
	Color SetColorAlpha (Color color, float alpha)
	{
		color.a = alpha;

		return color;
	}
}
