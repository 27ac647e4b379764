/*
 * Drives the player's weapon in battle: a default gun built from the user's current gun id, plus
 * an optional resource gun brought in by the CHANGE_GUN notification, with CurrGun choosing the
 * resource gun whenever its object is active. Firing decrements capacity on that gun, posts
 * SHOOT_BULLET and refreshes the ammo UI; Update counts loadRetard down on an empty gun and
 * reloads through PlayChargeAni, which refills ammo and schedules the reload-end notice. A rocket
 * resource gun ends when its capacity runs out and any other after three NEXT_BATTLE steps, when
 * TurnGun brings the default gun back. _isPlay drops new animations until the last one's scaled
 * clip time has passed, and _win turns the next accepted animation into gun_show.
 */
using UnityEngine;
using System.Collections;

public class GunManager : SingleMonoBase<GunManager>
{
    #region Field
    // forward
    public static Vector3 Forward = Vector3.zero;

    // 根节点
    private Transform _root;

    // 当前枪
    public Gun _curGun;

    // 资源枪
    public Gun _resGun;

    /// <summary>
    /// Reset to 0 when a resource gun is taken and incremented on each NEXT_BATTLE; a non-rocket
    /// resource gun ends once it reaches 3.
    /// </summary>
    private int _tryLevel;  // 试玩关卡

    /// <summary>
    /// Set by GUN_SHOW and cleared by the next PlayAni that passes its guard; while set, the charge
    /// sound is skipped and that animation plays gun_show at speed 1.5.
    /// </summary>
    private bool _win;

    // 是否播放
    private bool _isPlay;

    // 枪口火焰
    private Transform _gunShot;

    /// <summary>
    /// Countdown in seconds used by Update while IsShowStart is set; it starts at 0, so the first
    /// show animation plays on the first such frame.
    /// </summary>
    private float gunShowTime;

    public bool IsShowStart = false;
    #endregion

    /// <summary>
    /// Muzzle point chosen in Awake: the first child of this object, or the object itself when it
    /// has no children.
    /// </summary>
    public Vector3 GunShotPos { get { return _gunShot.position; } }

    public void GunActive(bool active)
    {
        gameObject.SetActive(active);
    }



    #region Publish

    public void Init()
    {
        CreateGunById(UserDataManager.GetCurGunId());
    }

    /// <summary>
    /// 修改枪的位置
    /// </summary>
    public void SetGunData(GameTerrainData terrainData)
    {
        _root.localPosition = terrainData.sceneData.gun.localPosition.ToV3();
        _root.localEulerAngles = terrainData.sceneData.gun.localEulerAngles.ToV3();
        _root.localScale = terrainData.sceneData.gun.localScale.ToV3();
        // Read after the rotation is applied, so Forward reflects the new terrain pose.
        Forward = _root.forward;
    }

    #endregion

    protected override void Awake()
    {
        _root = transform;
        // Runs before Init can spawn guns, which are parented under _root.
        if (transform.childCount > 0)
        {
            _gunShot = transform.GetChild(0);
        }
        else
        {
            _gunShot = transform;
        }
    }

    private void Start()
    {
        // 切换资源枪
        NotificationCenter.DefaultCenter().AddObserver(this, TurnResGun, "CHANGE_GUN");
        // GUN_SHOW only raises _win; the show clip itself plays on the next PlayAni call.
        NotificationCenter.DefaultCenter().AddObserver(this, (Notification obj) => { _win = true; }, NotifName.GUN_SHOW);

        // Reloads the visible default gun if it is empty, then counts a battle step and checks
        // whether the trial resource gun has run its course.
        NotificationCenter.DefaultCenter().AddObserver(this, (Notification obj) =>
        {
            if (_curGun != null && _curGun.gun.gameObject.activeSelf)
            {
                if(_curGun.data.capacity <= 0)
                {
                    PlayChargeAni(_curGun);
                }
            }

            _tryLevel ++;

            IsTryOver();
        }, "NEXT_BATTLE");
    }

    /// <summary>
    /// The periodic show animation runs in any state; the reload countdowns below only advance in
    /// Battle state.
    /// </summary>
    protected override void Update()
    {
        if(this.IsShowStart)
        {
            this.gunShowTime -= Time.deltaTime;
            if(this.gunShowTime <= 0)
            {
                this.gunShowTime = ConstantsInfoStatic.GunShowTimeLag;
                this.PlayShowAni();
            }
        }

        if (!Global.IsGameState(GameState.Battle))
            return;

        // 默认枪
        if (_curGun != null && _curGun.data.capacity <= 0)
        {
            _curGun.data.loadRetard -= Time.deltaTime;
            if (_curGun.data.loadRetard <= 0)
            {
                PlayChargeAni(_curGun);
            }
        }

        // 资源枪
        if (_resGun != null && IsRocketHaveBullet())
        {
            _resGun.data.loadRetard -= Time.deltaTime;
            if (_resGun.data.loadRetard <= 0)
            {
                PlayChargeAni(_resGun);
            }
        }
    }

