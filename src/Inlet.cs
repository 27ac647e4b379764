/*
 * Startup component. Awake subscribes to the scene-load and hotfix notifications. Start
 * initialises resource loading, then loads proto data, then the UI packages, and separately polls
 * for the login manager. The load coroutine posts LOAD_SCENE_FINISH when its steps are done, and a
 * later LOAD_SCENE_ASYNC_FINISH shows the cover interface.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using ICSharpCode.SharpZipLib.Zip;


public class Inlet : MonoBehaviour {

	void Awake () {
		// Observers are added in Awake so that they exist before Start begins loading and posting.
		NotificationCenter.DefaultCenter().AddObserver(this, NotifLoadSceneAsyncFinish, "LOAD_SCENE_ASYNC_FINISH");
		NotificationCenter.DefaultCenter ().AddObserver (this, LoadHotFix, "LOAD_HOTFIX");
	}

    // Use this for initialization
    void Start () {
		//资源管理器初始化
		SingleMonoBase<ResourceManagerCenter>.GetInstance ().Init(ResourceLoaderType.TypeResources);
		StartCoroutine (LoadProtoData ());

		StartCoroutine (LoginSdk ());
	}

	IEnumerator LoginSdk ()
	{
		// Checks every 0.2 seconds until the user manager instance exists, then requests login
		// once and ends.
		while (true) {
			if (BXSDKUserManager.Instance != null) {
				BXSDK.Login ((int type, string desc, BXUserInfo userInf)=> {
				}, "1.0.0");	
				yield break;
			}
			yield return new WaitForSeconds (0.2f);
		}
	}

	void LoadHotFix( Notification notif ) {
		// Each LOAD_HOTFIX notification adds another FishHotFix_Inlet component.
		gameObject.AddComponent<FishHotFix_Inlet> ();
	}

    private IEnumerator LoadProtoData()
    {
		// UI setup waits until proto data has finished loading.
		yield return StartCoroutine (SingleBase<PropertyManager>.Instance ().LoadProtoData ());

		UIConfig.defaultFont = "Font/MFTongXin";
		FairyGUIBinders.bindAll ();
        UIPackage.AddPackage("UI/AllGlobal");
        UIPackage.AddPackage("UI/FengMian");

		//引导框动画协程
		SingleMonoBase<CoroutineManger>.GetInstance ().StartCoroutine (SingleBase<FUIManager>.Instance ().Update ());
		//PopupUI动画协程
		SingleMonoBase<CoroutineManger>.GetInstance ().StartCoroutine (SingleBase<FUIPopupManager>.Instance ().Update ());
        //载入资源完成,隐藏载入动画
        NotificationCenter.DefaultCenter().PostNotification("LOAD_SCENE_FINISH");

		//《首个资源包加载结束，协程起来后先执行这个句话》  
		Statistics.LoadFirstResStart();
    }

	/// <summary>
	/// 加载新场景回调
	/// </summary>
    public void NotifLoadSceneAsyncFinish(Notification notif){
        FUIManager.ShowIF(FUIInterfaceId.Cover, null);
    }
}
