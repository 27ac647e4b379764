/*
 * Static game-wide settings and helpers. It holds resource and tuning constants and the current
 * GameState along with its background music. It also places pooled Spine objects inside FairyGUI
 * graphs and reads an Android notch height, which is cached after the first query.
 */
using UnityEngine;
using FairyGUI;

/// <summary>
/// 游戏变量
/// </summary>
public class Global
{
    public static bool isFormalGame = false;
    public static bool IsShieldHBao = false;

    public static int DESIGN_SCREEN_PIX_HEIGHT = 1280;

    public static float NEXT_BTN_DELAYTIME = 3f;
    /// <summary>
    /// 最高防御
    /// </summary>
    public static float MAX_DEFLEVEL = 5f;
    /// <summary>
    /// 最大伤害
    /// </summary>
    public static float MAX_DAMEGE = 9999;
    
    public static int RES_ID_STATE_BAR = 4001;
    public static int RES_ID_HURT2 = 4002;
    public static int RES_ID_HURT3 = 4003;
    public static int RES_ID_HURT4 = 4004;

    /// <summary>
    /// Pool resource ids for GamePoolManager.Spawn; CoinFlyManager spawns RES_ID_COIN and
    /// RES_ID_HBAO.
    /// </summary>
    public static int RES_ID_ROCKET = 201;
    public static int RES_ID_COIN = 2017;
    public static int RES_ID_HBAO = 2021;
    
    public static int RES_SPINE_ID_COIN = 10001;
    public static int RES_SPINE_ID_WIN_KS = 10002;
    public static int RES_SPINE_ID_WIN_XH = 10003;
    public static int RES_SPINE_ID_HBAO = 10004;
    public static int RES_SPINE_ID_HBAOQIAN = 10005;
    public static int RES_SPINE_ID_ROCKET = 10006;
    public static int RES_SPINE_ID_ROCKET_VIDEO = 10007;
    public static int RES_SPINE_ID_LEVEL_WORD = 10008;
    public static int RES_SPINE_ID_NEW_GUN1 = 10009;
    public static int RES_SPINE_ID_NEW_GUN2 = 10010;
    

    /// <summary>
    /// Starts at Max, so the first SetGameStage call with any other state counts as a change and
    /// plays music.
    /// </summary>
    private static GameState gameState = GameState.Max;

    public static bool IsNotTouchUI()
    {
        // Inverts Stage.isTouchOnUI, so it is true when the current touch is not over a FairyGUI
        // object.
        if (Stage.isTouchOnUI)
        {
            return false;
        }
        return true;
    }

    /// <summary>
     /// 设置游戏阶段，（注意：会影响全局）
     /// </summary>
     /// <param name="state"></param>
    public static void SetGameStage(GameState state)
    {
        // Music restarts only on a real change; setting the same state again does nothing.
        if (gameState != state)
        {
            gameState = state;
            PlayGameBGM(state);
        }
    }

    public static GameState GetGameState()
    {
        return gameState;
    }

    public static bool IsGameState(GameState state)
    {
        return gameState == state;
    }

    public static void PlayGameBGM(GameState state)
    {
        // Only Battle and Main choose music; other states leave whatever is playing.
        if (state == GameState.Battle)
        {
            AudioManager.PlayBGM(SoundId.battle_bgm);
        }
        else if(state == GameState.Main)
        {
            AudioManager.PlayBGM(SoundId.home_bgm);
        }
    }

    /// <summary>
     /// 显示ui特效载入点
     /// </summary>
     /// <param name="root"></param>
     /// <returns></returns>
    public static GameObject ShowUISpine(GComponent root, string childName, int resId, float scale = 100f)
    {
        // A child that is absent or is not a GGraph leads to a null reference.
        return ShowUISpine(root.GetChild(childName).asGraph, resId, scale);
    }

    /// <summary>
    /// 在ui上加载特效点
    /// </summary>
    /// <param name="graph"></param>
    /// <returns></returns>
    public static GameObject ShowUISpine(GGraph graph, int resId, float scale = 100f)
    {
        // A new wrapper is made on every call, so UILoadSpine's cleanup of an old wrapTarget never
        // runs on this path.
        GoWrapper wrapper = new GoWrapper();
        wrapper.supportStencil = true;
        //创建gameObject显示到场景
        GameObject obj = UILoadSpine(wrapper, resId, new Vector2(graph.width, graph.height), scale);
        //把gameObject加载到ui节点上
        graph.SetNativeObject(wrapper);
        return obj;
    }

    /// <summary>
    /// 载入ui特效
    /// </summary>
    public static GameObject UILoadSpine(GoWrapper wrapper, int resId, Vector2 size, float scale = 100f)
    {
        if (wrapper == null)
        {
            return null;
        }
        // Reusing a wrapper destroys the object it held, so one wrapper shows one Spine object at
        // a time.
        if (wrapper.wrapTarget != null)
        {
            GameObject.Destroy(wrapper.wrapTarget);
        }
        //ngui坐标系是左下角零点，所以这里需要把原点转换成左上角的原点
        GameObject obj = SingleBase<GamePoolManager>.Instance().Spawn(resId).gameObject;
        // Half the width across and the full height down puts the object at the bottom centre of
        // the graph's box.
        obj.transform.localPosition = new Vector3(size.x / 2, -size.y, 1000f);
        obj.transform.localScale = new Vector3(scale, scale, scale);
        obj.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        wrapper.wrapTarget = obj;
        return obj;
    }

    static int _notchHeight = -1;
    public static int GetNotchHeight()
    {
        // -1 means not yet queried; a negative answer from Java is not cached, so it is asked
        // again on the next call.
        if (_notchHeight < 0)
        {
            // Uses Android JNI classes, so this works only on an Android player.
            var klass = new AndroidJavaObject("com.teldanex.slgrogue.NotchSupport");

            if (klass == null)
            {
                Debug.LogError("NotchSupport null");
            }
            var curActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");//获取当前Activity
            _notchHeight = klass.Call<int>("getNotchHeight", curActivity);
        }
        return _notchHeight;
    }
}
