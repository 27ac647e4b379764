/*
 * Keeps a level's roles in a live list and a dead list. A role moves to the dead list when it dies
 * and leaves it when its body is destroyed. PhysxConfiguration creates this manager, calls
 * FixedUpdate to run ground checks and calls ClearLevel to empty both lists. Lookups map any
 * rigidbody of a ragdoll back to its PhysxRole by a linear scan.
 */
using System.Collections.Generic;
using UnityEngine;

public class PhysxRoleManager {
    private static PhysxRoleManager _instance;
    public static PhysxRoleManager Instance {
        get {
            return _instance;
        }
        set {
            _instance = value;
        }
    }

    public void FixedUpdate() {
        for (int i = 0; i < m_rolesLive.Count; i++) {
            m_rolesLive[i].CheckGround();
        }
    }

    public void ClearLevel() {
        m_rolesLive.Clear();
        m_rolesDies.Clear();
    }

    private List<PhysxRole> m_rolesDies = new List<PhysxRole>();
    private List<PhysxRole> m_rolesLive = new List<PhysxRole>();

    #region 查找
    public void RigisterRole(Transform role, float mass) {
        m_rolesLive.Add(new PhysxRole(role, mass));
    }

    public PhysxRole FindRoleAlive(Rigidbody rigidbody) {
        for (int i = 0; i < m_rolesLive.Count; i++) {
            PhysxRole role = m_rolesLive[i];
            if (role.IsRole(rigidbody)) {
                return role;
            }
        }
        return null;
    }

    public int GetRoleCount() {
        return m_rolesLive.Count;
    }

    private PhysxRole FindRoleDied(Rigidbody rigidbody) {
        foreach (PhysxRole role in m_rolesDies) {
            if (role.IsRole(rigidbody)) {
                return role;
            }
        }
        return null;
    }
    #endregion
    #region 死亡

    /// <summary>
    /// Matches on the role's top transform, kills its ragdoll and moves it to the dead list. When
    /// no live roles remain, it asks PhysxConfiguration for the next level.
    /// </summary>
    public void RoleDie(Transform dead) {
        for (int i = 0; i < m_rolesLive.Count; i++) {
            PhysxRole role = m_rolesLive[i];
            if (role.GetRoleID() == dead.GetInstanceID()) {
                role.HurtKill();
                m_rolesLive.Remove(role);
                m_rolesDies.Add(role);
                if (m_rolesLive.Count == 0) {
                    PhysxConfiguration.Instance.NextLevel();
                }
            }
        }
    }

    /// <summary>
    /// Moves the role without killing it or checking for the last role; the caller handles both.
    /// </summary>
    public void RoleDie(PhysxRole role) {
        m_rolesLive.Remove(role);
        m_rolesDies.Add(role);
    }

    /// <summary>
    /// Only dead roles are destroyed; a rigidbody belonging to a live role is ignored.
    /// </summary>
    public void DestroyRole(Rigidbody rigidbody) {
        PhysxRole role = this.FindRoleDied(rigidbody);
        if (role != null) {
            m_rolesDies.Remove(role);
            role.Destroy();
        }
    }
    #endregion
    #region 受撞击

    public void HeavyHit(Rigidbody rigidbody) {
        PhysxRole role = FindRoleAlive(rigidbody);
        if (role != null) {
            role.HurtHeavyHit();
        }
    }

    private List<int> m_BoomRoleIds = new List<int>();
    /// <summary>
    /// Each live role is hurt once even when several of its rigidbodies are in the list; the reused
    /// m_BoomRoleIds tracks this. Live role bodies get no explosion force here, while every other
    /// rigidbody, dead ragdolls included, is pushed. Returns the number of roles hurt.
    /// </summary>
    public int BoomHit(List<Rigidbody> rigidbodies, Vector3 center, GunShootData shootData) {
        int ret = 0;
        float range = PhysxConfiguration.Instance.BoomExplosionRange;
        float force = PhysxConfiguration.Instance.BoomExplosionForce;
        m_BoomRoleIds.Clear();
        foreach (Rigidbody r in rigidbodies) {
            PhysxRole role = FindRoleAlive(r);
            if (role != null) {
                if (!m_BoomRoleIds.Contains(role.GetRoleID())) {
                    m_BoomRoleIds.Add(role.GetRoleID());
                    role.HurtBoom(shootData);
                    ret++;
                }
                continue;
            }
            r.AddExplosionForce(force, center, range);
        }
        return ret;
    }
    #endregion

    #region 子弹时间

    public void BulletTime() {
        foreach (PhysxRole role in m_rolesLive) {
            role.BulletTime();
        }
    }
    #endregion
}
