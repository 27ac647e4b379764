/*
 * Runs one role through a finite state machine. The RoleState classes hand Enter, Execute and Exit
 * back to the matching XxxEnter, XxxUpdate and XxxExit methods here, and key messages sent through
 * HandleKey choose the next state. While walking, running or crouch walking, the role moves along
 * a Bezier path that InitData builds. The class also tracks life, queues damage for the Hurt state
 * and spawns floating damage numbers under the status bar. Init, InitRoleLife and StartMove read
 * the roleData that InitData sets, and Init also sets the transform that movement needs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

// 状态控制器。挂在玩家身上即可。
public class RoleControl : MonoBehaviour
{
    /// <summary>
    /// Filled by Init from the role's own Animator. While it is null, ChangeAni does nothing and
    /// IsAniComplete returns false.
    /// </summary>
    public Animator _ani;

    private string _actionName;

    /// <summary>
    /// A single Telegram is reused for every message; HandleKey overwrites mMsg before each
    /// HandleMessage call.
    /// </summary>
    Telegram telegram = new Telegram();
    /// <summary>
    /// Created in Awake with only the global state set; InitData then sets the first current state.
    /// </summary>
    StateMachine<RoleControl> state;

    RoleState_Global _state_global;
    RoleState_1_Idel _state_idel;
    RoleState_2_Stand_Up _state_stand_up;
    RoleState_3_Stand_Down _state_stand_down;
    RoleState_3_Down_Idel _state_down_idel;
    RoleState_4_Die _state_die;
    RoleState_5_Walk _state_walk;
    RoleState_6_Scare _state_scare;
    RoleState_7_Hurt _state_hurt;
    RoleState_8_Run _state_run;
    RoleState_9_Down_Walk _state_down_walk;
    RoleState_10_Fall _state_fall;

    /// <summary>
    /// This value is used twice by CheckAnimEnd: as the least number of seconds spent in Hurt, and
    /// as the normalized-time threshold the clip must reach.
    /// </summary>
    private const float hurtTotalTime = 1.4f;
    /// <summary>
    /// Accumulated by CheckAnimEnd through a ref, and reset only when that check moves the role out
    /// of the state.
    /// </summary>
    private float hurtLocalTime = 0f;

    private const float fallTotalTime = 1.4f;
    private float fallLocalTime = 0f;

    /// <summary>
    /// Overwritten by InitRoleLife. attrLife is lowered by HurtUpdate and set to 0 by a killing
    /// Hurt call.
    /// </summary>
    float attrMaxLife = 100;
    float attrLife = 100;

    public Transform UIparent;
    public Transform LifeUIparent;
    public tk2dClippedSprite LifeUISpr;
    public tk2dClippedSprite HbaoUISpr;

    /// <summary>
    /// Damage accepted by Hurt but not yet subtracted from attrLife. Hurt and TryHurt count it
    /// against the remaining life.
    /// </summary>
    private float curHurt = 0f;

    /// <summary>
    /// Null until Init runs, and the movement updates skip moving while it is null.
    /// </summary>
    Transform role;
    RoleData roleData;
    /// <summary>
    /// Built by InitBSLine only when the path type is not none, so a role without a path never
    /// moves along one.
    /// </summary>
    Bezier3DSpline spline;

    /// <summary>
    /// The last path end at which SetHoverForward flipped direction. It starts at -1, which no
    /// clamped position equals, so the first end reached always flips.
    /// </summary>
    float forwardPos = -1;

    /// <summary>
    /// Signed distance travelled from roleData.startPos. UpdateMove adds to it, and the loop and
    /// oneway handlers wrap it or reset it.
    /// </summary>
    float movePos = 0;
    bool move = false;

    /// <summary>
    /// Seconds left of the pause after a path end; it is set from roleData.waitTime when SetPos
    /// reports an end.
    /// </summary>
    float waitTime = 0f;

    private void Awake()
    {
        InitFSM();
    }

    private void InitFSM()
    {
        _state_global = new RoleState_Global();
        _state_idel = new RoleState_1_Idel();
        _state_stand_up = new RoleState_2_Stand_Up();
        _state_stand_down = new RoleState_3_Stand_Down();
        _state_down_idel = new RoleState_3_Down_Idel();
        _state_die = new RoleState_4_Die();
        _state_walk = new RoleState_5_Walk();
        _state_scare = new RoleState_6_Scare();
        _state_hurt = new RoleState_7_Hurt();
        _state_run = new RoleState_8_Run();
        _state_down_walk = new RoleState_9_Down_Walk();
        _state_fall = new RoleState_10_Fall();
        state = new StateMachine<RoleControl>(this);
        state.SetGlobalState(_state_global);
    }

    private void HandleKey(int keyId)
    {
        // Outside the Battle game state every key is dropped, so Walk, Run, Hurt, Die and the rest
        // change nothing. Only code that calls SetCurrentState directly still changes state then.
        if (Global.IsGameState(GameState.Battle) == false)
        {
            return;
        }
        telegram.mMsg = keyId;
        state.HandleMessage(telegram);
    }

    private void ChangeState(State<RoleControl> s)
    {
        state.ChangeState(s);
        Debug.Log("FMS Change:" + s.GetType());
    }

    private void ChangeAni(string name, float normaltime = 0)
    {
        if (_ani != null)
        {
            // Passing an explicit normalized time restarts the clip on layer 0, even when that
            // clip is already playing.
            _ani.Play(name, 0, normaltime);
            _actionName = name;
            Debug.Log("Action To:" + name);
        }
    }

    private bool IsAniComplete(float time = 1f)
    {
        if (_ani == null)
        {
            return false;
        }
        // Reads layer 0; with the default time of 1, this is true once the clip has played through
        // once.
        return _ani.GetCurrentAnimatorStateInfo(0).normalizedTime >= time;
    }

    public void ToRoleState_1_Idel()
    {
        ChangeState(_state_idel);
    }

    public void ToRoleState_2_StandUp()
    {
        ChangeState(_state_stand_up);
    }

    public void ToRoleState_3_StandDown()
    {
        ChangeState(_state_stand_down);
    }

    public void ToRoleState_3_DownIdel()
    {
        ChangeState(_state_down_idel);
    }

    public void ToRoleState_4_Die()
    {
        ChangeState(_state_die);
    }

    public void ToRoleState_5_Walk()
    {
        ChangeState(_state_walk);
    }

    public void ToRoleState_6_Scare()
    {
        ChangeState(_state_scare);
    }

    public void ToRoleState_7_Hurt()
    {
        ChangeState(_state_hurt);
    }

    public void ToRoleState_8_Run()
    {
        ChangeState(_state_run);
    }

    public void ToRoleState_9_Down_Walk()
    {
        ChangeState(_state_down_walk);
    }

    public void ToRoleState_10_Fall()
    {
        ChangeState(_state_fall);
    }

    // 每帧
    public void UpdateGlobal()
    {
        if (Global.IsGameState(GameState.Battle) == false)
        {
            return;
        }
        if (UIparent != null)
        {
            // Turns the status bar, and the damage numbers parented under it, to face along
            // GunManager.Forward.
            UIparent.forward = GunManager.Forward;
        }
    }

    // 进入
    public void IdelEnter()
    {
        move = false;
        ChangeAni("idle");
    }

    // 执行
    public void IdelUpdate()
    {

    }

    // 退出
    public void IdelExit()
    {

    }


    // 进入
    public void StandUpEnter()
    {
        move = false;
        ChangeAni("stand_up");
    }

    // 执行
    public void StandUpUpdate()
    {
        // Moves to Idle once the stand_up clip reaches normalized time 1. Without an Animator the
        // role stays in this state.
        if (IsStandUpAniFinish())
        {
            ToRoleState_1_Idel();
        }
    }

    // 退出
    public void StandUpExit()
    {

    }

    public bool IsStandUpAniFinish()
    {
        return IsAniComplete();
    }

    // 进入
    public void StandDownEnter()
    {
        move = false;
        ChangeAni("stand_down");
    }

    // 执行
    public void StandDownUpdate()
    {
        if (IsStandDownAniFinish())
        {
            ToRoleState_3_DownIdel();
        }
    }

    // 退出
    public void StandDownExit()
    {

    }

    public bool IsStandDownAniFinish()
    {
        return IsAniComplete();
    }

    // DownIdel

    // 进入
    public void DownIdelEnter()
    {
        move = false;
        ChangeAni("down_idle");
    }

    // 执行
    public void DownIdelUpdate()
    {

    }

    // 退出
    public void DownIdelExit()
    {

    }

    // 进入
    public void DieEnter()
    {
        move = false;
        // Disabling the Animator freezes the role in its current pose; no death clip is played.
        _ani.enabled = false;
        // The Hbao is spawned only while HbaoUISpr is shown, which SetHBUIActive controls.
        if (HbaoUISpr != null && HbaoUISpr.gameObject.activeSelf)
        {
            CoinFlyManager.Instance().SpawnHbao(transform.position);
        }
        HideLife();
        AudioManager.PlaySound(SoundId.sound_die_role, 0);
    }

    // 执行
    public void DieUpdate()
    {
    }

    // 退出
    public void DieExit()
    {

    }

    // 进入
    public void WalkEnter()
    {
        move = true;
        ChangeAni("walk");
    }

    // 执行
    public void WalkUpdate()
    {
        // All three must be set: spline and roleData by InitData, and role by Init.
        if (spline != null && role != null && roleData != null)
        {
            UpdateMove();
        }
    }

    // 退出
    public void WalkExit()
    {

    }

    // 惊吓
    public void ScareEnter()
    {
        // Scare reuses the die clip, and ScareUpdate sends the role to Run once that clip has
        // played.
        ChangeAni("die");
    }

    public void ScareUpdate()
    {
        if (IsScareAniFinish())
        {
            ToRoleState_8_Run();
        }
    }

    public void ScareExit()
    {

    }

    public bool IsScareAniFinish()
    {
        return IsAniComplete();
    }

    // 受击
    public void HurtEnter()
    {
        move = false;
        ChangeAni("hurt");
    }

    /// <summary>
    /// Damage is applied on the frame after the state is entered, not inside Hurt(). Hits that
    /// come before this runs add up in curHurt.
    /// </summary>
    public void HurtUpdate()
    {
        if (curHurt > 0)
        {
            attrLife -= curHurt;
            curHurt = 0;
            SetLife(attrLife, attrMaxLife);
        }
        CheckAnimEnd(ref hurtLocalTime, hurtTotalTime);
    }

    public void HurtExit()
    {

    }

    // 跑动
    public void RunEnter()
    {
        move = true;
        ChangeAni("run");
    }

    public void RunUpdate()
    {
        if (spline != null && role != null && roleData != null)
        {
            UpdateMove();
        }
    }

    public void RunExit()
    {

    }

    // 下蹲走动
    public void DownWalkEnter()
    {
        move = true;
        ChangeAni("down_walk");
    }

    public void DownWalkUpdate()
    {
        if (spline != null && role != null && roleData != null)
        {
            UpdateMove();
        }
    }

    public void DownWalkExit()
    {

    }

    // 跌倒

    public void FallEnter()
    {
        move = false;
        ChangeAni("fall");
    }

    public void FallUpdate()
    {
        CheckAnimEnd(ref fallLocalTime, fallTotalTime);
    }

    public void FallExit()
    {

    }

    // 动作结束后，恢复待机或移动
    public void CheckAnimEnd(ref float localTime, float totalTime)
    {
        localTime += Time.deltaTime;
        // Both conditions must hold. For example, a role 1.5 s into Hurt whose clip is only at
        // normalized time 1.2 stays until the clip reaches 1.4. roleData must already be set.
        if (localTime > totalTime && IsAniComplete(totalTime))
        {
            localTime = 0;
            // Without a path, the role returns to standing or crouching idle. With a path, it
            // resumes its move type; a move type with no branch leaves it in place, with the timer
            // already zeroed.
            if (roleData.pathType == RolePathType.none)
            {
                if (roleData.moveType == RoleMoveType.downWalk)
                {
                    ToRoleState_3_DownIdel();
                }
                else
                {
                    ToRoleState_1_Idel();
                }
            }
            else if (roleData.moveType == RoleMoveType.walk)
            {
                ToRoleState_5_Walk();
            }
            else if (roleData.moveType == RoleMoveType.run)
            {
                ToRoleState_8_Run();
            }
            else if (roleData.moveType == RoleMoveType.downWalk)
            {
                ToRoleState_9_Down_Walk();
            }
        }
    }

    public RoleData RoleData
    {
        get
        {
            return roleData;
        }
    }

    public bool Move
    {
        set
        {
            move = value;
        }
    }

    public void Init()
    {
        // 角色
        role = transform;
        // Init must run before any movement, because WalkUpdate, RunUpdate and DownWalkUpdate need
        // role.
        if (role != null)
        {
            _ani = role.GetComponent<Animator>();
        }

        if (spline != null && role != null)
        {
            // Clamps startPos into the range 0 to floor(totalLength). With a length of 12.7, a
            // start of 15 becomes 12 and a start of -2 becomes 0. roleData itself is written, so
            // later position updates use the clamped value.
            if (roleData.startPos < 0)
            {
                roleData.startPos = 0;
            }
            if (roleData.startPos > Mathf.Floor(spline.totalLength))
            {
                roleData.startPos = Mathf.Floor(spline.totalLength);
            }
            ResetPos(roleData.startPos, role);
        }
    }

    public void SetLife(float cur, float max)
    {
        if (LifeUISpr != null)
        {
            // Shows the left cur/max fraction of the sprite. For example, 30 of 100 gives a clip
            // rect 0.3 wide, and 0 hides the bar.
            LifeUISpr.ClipRect = new Rect(0, 0, cur / max, 1);
        }
    }

    public void HideLife()
    {
        if (LifeUIparent != null)
        {
            LifeUIparent.gameObject.SetActive(false);
        }
    }

    public void HideLifeBar()
    {
        if (UIparent != null)
        {
            // Hides the whole UIparent, which also holds the damage numbers; HideLife hides only
            // the life group inside it.
            UIparent.gameObject.SetActive(false);
        }
    }

    public void SetHBUIActive(bool active)
    {
        if (HbaoUISpr != null)
        {
            HbaoUISpr.gameObject.SetActive(active);
        }
    }
    // 开始，设置正确的位置
    private void ResetPos(float pos, Transform role)
    {
        // 设置循环方式
        if (roleData.pathType == RolePathType.loop)
        {
            // Only the loop type wraps; the other types clamp to the path length. Unlike SetPos,
            // this sets the transform directly, with the spline's height and no lerp.
            pos = Mathf.Repeat(pos, spline.totalLength);
        }
        else if (roleData.pathType == RolePathType.hover)
        {
            pos = Mathf.Min(pos, spline.totalLength);
        }
        else if (roleData.pathType == RolePathType.oneway)
        {
            pos = Mathf.Min(pos, spline.totalLength);
        }
        else
        {
            pos = Mathf.Min(pos, spline.totalLength);
        }

        // Clears any pending end-of-path pause.
        waitTime = 0;
        role.position = spline.GetPoint(pos);
        role.rotation = spline.GetOrientation(pos);
    }

    private void Start()
    {
    }

    private void Update()
    {
        // The only per-frame entry point in this class; the states' Execute methods call back into
        // the XxxUpdate methods.
        state.Update();
    }

    private void UpdateMove()
    {
        // 角色移动、旋转
        if (move)
        {
            // movePos advances only while no end pause is pending. For example, moveSpeed 2 at 50
            // frames per second adds 0.04 per frame, or subtracts it when roleData.forward is
            // false.
            if (waitTime <= 0)
            {
                movePos += (roleData.forward ? roleData.moveSpeed : -roleData.moveSpeed) * Time.deltaTime;
                // SetPos returns true at a path end, which starts a pause of roleData.waitTime
                // seconds.
                if (SetPos(movePos + roleData.startPos, role))
                {
                    waitTime = roleData.waitTime;
                }
            }
            else
            {
                waitTime -= Time.deltaTime;
            }
        }
    }

    // 设置位置
    private bool SetPos(float pos, Transform role)
    {
        if (spline == null)
        {
            return false;
        }
        bool change = false;
        // 设置循环方式
        if (roleData.pathType == RolePathType.loop)
        {
            pos = Mathf.Repeat(pos, spline.totalLength);

            // On a loop the end is only flagged once |movePos| reaches the full length; movePos
            // then starts its next lap, so only the end of each lap is flagged.
            change = Mathf.Abs(movePos) >= spline.totalLength;
            if (change)
            {
                // Example: with length 10 and startPos 4, the role passes point 0 at movePos 6
                // with no flag. At movePos 10 it is back at 4, the flag is raised and movePos
                // wraps to 0.
                movePos %= spline.totalLength;
            }
        }
        else if (roleData.pathType == RolePathType.hover)
        {
            // Min caps only the upper end; SetHoverForward deals with reaching 0.
            pos = Mathf.Min(pos, spline.totalLength);
            change = SetHoverForward(pos);
        }
        else if (roleData.pathType == RolePathType.oneway)
        {
            pos = Mathf.Min(pos, spline.totalLength);
            change = ResetOnewayPos(ref pos);
        }
        // 设置新位置
        Vector3 temp = spline.GetPoint(pos);
        // Only x and z follow the path; the transform keeps its current height.
        temp = new Vector3(temp.x, role.position.y, temp.z);
        // Covers 5% of the remaining gap each frame, so the role trails the path point, and how
        // fast it catches up depends on the frame rate.
        role.position = Vector3.Lerp(role.position, temp, 0.05f);

        role.rotation = spline.GetOrientation(pos);
        if (roleData.forward == false)
        {
            // When moving backward along the path, the role is turned around from the spline
            // orientation.
            role.Rotate(new Vector3(0, 180, 0));
        }
        return change;
    }

    // 重置单行路线
    private bool ResetOnewayPos(ref float pos)
    {
        // This compares movePos with the full length, not with the distance left. A role starting
        // at 3 on a path 10 long reaches the clamped end at movePos 7, then waits there until
        // movePos reaches 10.
        if (Mathf.Abs(movePos) >= spline.totalLength)
        {
            movePos = 0;
            pos = roleData.startPos;
            // Snaps the transform straight to the start point. pos is also set so that SetPos
            // lerps toward that same point.
            role.position = spline.GetPoint(pos);
            role.rotation = spline.GetOrientation(pos);
            return true;
        }
        return false;
    }

    private bool SetHoverForward(float pos)
    {
        // Moving backward can take pos below 0, so it is clamped here; the clamp applies only to
        // this local copy used for the check.
        if (pos < 0)
        {
            pos = 0;
        }
        if (pos > spline.totalLength)
        {
            pos = spline.totalLength;
        }

        // With length 10, reaching 10 flips the direction and stores 10; the next flip can only
        // happen at 0. movePos is not clamped, so an overshoot such as 10.03 is walked back from
        // there.
        if (pos >= spline.totalLength || pos <= 0)
        {
            if (forwardPos != pos)
            {
                forwardPos = pos;
                roleData.forward = !roleData.forward;
                return true;
            }
        }
        return false;
    }

    public void InitRoleLife(float life, float bossLife)
    {
        // The boss flag picks one value for both maximum and current life, so this call also
        // restores full life.
        attrMaxLife = roleData.boss ? bossLife : life;
        attrLife = roleData.boss ? bossLife : life;
    }

    public void StartMove()
    {
        // A role without a path is put straight into idle or crouching idle, and this works
        // outside Battle. A role with a path is started through HandleKey, so it starts only
        // during Battle.
        if (roleData.pathType == RolePathType.none)
        {
            if (roleData.moveType == RoleMoveType.downWalk)
            {
                state.SetCurrentState(_state_down_idel);
            }
            else
            {
                state.SetCurrentState(_state_idel);
            }
        }
        else
        {
            if (roleData.moveType == RoleMoveType.walk)
            {
                Walk();
            }
            else if (roleData.moveType == RoleMoveType.run)
            {
                Run();
            }
            else if (roleData.moveType == RoleMoveType.downWalk)
            {
                DownWalk();
            }
        }
    }

    public void StopMove()
    {
        if (roleData.moveType == RoleMoveType.downWalk)
        {
            HandleKey(KEY_ACTION.DownIdle);
        }
        else
        {
            HandleKey(KEY_ACTION.Idle);
        }
    }

    public void Walk()
    {
        HandleKey(KEY_ACTION.Walk);
    }

    public void Run()
    {
        HandleKey(KEY_ACTION.Run);
    }

    public void DownWalk()
    {
        HandleKey(KEY_ACTION.DownWalk);
    }

    public void Fall()
    {
        HandleKey(KEY_ACTION.Fall);
    }

    public void Hurt(float hurt)
    {
        // 跳出飘字
        HurtShow(hurt);
        // Damage equal to or above the remaining life, less the damage still pending, kills the
        // role. For example, 20 life hit for 20 dies. The floating number is shown in both cases.
        if (attrLife - curHurt > hurt)
        {
            // Damage is queued before the key is sent, so it is still applied later even if the
            // key changes nothing. Outside Battle the damage is queued but the role does not enter
            // Hurt.
            curHurt += hurt;
            HandleKey(KEY_ACTION.Hurt);
        }
        else
        {
            // 死亡
            attrLife = 0;
            // These death side effects run even when HandleKey drops Die outside Battle.
            SetLife(attrLife, attrMaxLife);
            HandleKey(KEY_ACTION.Die);
            PhysxRoleManager.Instance.RoleDie(this.transform);
            NotificationCenter.DefaultCenter().PostNotification("kill_enemey");
        }
    }

    public bool TryHurt(float hurt)
    {
        // The same test as Hurt, inverted and with no side effects. With 20 life, 5 pending and a
        // hit of 15, 20 minus 5 is not above 15, so it returns true.
        return attrLife - curHurt <= hurt;
    }

    private void HurtShow(float hurt)
    {
        // The cast truncates, so 57.9 damage shows as 57.
        GameObject root = CreateHurtRoot((int)hurt);

        if (root != null)
        {
            // 0.5秒后销毁自己
            DOTween.To(() => { return root.transform.localPosition; }, x => { root.transform.localPosition = x; }, new Vector3(0, 0.5f, 0), 0.5f
            );
            // The tween and the destroy both take 0.5 s, so the number rises 0.5 in local y and is
            // removed as it arrives. The coroutine runs on the CoroutineManger object, not on this
            // component.
            SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(ResetHurtShow(root));
        }
    }

    private GameObject CreateHurtRoot(int hurt)
    {
        GameObject t = null;
        // Picks the prefab by size: below 100, below 1000, or anything larger. For example, 357
        // uses RES_ID_HURT3.
        if (hurt < 100)
        {
            t = ResDataManager.SpwanSingle(Global.RES_ID_HURT2, UIparent);
        }
        else if (hurt < 1000)
        {
            t = ResDataManager.SpwanSingle(Global.RES_ID_HURT3, UIparent);
        }
        else
        {
            t = ResDataManager.SpwanSingle(Global.RES_ID_HURT4, UIparent);
        }
        if (t == null)
        {
            return null;
        }

        t.SetActive(true);
        t.transform.forward = GunManager.Forward;
        t.transform.localPosition = Vector3.zero;
        // The children of Offset are named by index; child i gets digit i counted from the ones
        // place. For 357, child 0 shows 7, child 1 shows 5 and child 2 shows 3.
        Transform label = t.transform.Find("Offset");

        for (int i = 0; i < label.childCount; i++)
        {
            tk2dSprite temp = label.Find(i.ToString()).GetComponent<tk2dSprite>();
            if (temp != null)
            {
                temp.SetSprite(GetSprName(hurt, i));
            }
        }

        if (PhysxConfiguration.Instance.InBulletTime)
        {
            // 数字，时间缩放为0.25+摄像机视角缩放为4 = 实际缩放为1
            t.transform.position = PhysxConfiguration.Instance.ShootCameraScreenPos();
            t.transform.localScale = Vector3.one * 4;
        }

        return t;
    }

    public string GetSprName(int number, int index)
    {
        // Divides by 10 index times and keeps the last digit: GetSprName(357, 1) gives 35 and then
        // 5. An index past the highest digit gives 0.
        for (int i = 0; i < index; i++)
        {
            number /= 10;
        }
        return (number % 10).ToString();
    }

    IEnumerator ResetHurtShow(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        Destroy(obj);
    }

    public void InitData(RoleData data, Transform root)
    {
        if (data == null)
        {
            return;
        }
        // A null data returns before anything is set. The path is built from data before roleData
        // is assigned, and the first state is set directly, not through HandleKey.
        if (data.pathType != RolePathType.none)
        {
            InitBSLine(data, root);
        }
        // 初始化状态机动作
        if (data.moveType == RoleMoveType.downWalk)
        {
            state.SetCurrentState(_state_down_idel);
        }
        else
        {
            state.SetCurrentState(_state_idel);
        }
        roleData = data;
    }

    private void InitBSLine(RoleData data, Transform root)
    {
        // 固定角色路径
        BezierSpline curve = data.curve;
        // Each call creates a new pathLine object under root.
        GameObject pathLine = new GameObject("pathLine");
        pathLine.transform.SetParent(root);

        Bezier3DSpline bLine = pathLine.AddComponent<Bezier3DSpline>();
        bLine.SetClosed(curve.closed);
        bLine.SetCacheDensity(curve.cacheDensity);

        int cprefix = 0;
        // A closed curve sets slots 0 and 1 and adds the rest; an open one sets only slot 0. With
        // three open curves: SetCurve(0), then AddCurve for 1 and 2.
        if (curve.closed == true)
        {
            cprefix++;
        }

        for (int i = 0; i < curve.curves.Count; i++)
        {
            var temp = curve.curves[i];
            Bezier3DCurve curve3 = new Bezier3DCurve(temp.a.ToV3(), temp.b.ToV3(), temp.c.ToV3(), temp.d.ToV3(), curve.curves.Count);
            if (i > cprefix)
            {
                bLine.AddCurve(curve3);
            }
            else
            {
                bLine.SetCurve(i, curve3);
            }
        }

        // The orientations and auto-knot flags are replaced from the stored data, and TotalLength
        // is taken from it too.
        bLine.orientations.Clear();
        curve.quaternions.ForEach(temp => bLine.orientations.Add(temp.ToV3()));

        bLine.AutoKnot.Clear();
        bLine.AutoKnot.AddRange(curve.auto);

        bLine.TotalLength = curve.totalLength;

        bLine.transform.localPosition = curve.localPosition.ToV3();
        bLine.transform.localScale = curve.localScale.ToV3();
        bLine.transform.localRotation = curve.localQuaternion.ToV3();

        bLine.Flip();
        bLine.Flip();
        spline = bLine;
    }

    void OnDestroy()
    {
        // Drops references and resets the movement state; Clear then releases the states and the
        // machine.
        spline = null;
        roleData = null;
        role = null;
        movePos = 0;
        move = false;
        Clear();
    }

    private void Clear()
    {
        _state_global = null;
        _state_idel = null;
        _state_stand_up = null;
        _state_stand_down = null;
        _state_down_idel = null;
        _state_die = null;
        _state_walk = null;
        _state_scare = null;
        _state_hurt = null;
        _state_run = null;
        _state_down_walk = null;
        _state_fall = null;
        state = null;
    }
}
