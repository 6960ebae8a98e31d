using System;
using System.Runtime.InteropServices;

/// <summary>
/// user32.dll の呼び出し
/// </summary>
public static class User32
{
	/// <summary>
	/// ウィンドウハンドルの取得
	/// </summary>
	/// <returns>The window handle, or zero when no window matches.</returns>
	/// <param name="className">Window class name.</param>
	/// <param name="windowName">Window title.</param>
	[DllImport("user32.dll", CharSet = CharSet.Auto)]
	public static extern IntPtr FindWindow (string className, string windowName);

	/// <summary>
	/// メッセージボックスの表示
	/// </summary>
	/// <returns>The button clicked.</returns>
	/// <param name="owner">Owner window handle.</param>
	/// <param name="text">Text.</param>
	/// <param name="caption">Caption.</param>
	/// <param name="type">Buttons and icon.</param>
	[DllImport("user32.dll", CharSet = CharSet.Auto)]
	public static extern int MessageBox (IntPtr owner, string text, string caption, uint type);
}