    #region Fire
    public void Fire()
    {
        FirePlayAudio();
        FireSendMsg();
    }

    public void FirePlayAudio()
    {
        AudioManager.PlaySound(CurrGun().data.sound_gun_fire);
    }


    public void FireSendMsg()
    {
        if (IsResGun())
        {
            ResGunFire();
        }
        else
        {
            GunFire();
        }
        NotificationCenter.DefaultCenter().PostNotification("SHOOT_BULLET");
        // The UI shows the count after the decrement made above.
        UIUtils.SetUIGunShoot(GetCapacityMax(), GetCapacity());
    }

    /// <summary>
    /// The rocket spends both a capacity unit and its single-shot Fireturn, and every resource gun
    /// shot re-checks whether the trial is over.
    /// </summary>
    private void ResGunFire()
    {
        _resGun.data.capacity--;
        if (IsResRocket())
        {
            _resGun.data.Fireturn--;
        }
        IsTryOver();
    }

    private void GunFire()
    {
        _curGun.data.capacity--;
    }

    private void IsTryOver()
    {
        if (_resGun == null || _resGun.data == null)
            return;

        bool isTryOver = false;
        // Example: a non-rocket resource gun after the third NEXT_BATTLE has _tryLevel 3, so
        // TurnGun runs; the rocket instead ends at capacity 0.
        int gunId = _resGun.data.gunId;
        if (gunId == Global.RES_ID_ROCKET)
        {
            isTryOver = _resGun.data.capacity <= 0;
        }
        else
        {
            isTryOver = _tryLevel >= 3;
        }
        if (isTryOver)
        {
            // TurnGun does all its work before its first yield, so the switch happens within this
            // call.
            CoroutineManger.GetInstance().StartCoroutine(TurnGun());
        }
    }

    private bool IsRocketHaveBullet()
    {
        if (!IsResRocket())
        {
            return _resGun.data.capacity <= 0;
        }
        else
        {
            if (_resGun.data.capacity <= 0)
                return false;
            else
                return _resGun.data.Fireturn <= 0;
        }
    }

    private bool IsResRocket()
    {
        return _resGun.data.gunId == Global.RES_ID_ROCKET;
    }

    public bool IsRocket()
    {
        return CurrGun().data.gunId == Global.RES_ID_ROCKET;
    }

    public int GetCapacityMax()
    {
        return CurrGun().data.capacityMax;
    }

    public int GetCapacity()
    {
        return CurrGun().data.capacity;
    }

    /// <summary>
    /// Any non-zero bulletType counts as a bomb bullet.
    /// </summary>
    public bool IsBombBullet()
    {
        return CurrGun().data.info.bulletType != 0;
    }

    public Gun GetCurrGun()
    {
        return CurrGun();
    }

    /// <summary>
    /// 获取当前枪数据
    /// </summary>
    /// <returns></returns>
    public GunData GetGunData()
    {
        return CurrGun().data;
    }

    /// <summary>
    /// 获取当前枪伤害
    /// </summary>
    /// <returns></returns>
    public float GetGunAtk()
    {
        return CurrGun().data.atk;
    }

    /// <summary>
    /// 获取当前枪
    /// </summary>
    /// <returns></returns>
    private Gun CurrGun()
    {
        if (IsResGun())
        {
            return _resGun;
        }
        else
        {
            return _curGun;
        }
    }

    private bool IsResGun()
    {
        return _resGun != null && _resGun.gun.activeSelf;
    }
    #endregion

    #region Animation

    /// <summary>
    /// 获取当前动画枪
    /// </summary>
    /// <returns></returns>
    private Gun AnimGun()
    {
        Gun animGun = null;
        if (_resGun != null && _resGun.gun.gameObject.activeSelf)
        {
            animGun = _resGun;
        }
        else
        {
            animGun = _curGun;
        }
        return animGun;
    }

    private Animator GetAimingAni()
    {
        Gun animGun = AnimGun();
        return animGun.posAni;
    }

    /// <summary>
    /// Plays open_aim from its start on the position animator (posAni), not the model animator that
    /// PlayAni drives.
    /// </summary>
    public void PlayAimingAni(float speed)
    {
        Animator ani = GetAimingAni();
        ani.speed = speed;
        ani.Play("open_aim", 0, 0);
    }

