/*
 * Shows a configured sequence of startup logos, then loads the next scene. LoadInfo parses the
 * config, CreateRes builds the blinking skip prompt, and NextLogoIndex steps through _info.data.
 * Each step replaces _curLogo and schedules the next one by timer, by key press, or after two
 * frames for video entries. After the last entry, InGame loads build index 1 in the background and
 * holds activation until a LOAD_SCENE_FINISH notification arrives.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// pixel sets the scale in CreateSprite; showTime applies only to entries that have neither
/// anyKeyNext nor video set.
/// </summary>
public class BXChannelLogoData
{
    public string logoPath;
    public bool anyKeyNext;
    public float showTime;
    public int pixel;
    public bool video;
}

public class BXChannelLogoInfo
{
    public List<BXChannelLogoData> data;
    public string anyKeyPath;
}

public class BXLogoObject
{
    public GameObject logo;
    public BXChannelLogoData data;

    /// <summary>
    /// Video entries get no sprite, so logo may be null here.
    /// </summary>
    public void DestoryThis()
    {
        if (logo == null)
            return;
        GameObject.Destroy(logo);
    }
}

public class BXChannelLogoBase : MonoBehaviour
{
    private const string LOGO_PATH_ROOT = "Bxlogo/";
    private const float CUR_CAMERA_PIXEL = 720f;
    private const float SCENE_RATIO = 16f / 9f;

    protected BXChannelLogoInfo _info;
    protected int _index;
    protected GameObject _anyKey;
    protected BXLogoObject _curLogo;
    public const string LOAD_SCENE_FINISH = "LOAD_SCENE_FINISH";
    public const string LOAD_SCENE_ASYNC_FINISH = "LOAD_SCENE_ASYNC_FINISH";
    public const string LOAD_HOTFIX = "LOAD_HOTFIX";
    public const string DESTORY_THIS = "DESTORY_THIS";
    private AsyncOperation asyncOperation;

    void Awake()
    {
        _index = 0;
        StartCoroutine(LoadInfo());
        NotificationCenter.DefaultCenter().AddObserver(this, LoadGameSceneFinish, LOAD_SCENE_FINISH);
        NotificationCenter.DefaultCenter().AddObserver(this, DestoryThis, DESTORY_THIS);
    }


    public void DestoryThis(Notification notif)
    {
        // Unregisters from the notification center before the object is destroyed.
        NotificationCenter.DefaultCenter().RemoveObserver(this);
        Object.Destroy(gameObject);
    }

    public void LoadGameSceneFinish(Notification notif)
    {
        // InGame must have run first, since it is what creates asyncOperation.
        asyncOperation.allowSceneActivation = true;
    }

    IEnumerator DelayLoadSceneAsync()
    {
        while (true)
        {
            // Polled once per frame; the notification is posted only once before the loop ends.
            if (asyncOperation.progress >= 1f)
            {
                NotificationCenter.DefaultCenter().PostNotification(LOAD_SCENE_ASYNC_FINISH);
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }


    void Start()
    {
        StartCoroutine(StartAnyKeyBlink());

        BXStatisticsManage.Instance.Event("in_logo");
    }

    void Update()
    {
        UpdateKey();
    }

    void UpdateKey()
    {
        // 如果任意键跳过
        if (_curLogo != null && _curLogo.data.anyKeyNext)
        {
            if (IsHandEnter())
                NextLogoIndex();
        }
    }

    public bool IsHandEnter()
    {
        // Return counts on key release; the four BXJoystick checks are passed their arguments as
        // they stand.
        return (Input.GetKeyUp(KeyCode.Return)
        || BXJoystick.GetButtonDown(256, 0)
        || BXJoystick.GetButtonDown(256, 1)
        || BXJoystick.GetButtonDown(1, 0)
        || BXJoystick.GetButtonDown(1, 1));
    }

    void InGame()
    {
        asyncOperation = SceneManager.LoadSceneAsync(1);
        // Loading goes on, but the scene stays inactive until LoadGameSceneFinish sets this back
        // to true.
        asyncOperation.allowSceneActivation = false;
        gameObject.AddComponent<Inlet>();
        gameObject.AddComponent<DontDestroyOnLoad>();
        StartCoroutine(DelayLoadSceneAsync());
        Resources.UnloadUnusedAssets();
    }

    IEnumerator DelayUpdateLogo()
    {
        if (_curLogo == null || _curLogo.data.anyKeyNext)
            yield break;

        yield return new WaitForSeconds(_curLogo.data.showTime);
        NextLogoIndex();
    }

    IEnumerator DelayUpdateVideo()
    {
        if (_curLogo == null)
            yield break;

        // A video entry is therefore replaced about two frames after it starts.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        NextLogoIndex();
    }


    IEnumerator StartAnyKeyBlink()
    {
        while (true)
        {
            if (_curLogo != null && _anyKey != null)
            {
                // The prompt is on for 0.2 s, then off for the shared 0.2 s wait below, giving a
                // 0.4 s blink.
                if (_curLogo.data.anyKeyNext)
                {
                    _anyKey.SetActive(true);
                    yield return new WaitForSeconds(0.2f);
                    _anyKey.SetActive(false);
                }
                else
                {
                    _anyKey.SetActive(false);
                }
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    void NextLogoIndex()
    {
        if (_info.data.Count == 0)
        {
            InGame();
            return;
        }

        // Example: with three entries, the first three calls show entries 0, 1 and 2, and the
        // fourth call reaches this branch.
        if (_index >= _info.data.Count)
        {
            // No logo is current once loading begins, so a later skip key does not load again.
            _curLogo = null;
            InGame();
            return;
        }

        if (_curLogo != null)
        {
            _curLogo.DestoryThis();
            _curLogo = null;
        }

        _curLogo = CreateLogo(_index);
        _index++;

        if (_curLogo.data.video)
        {
            StartCoroutine(DelayUpdateVideo());
        }
        else
        {
            StartCoroutine(DelayUpdateLogo());
        }
    }

    IEnumerator LoadInfo()
    {
        // _info must be set before CreateRes and the first NextLogoIndex read it.
        yield return StartCoroutine(LoadConfig());
        CreateRes();
        NextLogoIndex();
    }

    /// <summary>
    /// 资源加载
    /// </summary>
    private void CreateRes()
    {
        _anyKey = CreateSprite(_info.anyKeyPath, 720);
        _anyKey.SetActive(false);
        SpriteRenderer rend = _anyKey.GetComponent<SpriteRenderer>();
        rend.sortingOrder = 1;
        // The prompt is created with pixel 720, so its scale is 1. It sits at the bottom-right of
        // a 1280 by 720 view, inset by half the sprite plus 64 and 36. Example: a 200 by 80 sprite
        // lands at x = 640 - 100 - 64 = 476 and y = -360 + 40 + 36 = -284.
        float width = CUR_CAMERA_PIXEL * SCENE_RATIO / 2f - rend.sprite.rect.width / 2f * _anyKey.transform.localScale.x - 64f;
        float height = -CUR_CAMERA_PIXEL / 2f + rend.sprite.rect.height / 2f * _anyKey.transform.localScale.y + 36f;
        _anyKey.transform.position = new Vector3(width, height, 0f);
    }

    private BXLogoObject CreateLogo(int index)
    {
        BXChannelLogoData data = _info.data[index];
        BXLogoObject obj = new BXLogoObject();
        obj.data = data;
        if (!data.video)
        {
            obj.logo = CreateSprite(data.logoPath, data.pixel);
        }
        return obj;
    }

    /// <summary>
    /// 读取配置文件
    /// </summary>
    IEnumerator LoadConfig()
    {
        string url = Application.streamingAssetsPath + "/bxsdk";
        string file = string.Format(BXSDKConst.LOCAL_STREAMING_PATH_ROOT + "{0}/{1}.inf", url, "bxlogo");
        using (WWW effectwww = new WWW(file))
        {
            yield return effectwww;
            try
            {
                // The text goes through BXSDKTools.DecodeClientECB before LitJson maps it. On any
                // exception the error is logged and _info is left unchanged.
                BXChannelLogoInfo info = JsonMapper.ToObject<BXChannelLogoInfo>(BXSDKTools.DecodeClientECB(effectwww.text));
                _info = info;
            }
            catch (System.Exception e)
            {
                Debug.LogError(e.ToString());
            }
        }
    }

    public static GameObject CreateSprite(string resName, int pixel)
    {
        Texture2D texture = LoadRes<Texture2D>(LOGO_PATH_ROOT, resName);
        GameObject go = new GameObject(resName);
        // Centre pivot and one pixel per unit. Scale is 720 / pixel, so pixel 1080 gives about
        // 0.667 and pixel 720 gives 1.
        go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one * 0.5f, 1f);
        go.transform.position = Vector3.zero;
        go.transform.localScale = Vector3.one * (CUR_CAMERA_PIXEL / pixel);
        return go;
    }

    public static T LoadRes<T>(string rootPath, string packagePath) where T : UnityEngine.Object
    {
        // The as cast returns null when nothing is at the path or the asset is not a T.
        return Resources.Load(rootPath + packagePath) as T;
    }
}
