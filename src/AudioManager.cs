/*
 * Turns a SoundId into a clip by looking up its SoundInfoPO row, then that row's ResPrefabInfoPO
 * entry, and loading the asset through ResourceManagerCenter. Awake reads the saved switches and
 * builds the music source. The two toggles change only in-memory state, so SeverMusicSet must be
 * called for a change to outlast the session. Turning music off mutes it, while turning sounds off
 * makes PlaySound return early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理：背景音乐一个循环的 AudioSource；每个音效按 SoundInfoPO.poolsize 轮流用几个 AudioSource。
/// 音乐、音效开关存在 PlayerPrefs
/// </summary>
public class AudioManager : SingleMonoBase<AudioManager>
{
    private const string BGM_KEY = "AudioManager_BGM";
    private const string SOUND_KEY = "AudioManager_Sound";

    private bool _bgmOn;
    private bool _soundOn;

    private AudioSource _bgm;

    private Dictionary<int, List<AudioSource>> _sounds = new Dictionary<int, List<AudioSource>>();

    protected override void Awake()
    {
        base.Awake();
        // A missing key reads as 1, so on a fresh install both switches start on.
        _bgmOn = PlayerPrefs.GetInt(BGM_KEY, 1) == 1;
        _soundOn = PlayerPrefs.GetInt(SOUND_KEY, 1) == 1;
        _bgm = gameObject.AddComponent<AudioSource>();
        _bgm.loop = true;
        // The track keeps playing while muted, so switching music back on resumes it instead of
        // restarting it.
        _bgm.mute = !_bgmOn;
    }

    /// <summary>
    /// 预载表里的全部声音
    /// </summary>
    public IEnumerator Create()
    {
        foreach (SoundInfoPO info in PropertyManager.GetDic<SoundInfoPO>().Values)
        {
            GetClip(info);
        }
        // All clips are loaded on the first step, so the coroutine finishes without spanning
        // frames.
        yield break;
    }

    public static void PlayBGM(SoundId id)
    {
        AudioManager manager = GetInstance();
        SoundInfoPO info = PropertyManager.GetValue<SoundInfoPO>((int)id);
        AudioClip clip = manager.GetClip(info);
        // When the same clip is requested again, the method returns early so the playing track
        // does not restart.
        if (manager._bgm.clip == clip)
        {
            return;
        }
        manager._bgm.clip = clip;
        manager._bgm.volume = info.volume;
        manager._bgm.Play();
    }

    public static void PlaySound(SoundId id, float delay = 0f)
    {
        AudioManager manager = GetInstance();
        if (!manager._soundOn)
        {
            return;
        }
        SoundInfoPO info = PropertyManager.GetValue<SoundInfoPO>((int)id);
        if (info == null)
        {
            return;
        }
        // If the pool is full, the source chosen is the least recently used one, even if it is
        // still playing; PlayDelayed then restarts it with the new request.
        manager.GetSource(info).PlayDelayed(delay);
    }

    /// <summary>
    /// 切换背景音乐开关
    /// </summary>
    public static void SetBGMOff()
    {
        AudioManager manager = GetInstance();
        manager._bgmOn = !manager._bgmOn;
        manager._bgm.mute = !manager._bgmOn;
    }

    /// <summary>
    /// 切换音效开关
    /// </summary>
    public static void SetSoundOff()
    {
        AudioManager manager = GetInstance();
        // Only future PlaySound calls are affected; sounds that are already playing carry on.
        manager._soundOn = !manager._soundOn;
    }

    /// <summary>
    /// 保存开关设置
    /// </summary>
    public static void SeverMusicSet()
    {
        AudioManager manager = GetInstance();
        PlayerPrefs.SetInt(BGM_KEY, manager._bgmOn ? 1 : 0);
        PlayerPrefs.SetInt(SOUND_KEY, manager._soundOn ? 1 : 0);
    }

    private AudioClip GetClip(SoundInfoPO info)
    {
        ResPrefabInfoPO po = PropertyManager.GetValue<ResPrefabInfoPO>(info.resId);
        return ResourceManagerCenter.GetInstance().LoadAssetToMemory<AudioClip>(po.path + po.prefabName, po.bundleName);
    }

    /// <summary>
    /// 还没建满 poolsize 个就新建一个，否则重用最早用过的那个
    /// </summary>
    private AudioSource GetSource(SoundInfoPO info)
    {
        List<AudioSource> list;
        if (!_sounds.TryGetValue(info.id, out list))
        {
            list = new List<AudioSource>();
            _sounds.Add(info.id, list);
        }
        AudioSource source;
        // With poolsize 3, the first three calls each add a source (A, B, C). The fourth call
        // takes A from the front, and the list becomes B, C, A. A poolsize of 0 or less counts as
        // 1.
        if (list.Count < Mathf.Max(1, info.poolsize))
        {
            source = gameObject.AddComponent<AudioSource>();
            source.clip = GetClip(info);
            source.volume = info.volume;
        }
        else
        {
            source = list[0];
            list.RemoveAt(0);
        }
        // Appending every returned source at the back keeps list[0] as the least recently used
        // one.
        list.Add(source);
        return source;
    }
}