    /// <summary>
    /// Switches the position animator into playback mode, then jumps open_aim to the given
    /// normalized time at the given speed.
    /// </summary>
    public void RevertAimingAni(float speed, float time)
    {
        Animator ani = GetAimingAni();
        ani.StartPlayback();
        ani.speed = speed;
        ani.Play("open_aim", 0, time);
    }

    /// <summary>
    /// 重置瞄准动画
    /// </summary>
    public void ResetAnimPos()
    {
        Animator ani = GetAimingAni();
        ani.Play("gun_idle");
        // Zeroes any offset left by aiming so the gun returns to its rest position.
        ani.transform.localPosition = Vector3.zero;
    }

    public void PlayIdleAni()
    {
        PlayAni(AnimGun(), "gun_idle");
    }

    public void PlayShowAni()
    {
        PlayAni(AnimGun(), "gun_show");
    }

    public void RocketHideBullet()
    {
        PlayAni(AnimGun(), "hide_bullet");
    }

    /// <summary>
    /// Manual reload, ignored for the rocket and for a gun already at its capacity attribute.
    /// Example: 3 of 5 reloads; 5 of 5 does nothing.
    /// </summary>
    public void PlayCharge()
    {
        Gun gun = CurrGun();
        if (gun.data.gunId != Global.RES_ID_ROCKET && gun.data.capacity < UserDataManager.GetGunAttr(gun.data.gunId, GunAttrType.capacity))
        {
            PlayChargeAni(gun);
        }
    }

    /// <summary>
    /// 开始装弹动画
    /// </summary>
    public void PlayChargeAni(Gun gun)
    {
        // The charge sound is skipped while a win show is pending, since PlayAni then plays
        // gun_show instead of the reload clip.
        if (!_win)
        {
            AudioManager.PlaySound(gun.data.sound_gun_charge);
        }

        PlayAni(gun, "gun_loading");
        // The rocket reloads by restoring its one-shot Fireturn; other guns refill to the user's
        // capacity attribute cast to int. Ammo is refilled even when PlayAni drops the animation.
        if (gun.data.gunId == Global.RES_ID_ROCKET)
        {
            gun.data.Fireturn = 1;
        }
        else
        {
            gun.data.capacity = (int)(UserDataManager.GetGunAttr(gun.data.gunId, GunAttrType.capacity));
        }
        gun.data.loadRetard = 0;
        // The ammo UI is refreshed one second later and reads whichever gun is current at that
        // moment.
        CoroutineManger.GetInstance().StartCoroutine(SetUIBullet());
    }

