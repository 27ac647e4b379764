/*
 * Runs the cover and loading screen that drives startup. InitOnAwake embeds the "Spine_cover"
 * scene object in the background graph. It also subscribes to "update_loading" to move the
 * progress bar and posts "DESTORY_THIS". ReStart starts the audio and effect manager setup
 * coroutines and the version download. The download's success and failure callbacks both lead to
 * Loding, which starts resource loading at most once per process through the static isLoader flag.
 */
using System.Collections;
using FengMian;
using FairyGUI;
using UnityEngine;

public class FUIWindow_CoverUIVO : FUIWindowBase
{
	public static bool isLoader;

	protected UI_CoverUI _fui;

	private GoWrapper m_wrapper;

	public override void InitOnAwake()
	{
		// The wrapper is reused if this window is awakened again.
		if (m_wrapper == null)
		{
			m_wrapper = new GoWrapper();
		}
		GameObject spineCover = GameObject.Find("Spine_cover");
		NotificationCenter.DefaultCenter().AddObserver(this, UpdateLoading, "update_loading");
		NotificationCenter.DefaultCenter().PostNotification("DESTORY_THIS");
		global::Global.isFormalGame = true;
		ShowSpine(spineCover);
		Statistics.In_Cover();
	}

	public override void ReStart()
	{
		_fui.m_progressbar.value = 0.0;
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CreateAudio());
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(CreateEffect());
		CheckVersion();
	}

	private void ShowSpine(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		obj.transform.localPosition = new Vector3(0f, 0f, 1000f);
		obj.transform.localScale = new Vector3(100f, 100f, 1f);
		obj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		m_wrapper.wrapTarget = obj;
		_fui.m_bg.asGraph.SetNativeObject(m_wrapper);
	}

	private IEnumerator CreateAudio()
	{
		// Waits until AudioManager.Create has finished before requesting the home BGM.
		yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleMonoBase<AudioManager>.GetInstance().Create());
		AudioManager.PlayBGM(SoundId.home_bgm);
	}

	private IEnumerator CreateEffect()
	{
		yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleMonoBase<EffectManager>.GetInstance().Create());
	}

	public void CheckVersion()
	{
		SetLoginType(false);
		_fui.m_text.text = "版本检测";
		_fui.m_progressbar.value = 0.0;
		DownLoadNewVersion();
	}

	private void DownLoadNewVersion()
	{
		BXSDKLogUtil.DebugLog("开始检测下载文件");
		SingleMonoBase<DownloaderManager>.GetInstance().StartCoroutine(DownloaderManager.UpdateByTxt(delegate
		{
			DownloaderManager.IsDownLoadSuccess = true;
			BXSDKLogUtil.DebugLog("下载文件完成");
			VersionNormal();
		}, delegate
		{
			// A failed download still continues into loading. IsDownLoadSuccess records which path
			// was taken.
			DownloaderManager.IsDownLoadSuccess = false;
			BXSDKLogUtil.DebugLog("下载失败!");
			VersionNormal();
		}, false));
	}

	private void VersionNormal()
	{
		// The returned instance is discarded, so only the side effects of GetInstance matter here.
		SingleMonoBase<FishHotFix_Inlet>.GetInstance();
		Loding();
	}

	private void UpdateLoading(Notification notif)
	{
		// The payload is an ArrayList holding a boxed float progress at index 0 and an optional
		// label at index 1. For example, [0.5f, "x"] tweens the bar to 0.5 over 0.4 s and sets the
		// text. A boxed double at index 0 would fail the unboxing cast.
		ArrayList arrayList = (ArrayList)notif.Object;
		_fui.m_progressbar.TweenValue((float)arrayList[0], 0.4f);
		if (arrayList.Count > 1)
		{
			_fui.m_text.text = (string)arrayList[1];
		}
	}

	private void SetLoginType(bool login)
	{
		// login true hides both the bar and the text, and false shows them.
		_fui.m_progressbar.visible = !login;
		_fui.m_text.visible = !login;
	}

	private void Loding()
	{
		// The static flag survives window instances, so a second cover window or a repeated
		// ReStart never starts LoadingRes twice. Nothing here resets it.
		if (isLoader)
		{
			return;
		}
		isLoader = true;
		UIUtils.NotifProgress(0f, "载入游戏");
		_fui.m_progressbar.value = 0.0;
		SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(UIUtils.LoadingRes());
	}

	public static FUIWindowBase CreateWindow()
	{
		FairyGUI.UIPackage.AddPackage("UI/FengMian");
		UI_CoverUI form = UI_CoverUI.CreateInstance();
		FairyGUI.GRoot.inst.AddChild(form);
		FUIWindow_CoverUIVO windowVO = new FUIWindow_CoverUIVO();
		windowVO.SetWindow(form);
		return windowVO;
	}

	public override void SetWindow(FairyGUI.GComponent window)
	{
		base.SetWindow(window);
		_fui = (UI_CoverUI)window;
	}
}
