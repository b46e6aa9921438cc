/*
 * Shows one system prompt at a time with a scale-in tween and queues timed prompts that arrive
 * while one is on screen. ShowPrompt opens the view, and Update calls Close when the timer
 * expires. Close tweens the prompt out, then TweenFinish closes the base view and shows the next
 * queued prompt. isOnTip marks whether a prompt is currently shown.
 */
using UnityEngine;

using System.Collections.Generic;

/// <summary>
/// 仅供测试界面、系统错误信息的提示
/// </summary>

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class SystemPromptMediator : BaseMediator
{
	private CLabel mPrompt;
	private GameObject mTip;
	private UITweenControl<TweenScale> mTweenScale;


	private Timer mTimer = new Timer();

	private struct Prompt
	{
		public string tip;
		public float time;
	}

	private List<Prompt> mPromptList = new List<Prompt>();

	public SystemPromptMediator() { }

	protected override void AddEvent()
	{
		base.AddEvent ();

		mPrompt = panel.GetElementBase("(Label)prompt") as CLabel;
		mTip = panel.FindChild("top/tip");
		mTweenScale = panel.GetTweenScale ();
	}

	/// <summary>
	/// The untimed version replaces any shown text at once and releases the timer, so the prompt
	/// stays until Close is called.
	/// </summary>
	public void ShowPrompt(string tip)
	{
		if(string.IsNullOrEmpty(tip)) return;

		base.Open ();
		mTimer.Release ();

		mPrompt.Text = tip;
		// The scale tween from zero height runs only when nothing is shown, so replacing a visible
		// prompt does not replay it.
		if (!isOnTip) {
			mTweenScale.Begin (mTip, new Vector3 (1, 0, 0), Vector3.one, 0.5f);
		}
		isOnTip = true;
	}

	/// <summary>
	/// 显示时间短就调用，不关闭之前显示的界面，把排队
	/// </summary>
	/// <param name="tip">Tip.</param>
	/// <param name="time">Time.</param>
	public void ShowPrompt(string tip, float time)
	{
		if(string.IsNullOrEmpty(tip)) return;

		if (isOnTip) {
			Prompt prompt = new Prompt ();
			prompt.tip = tip;
			prompt.time = time;
			mPromptList.Add (prompt);
		} else {
			base.Open ();
			mTimer.SetTimer (time);

			mPrompt.Text = tip;
			mTweenScale.Begin (mTip, new Vector3 (1, 0, 0), Vector3.one, 0.5f);
			isOnTip = true;
		}
	}

	/// <summary>
	/// A direct Open only logs an error; the ShowPrompt overloads call base.Open instead.
	/// </summary>
	public override void Open ()
	{
		MyLog.LogError ("Error : call function ShowPrompt  please");
	}

	bool isOnTip = false;

	public override void Close (CButton source = null)
	{
		if (IsOpen && isOnTip) {
			
			mTimer.Release ();
			isOnTip = false;
			mTweenScale.Begin (mTip, Vector3.one, new Vector3 (1, 0, 0), 0.5f);
			mTweenScale.SetFinishCallBack (TweenFinish, true);
		}
	}

	private void TweenFinish()
	{
		base.Close (null);

		// The first queued prompt is shown before it is removed; isOnTip is false at this point,
		// so it opens at once instead of being queued again.
		if (mPromptList.Count > 0) {
			ShowPrompt (mPromptList [0].tip, mPromptList [0].time);
			mPromptList.Remove (mPromptList [0]);
		}
	}

	public override void Update ()
	{
		base.Update ();

		if (mTimer.IsExpired (false)) {
			Close ();
		}

	}
}