    private IEnumerator SetUIBullet()
    {
        yield return new WaitForSeconds(1);
        UIUtils.SetUIGunShoot(GetCapacityMax(), GetCapacity());
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    private void PlayAni(Gun gun, string name, float normaltime = 0)
    {
        if (gun == null)
            return;
        // While _isPlay is set, requests are dropped rather than queued.
        if (gun.ani != null && gun.data != null && !_isPlay)
        {
            float aniTime = gun.loadingAnimClipTime;
            gun.ani.speed = 1;
            // Reload and win time the reload-end notice like PlayEnd, with loadSpeed applied once.
            // Example: a 1 s clip at loadSpeed 0.8 gives 0.8 s for both.
            if (name == "gun_loading" || _win)
            {
                if (_win)
                {
                    gun.ani.speed = 1.5f;
                }
                else
                {
                    gun.ani.speed = gun.data.loadSpeed;
                }
                StartCoroutine(ResetBulletEnd(aniTime * gun.data.loadSpeed));
            }
            _isPlay = true;
            aniTime = aniTime * gun.data.loadSpeed;
            StartCoroutine(PlayEnd(aniTime));

            if (_win)
            {
                gun.ani.Play("gun_show", 0, normaltime);
            }
            else
            {
                gun.ani.Play(name, 0, normaltime);
            }
            // _win is cleared only when an animation actually starts, so a dropped request keeps
            // the pending show.
            _win = false;
        }
    }

    private IEnumerator PlayEnd(float time)
    {
        yield return new WaitForSeconds(time);
        // Reopens the gate after the clip time scaled by loadSpeed, as computed in PlayAni.
        _isPlay = false;
    }

    private IEnumerator ResetBulletEnd(float time)
    {
        yield return new WaitForSeconds(time);
        NotificationCenter.DefaultCenter().PostNotification("RESET_BULLET_END");
    }
    #endregion
    #region Bullet

    /// <summary>
    /// 默认创建枪
    /// </summary>
    private void CreateGunById(int id)
    {
        // Builds the config data, spawns the model under _root, then caches its animators and clip
        // lengths.
        _curGun = new Gun();
        _curGun.data = new GunData(id);
        _curGun.gun = ResDataManager.SpwanGun(_curGun.data.info.resbId, _root);
        SetLoadTime(_curGun);
    }

    /// <summary>
    /// 创建资源枪
    /// </summary>
    /// <param name="id"></param>
    private void CreateResGun(int id, int capacity)
    {
        _resGun = new Gun();
        _resGun.data = new GunData(id);
        // The capacity from the notification replaces whatever GunData(id) set.
        _resGun.data.capacity = capacity;
        _resGun.gun = ResDataManager.SpwanGun(_resGun.data.info.resbId, _root);

        SetLoadTime(_resGun);
    }

    private void SetLoadTime(Gun gun)
    {
        // The model animator is searched under the spawned object's first child and the aiming
        // animator sits on the spawned object itself; a gun that failed to spawn gets neither.
        if (gun.gun != null)
        {
            Transform trans = gun.gun.transform;
            Transform child = trans.GetChild(0);
            gun.ani = child.GetComponentInChildren<Animator>();
            InitGunAnimTime(gun, gun.ani);
            gun.posAni = trans.GetComponent<Animator>();
            InitGunAnimTime(gun, gun.posAni);
        }
    }

    private void InitGunAnimTime(Gun gun, Animator ani)
    {
        AnimationClip[] clips = ani.runtimeAnimatorController.animationClips;
        if (clips != null)
        {
            // Breaks on whichever of gun_loading or open_aim comes first, so each animator
            // contributes at most one of the two lengths; SetLoadTime calls this for both
            // animators to fill them.
            for (int i = 0; i < clips.Length; i++)
            {
                AnimationClip clip = clips[i];
                if (clip != null)
                {
                    if (clip.name == "gun_loading")
                    {
                        gun.loadingAnimClipTime = clip.length;
                        break;
                    }
                    else if (clip.name == "open_aim")
                    {
                        gun.aimingAnimClipTime = clip.length;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 切换枪
    /// </summary>
    /// <param name="id"></param>
    public void ChangeGun(int id)
    {
        // Any resource gun is hidden, not destroyed; the old default model is destroyed, rebuilt
        // from id and saved as the selection.
        if (_resGun != null)
        {
            _resGun.gun.SetActive(false);
        }
        _curGun.Destroy();
        CreateGunById(id);
        UserDataManager.SetSelectGun(id);
    }

    /// <summary>
    /// 切换资源枪
    /// </summary>
    /// <param name="notify"></param>
    private void TurnResGun(Notification notify)
    {
        _tryLevel = 0;
        // arr holds the resource gun id, then its capacity; with fewer than two entries only the
        // counter reset and the UI refresh happen.
        ArrayList arr = (ArrayList)notify.Object;
        if (arr.Count >= 2)
        {
            _curGun.gun.SetActive(false);
            if (_resGun == null)
            {
                CreateResGun((int)arr[0], (int)arr[1]);
            }
            else
            {
                // The same id reuses the spawned model and refills it to the capacity attribute,
                // ignoring arr[1]; a different id replaces the model and uses arr[1].
                if (_resGun.data.gunId == (int)arr[0])
                {
                    _resGun.gun.SetActive(true);
                    _resGun.data.capacity = (int)UserDataManager.GetGunAttr(_resGun.data.gunId, GunAttrType.capacity);
                    if (IsResRocket())
                    {
                        _resGun.data.Fireturn = 1;
                    }
                }
                else
                {
                    _resGun.Destroy();
                    CreateResGun((int)arr[0], (int)arr[1]);
                }
            }
        }

        UIUtils.SetUIGunShoot(GetCapacityMax(), GetCapacity());
    }

    /// <summary>
    /// 还原到原始枪
    /// </summary>
    /// <returns></returns>
    private IEnumerator TurnGun()
    {
        // Hides the resource gun, shows the default gun and reloads it, so CurrGun falls back to
        // the default.
        if (_resGun != null)
        {
            _resGun.gun.SetActive(false);
        }
        _curGun.gun.SetActive(true);
        PlayChargeAni(_curGun);
        yield break;
    }

    #endregion

    #region 护盾开启吃qiang伤害相关逻辑

    /// <summary>
    /// Example: atk 20 plus a base damage of 5 gives 25.
    /// </summary>
    public float CurrGunHurt()
    {
        return this.GetGunAtk() + UserDataManager.GetBaseDamage();
    }

    #endregion
}
