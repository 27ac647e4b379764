/*
 * Shows a logo for delayTime seconds, then loads the Inlet scene asynchronously. Update notices
 * completion once and starts CreateScene, which only waits one frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TempChannelLogo : MonoBehaviour
{
    public float delayTime = 1f;

    private const float SCREEN_WIDTH = 750f;
    private const float SCREEN_HEIGHT = 1334f;

    Transform thisT;
    AsyncOperation _asyn;

    bool _isSceneCreate;

    void Awake()
    {
        thisT = transform;
    }

    void Start()
    {
        SetupLogoSize();
        StartCoroutine(DelayChangeScene());
    }

    IEnumerator DelayChangeScene()
    {
        yield return new WaitForSeconds(delayTime);

        _asyn = SceneManager.LoadSceneAsync("Inlet");
    }

    void Update()
    {
        if (_asyn != null && _asyn.isDone && !_isSceneCreate)
        {
            // The flag makes sure CreateScene is started only once.
            _isSceneCreate = true;
            StartCoroutine(CreateScene());
        }
    }

    IEnumerator CreateScene()
    {
        yield return null;
    }

    void SetupLogoSize()
    {
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;

        float screenRatio = SCREEN_HEIGHT / SCREEN_WIDTH;
        float rateRatio = screenHeight / screenWidth;

        // Shrinks the logo only on screens taller than 1334:750. Example: a 1080 by 2340 screen
        // gives ratios 1.779 and 2.167, so the scale is 1 - 0.388 = 0.612.
        if (screenRatio < rateRatio)
        {
            thisT.localScale = Vector3.one * (1f - Mathf.Abs(screenRatio - rateRatio));
        }
    }
}
