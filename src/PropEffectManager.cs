/*
 * Maps level objects, keyed by transform instance id, to the effect and sound their EffectInfoPO
 * row defines, and plays them on request. Objects are registered during level setup. PlayEffect
 * and PlayAudio remove entries as they play them, and ClearLevel empties both maps between levels.
 * Bullet and rocket impact effects are looked up once and can be played at any position. Every
 * play method does nothing in the map editor.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropEffectManager {
    private static PropEffectManager _instance;
    public static PropEffectManager Instance {
        get {
            return _instance;
        }
        set {
            _instance = value;
        }
    }

    // key=transform.GetInstanceID(), Effect.Id
    private Dictionary<int, int> m_Effects = new Dictionary<int, int>();
    /// <summary>
    /// Uses the same key as m_Effects; an object may have an entry in either map, both or neither,
    /// depending on which of its row's ids are above 0.
    /// </summary>
    private Dictionary<int, int> m_Audios = new Dictionary<int, int>();

    /// <summary>
    /// The property table must be loaded when PhysxConfiguration.Init creates this manager; a
    /// missing row leaves the id at 0.
    /// </summary>
    public PropEffectManager() {
        bullet_id = GetResId(res_id_bullet);
        rocket_id = GetResId(res_id_rocket);
    }

    public void ClearLevel() {
        m_Effects.Clear();
        m_Audios.Clear();
    }

    public void PlayEffect(Transform transform) {
        if (PhysxConfiguration.Instance.InMapEditor) {
            return;
        }
        // Entries are removed after playing, so a second call for the same object makes no effect
        // or sound.
        int key = transform.GetInstanceID();
        int effectId;
        if (m_Effects.TryGetValue(key, out effectId)) {
            SingleMonoBase<EffectManager>.GetInstance().MakeEffect(effectId, transform.position);
            m_Effects.Remove(key);
        }
        int audioId;
        if (m_Audios.TryGetValue(key, out audioId)) {
            AudioManager.PlaySound((SoundId)audioId, 0);
            m_Audios.Remove(key);
        }
    }

    /// <summary>
    /// Plays and removes only the sound, leaving any effect for a later PlayEffect.
    /// </summary>
    public void PlayAudio(Transform transform) {
        if (PhysxConfiguration.Instance.InMapEditor) {
            return;
        }
        int key = transform.GetInstanceID();
        int audioId;
        if (m_Audios.TryGetValue(key, out audioId)) {
            AudioManager.PlaySound((SoundId)audioId, 0);
            m_Audios.Remove(key);
        }
    }

    // 子弹
    private int bullet_id = 0;
    // 火箭弹
    private int rocket_id = 0;

    public void PlayBullet(Vector3 pos) {
        if (PhysxConfiguration.Instance.InMapEditor) {
            return;
        }
        SingleMonoBase<EffectManager>.GetInstance().MakeEffect(bullet_id, pos);
    }

    public void PlayRocket(Vector3 pos) {
        if (PhysxConfiguration.Instance.InMapEditor) {
            return;
        }
        SingleMonoBase<EffectManager>.GetInstance().MakeEffect(rocket_id, pos);
    }

    #region 关卡初始化
    // 煤油桶
    public void RegisterNormal(Transform obj) {
        // Objects without a ResPrefabId get no entries.
        ResPrefabId com = obj.GetComponent<ResPrefabId>();
        if (com != null) {
            AddResId(obj.GetInstanceID(), com.resId);
        }
    }

    // 气球
    public void RegisterBalloon(Transform obj) {
        AddResId(obj.GetInstanceID(), res_id_balloon);
    }

    // 气球组件
    public void RegisterBalloonJoint(Transform parent, Transform obj) {
        ResPrefabId com = parent.GetComponent<ResPrefabId>();
        if (com != null) {
            AddResId(obj.GetInstanceID(), com.resId);
        }
    }

    // 金币
    public void RegisterGlod(Transform obj) {
        AddResId(obj.GetInstanceID(), res_id_glod);
    }

    /// <summary>
    /// Dictionary.Add throws when the key is already present, so each transform may be registered
    /// only once per level; ClearLevel resets this. Ids of 0 or less in the row are skipped.
    /// </summary>
    private void AddResId(int key, int id) {
        EffectInfoPO po = PropertyManager.GetValue<EffectInfoPO>(id);
        if (po != null) {
            if (po.resId > 0) {
                m_Effects.Add(key, po.resId);
            }
            if (po.audioId > 0) {
                m_Audios.Add(key, po.audioId);
            }
        }
    }
    #endregion

    #region 效果ID

    // 关卡效果ID
    private const int res_id_glod = 1;
    private const int res_id_balloon = 2;
    private const int res_id_bullet = 3;
    private const int res_id_rocket = 4;

    /// <summary>
    /// Returns only the effect id, so bullet and rocket impacts play no sound through this class.
    /// </summary>
    private int GetResId(int id) {
        EffectInfoPO po = PropertyManager.GetValue<EffectInfoPO>(id);
        if (po != null) {
            return po.resId;
        } else {
            return 0;
        }
    }
    #endregion
}
