/*
 * Wraps one character's ragdoll. The constructor gathers each child Rigidbody with its Collider,
 * scales their masses and makes them kinematic, which this class treats as alive. PhysxRoleManager
 * calls CheckGround every fixed step: the role is grounded on the board water level or a short
 * raycast, and otherwise moves down along a constant-gravity curve, taking damage if a fall lasts
 * longer than RoleFallingLimitTime. Hurt methods pass damage to RoleControl; without one, they
 * kill the role through the manager. Killing makes colliders solid and rigidbodies dynamic.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhysxRole {

    private Transform role;

    /// <summary>
    /// Instance ids of the rigidbodies' transforms, used by IsRole. The two lists are filled
    /// together, so their entries line up.
    /// </summary>
    private HashSet<int> rigidbodiesId = new HashSet<int>();
    private List<Rigidbody> rigidbodies = new List<Rigidbody>();
    private List<Collider> colliders = new List<Collider>();

    private RoleControl roleControl;

    /// <summary>
    /// mass sets a ratio against a base of 10: 20 doubles every rigidbody mass, 5 halves it, and 0
    /// or less keeps it. The role ends kinematic, which also marks it alive.
    /// </summary>
    public PhysxRole(Transform top, float mass) {
        role = top;
        roleControl = role.GetComponent<RoleControl>();
        float ratio = 1f;
        if (mass > 0f) {
            ratio = mass / 10f;
        }
        foreach (Rigidbody r in top.GetComponentsInChildren<Rigidbody>()) {
            rigidbodies.Add(r);
            rigidbodiesId.Add(r.transform.GetInstanceID());
            colliders.Add(r.transform.GetComponent<Collider>());
            r.mass = r.mass * ratio;
        }
        SetKinematic(true);
    }

    public bool IsRole(Rigidbody rigidbody) {
        return rigidbodiesId.Contains(rigidbody.transform.GetInstanceID());
    }

    public int GetRoleID() {
        return role.GetInstanceID();
    }

    public void Destroy() {
        GameObject.Destroy(role.gameObject);
    }

    #region 死亡处理

    bool alive;

    public bool IsAlive() {
        return alive;
    }

    private void Kill() {
        SetTrigger(false);
        SetKinematic(false);
    }

    private void SetKinematic(bool isKinematic) {
        // alive mirrors the kinematic flag, so Kill is what makes IsAlive false.
        alive = isKinematic;
        for (int i = 0; i < rigidbodies.Count; i++) {
            rigidbodies[i].isKinematic = isKinematic;
        }
    }

    bool trigger;

    public void SetTrigger(bool isTrigger) {
        trigger = isTrigger;
        for (int i = 0; i < colliders.Count; i++) {
            colliders[i].isTrigger = isTrigger;
        }
    }
    #endregion


    #region 地面检查
    float fallingTime;

    public void CheckGround() {
        
        if (role.transform.position.y <= PhysxConfiguration.Instance.GetBoardWaterLevel()) {
            OnGround();
        } else if (Raycast(new Vector3(0.4f, 0f, 0.4f)) || Raycast(new Vector3(-0.3f, 0f, -0.3f))) {
            OnGround();
        } else {
            Falling();
        }
    }

    private bool Raycast(Vector3 offset) {
        return Physics.Raycast(role.position + offset, Vector3.down, PhysxConfiguration.Instance.RoleGroundLimitDistance, PhysxConfiguration.PhysxMaskCheckGround);
    }

    private void OnGround() {
        // Only a landing after a fall does anything. The fall is fatal if it lasted longer than
        // RoleFallingLimitTime, and movement resumes in either case.
        if (fallingTime > 0f) {
            if (fallingTime > PhysxConfiguration.Instance.RoleFallingLimitTime) {
                HurtFalling();
            }
            SetMove(true);
        }
        fallingTime = 0f;
    }

    /// <summary>
    /// Moves the role by the difference of d = g t²/2 between consecutive steps, so it speeds up.
    /// With g 9.81 and a 0.02 s step, the first step drops about 0.002 and the second about 0.006.
    /// </summary>
    private void Falling() {
        if (fallingTime == 0f) {
            SetMove(false);
        }
        float dist1 = FallDistance(fallingTime);
        fallingTime += Time.fixedDeltaTime;
        float dist2 = FallDistance(fallingTime);
        Vector3 pos = role.position;
        pos.y -= (dist2 - dist1);
        role.position = pos;
    }

    private float FallDistance(float time) {
        return PhysxConfiguration.Instance.RoleFallingGravity * time * time * 0.5f;
    }

    #endregion

    #region 子弹时间
    public void BulletTime() {
        SetMove(false);
    }

    private void SetMove(bool move) {
        if (roleControl != null) {
            roleControl.Move = move;
            // A speed of 0 freezes the animator; 1 restores normal speed.
            roleControl._ani.speed = move ? 1 : 0;
        }
    }
    #endregion

    #region 受打击
    /// <summary>
    /// Head hits double the damage. Returns TryHurt's answer for that damage, which HurtShoot
    /// treats as a kill, or true when there is no RoleControl.
    /// </summary>
    public bool TryShoot(float hurt, bool hitHead) {
        if (roleControl != null) {
            return roleControl.TryHurt(hitHead ? (2 * hurt) : hurt);
        }
        return true;
    }

    public void HurtShoot(float hurt, bool hitHead) {
        if (roleControl != null) {
            float eff = hitHead ? (2 * hurt) : hurt; // 暴击最高2倍
            // TryHurt is asked before Hurt so the kill counters update for the killing shot.
            bool isKill = roleControl.TryHurt(eff);
            if (isKill) {
                AchievementUtils.UpdateTimes(AchievementType.RoleShot, 1);
                if (hitHead) {
                    AchievementUtils.UpdateTimes(AchievementType.RoleShotHead, 1);
                }
                UserDataManager.AddCurrGunKillNumber(hitHead);
                NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
            }
            roleControl.Hurt(eff);
        } else {
            EditorRoleHurt();
        }
    }

    public void HurtHeavyHit() {
        if (roleControl != null) {
            UserDataManager.AddCurrGunKillNumber(false);
            roleControl.Hurt(Global.MAX_DAMEGE);
        } else {
            EditorRoleHurt();
        }
    }

    /// <summary>
    /// Null data counts as an explosive box and deals maximum damage; otherwise the gun's boomForce
    /// is the damage.
    /// </summary>
    public void HurtBoom(GunShootData data) {
        if (roleControl != null) {
            if (data == null) {
                HurtBoomBox();
            } else {
                HurtBoomGun(data);
            }
        } else {
            EditorRoleHurt();
        }
    }

    private void HurtBoomBox() {
        UserDataManager.AddCurrGunKillNumber(false);
        roleControl.Hurt(Global.MAX_DAMEGE);
    }

    private void HurtBoomGun(GunShootData data) {
        bool isKill = roleControl.TryHurt(data.boomForce);
        if (isKill) {
            UserDataManager.AddCurrGunKillNumber(false);
            if (data.IsRocket()) {
                AchievementUtils.UpdateTimes(AchievementType.RocketKillRole, 1);
            }
        }
        roleControl.Hurt(data.boomForce);
    }

    public void HurtFalling() {
        if (roleControl != null) {
            UserDataManager.AddCurrGunKillNumber(false);
            roleControl.Hurt(Global.MAX_DAMEGE);
        } else {
            EditorRoleHurt();
        }
    }

    public void HurtKill() {
        Kill();
    }

    /// <summary>
    /// Runs when there is no RoleControl. RoleDie(PhysxRole) moves the role out of the live list
    /// without triggering NextLevel; then the animator is disabled and the body falls as a ragdoll.
    /// </summary>
    private void EditorRoleHurt() {
        PhysxRoleManager.Instance.RoleDie(this);
        role.GetComponent<Animator>().enabled = false;
        if (role.parent != null) {
            var roleControl = role.parent.GetComponent<EditorRoleControl>();
            if (roleControl != null) {
                roleControl.StopMove();
            }
        }
        Kill();
    }
    #endregion

}
