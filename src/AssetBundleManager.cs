using UnityEngine;
using System.Collections;

/// <summary>
/// アセットバンドルのロード管理クラス
/// </summary>
public class AssetBundleManager : MonoBehaviour
{
	/// <summary>
	/// 状態
	/// </summary>
	public enum State
	{
		Error,
		NoInit,
		Loading,
		Validate,
	}

	// アセットバンドルファイルのパス
	const string ASSET_BUNDLE_PATH = "Data";

	// アセットバンドル
	AssetBundle m_AssetBundle = null;
	/// <summary>
	/// Stays Loading until the async request completes; LoadAsset refuses anything but Validate.
	/// </summary>
	State m_State = State.NoInit;

	/// <summary>
	/// アセットバンドル
	/// </summary>
	/// <value>The asset bundle.</value>
	public AssetBundle assetBundle { get { return m_AssetBundle; } }
	/// <summary>
	/// 状態
	/// </summary>
	/// <value>The state.</value>
	public State state { get { return m_State; } }
	/// <summary>
	/// 有効状態
	/// </summary>
	/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
	public bool isValid { get { return m_AssetBundle != null; } }
	
	/// <summary>
	/// 初期化
	/// </summary>
	/// <param name="asyncLoad">Async load flag.</param>
	public void Initialize (bool asyncLoad = true)
	{
		m_AssetBundle = null;
		if(asyncLoad) {
			m_State = State.Loading;
			// Started by name, so renaming the coroutine method breaks async loading silently.
			StartCoroutine("AssetBundleLoadProcess");
		}
		else {
			m_AssetBundle = AssetBundle.LoadFromFile(ASSET_BUNDLE_PATH);
			if(m_AssetBundle != null) {
				m_State = State.Validate;
			}
			else {
				m_State = State.Error;

				// Only the synchronous path shows a message box; the async path only sets Error.
				User32.MessageBox(GlobalData.current.windowHandle, "Failed load in AssetBundle.", "Error!!", 0x00000010);
			}
		}
	}

	/// <summary>
	/// アセットバンドルのロードコルーチン
	/// </summary>
	IEnumerator AssetBundleLoadProcess ()
	{
		// Skips the load when a bundle is already held, though Initialize clears it first.
		if(m_AssetBundle == null) {
			AssetBundleCreateRequest bundleLoadRequest = AssetBundle.LoadFromFileAsync(ASSET_BUNDLE_PATH);
			yield return bundleLoadRequest;

			if(bundleLoadRequest.assetBundle == null) {
				m_State = State.Error;
				yield break;
			}

			m_AssetBundle = bundleLoadRequest.assetBundle;
			m_State = State.Validate;
		}
	}

	/// <summary>
	/// アセットの取得
	/// </summary>
	/// <param name="name">Name.</param>
	/// <typeparam name="Type">アセットの型.</typeparam>
	public Type LoadAsset <Type> (string name)
		where Type : UnityEngine.Object
	{
		// Returns null until loading finishes or after an error, so callers must check state or
		// null.
		if(m_State != State.Validate) {
			return null;
		}

		return m_AssetBundle.LoadAsset<Type>(name);
	}
}
