/*
 * Resolves physics collisions by the layer of the struck object: solids and breakables react to
 * roles, bullets and hard impacts, boom objects explode once hit hard enough, and the outside
 * boundary removes what reaches it. Every collision then goes through bullet cleanup, which
 * destroys a bullet that took part and, for explosive shots, raises a blast at the contact point.
 * A blast gathers colliders in a sphere, pushes solids, breaks breakables, hands roles to the role
 * manager and sets off other boom objects. A set of instance ids lets each boom object explode at
 * most once until ClearLevel empties it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollisionManager
{
    static CollisionManager _instance;
    public static CollisionManager Instance
    {
        get { return _instance; }
        set { _instance = value; }
    }
    /// <summary>
    /// Instance ids of boom objects that have already exploded this level.
    /// </summary>
    HashSet<int> m_Booms = new HashSet<int>();

    public void OnCollision(Collision collision, GameObject gameObject)
    {
        if (gameObject.layer == PhysxConfiguration.PhysxSolid)
        {
            SolidHit(collision, gameObject);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxBoom)
        {
            Boom(collision, gameObject);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxBreak)
        {
            BreakableHit(collision, gameObject);
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxOutside)
        {
            OutSceneDestroy(collision);
        }
        // Runs whatever the struck layer, even when none of the branches above matched.
        BulletHitDestroy(collision);
    }

    void SolidHit(Collision collision, GameObject gameObject)
    {
        Rigidbody colRigi = collision.rigidbody;
        if (colRigi == null)
        {//子弹不是刚体做的
            return;
        }
        // Squared speed is compared against squared thresholds, so no square root is taken.
        float colMagSqr = collision.relativeVelocity.sqrMagnitude;
        GameObject colObj = collision.gameObject;
        if (colObj.layer == PhysxConfiguration.PhysxRole)
        {
            if (colMagSqr > PhysxConfiguration.Instance.RoleHeavyLimitForceSqr)
            {
                PhysxRoleManager.Instance.HeavyHit(colRigi);
            }
        }
        else if (colObj.layer == PhysxConfiguration.PhysxBoard)
        {
            //两块板子碰撞发出声音 碰撞的那块板子发出声音
            PropEffectManager.Instance.PlayAudio(gameObject.transform);
        }
    }

    //可破坏的东西会运行到这里
    void BreakableHit(Collision collision, GameObject gameObject)
    {
        Rigidbody colRigi = collision.rigidbody;
        if (colRigi == null)
        {//子弹不是刚体做的
            return;
        }
        //子弹碰撞力
        float colMagSqr = collision.relativeVelocity.sqrMagnitude;
        GameObject colObj = collision.gameObject;
        if (colObj.layer == PhysxConfiguration.PhysxRole)
        {
            if (colMagSqr > PhysxConfiguration.Instance.RoleHeavyLimitForceSqr)
            {
                PhysxRoleManager.Instance.HeavyHit(colRigi);
            }
        }
        else if (colObj.layer == PhysxConfiguration.PhysxBullet || colObj.layer == PhysxConfiguration.PhysxPassBullet)
        {
            // Hits made in the map editor break the object but do not count toward achievements.
            if (!PhysxConfiguration.Instance.InMapEditor)
            {
                //破坏木箱和木杆等
                AchievementUtils.UpdateTimes(AchievementType.BreakableShot, 1);
            }
            BreakableEffect(gameObject);
        }
        else if (colObj.layer == PhysxConfiguration.PhysxSolid || colObj.layer == PhysxConfiguration.PhysxBreak)
        {
            //子弹碰撞力
            if (colMagSqr > PhysxConfiguration.Instance.BreakableLimitForceSqr)
            {
                BreakableEffect(gameObject);
            }
        }
    }

    //这个只针对加的物体是boom的时候，这个boom被其他东西碰撞或者方块对它的压力
    void Boom(Collision collision, GameObject gameObject)
    {
        if (collision.relativeVelocity.sqrMagnitude > PhysxConfiguration.Instance.BoomTriggerForceSqr)
        {
            AddBoomList(gameObject);
        }
    }

    void BoomCenter(Vector3 boomCenter, float range, float force, GunShootData shootData = null)
    {
        List<Rigidbody> roles = new List<Rigidbody>();
        // Every collider within range of the blast center is affected, not only those in line of
        // sight.
        Collider[] colliders = Physics.OverlapSphere(boomCenter, range);
        foreach (var col in colliders)
        {
            GameObject gameObj = col.gameObject;
            if (gameObj.layer == PhysxConfiguration.PhysxSolid)
            {
                col.GetComponent<Rigidbody>().AddExplosionForce(force, boomCenter, range);
            }
            else if (gameObj.layer == PhysxConfiguration.PhysxBreak)
            {
                BreakableEffect(gameObj);
            }
            else if (gameObj.layer == PhysxConfiguration.PhysxRole)
            {
                // Roles are collected and passed in one BoomHit call after the loop, together with
                // the shot data, which is null for prop explosions.
                roles.Add(col.attachedRigidbody);
            }
            else if (gameObj.layer == PhysxConfiguration.PhysxBoom)
            {
                // Chains into nearby boom objects; the id check in AddBoomList stops the chain
                // from revisiting one that already exploded.
                AddBoomList(gameObj);
            }
        }
        if (roles.Count > 0)
        {
            PhysxRoleManager.Instance.BoomHit(roles, boomCenter, shootData);
        }
    }
    void BoomEffect(GameObject gameObject)
    {
        // Removed from the prop registry before its effect plays and the object is destroyed.
        PropManager.Instance.RemoveBoom(gameObject.transform);
        PropEffectManager.Instance.PlayEffect(gameObject.transform);
        GameObject.Destroy(gameObject);
    }

    public void BreakableEffect(GameObject gameObject)
    {
        PropManager.Instance.RemoveBreakable(gameObject.transform);
        //清除已经没有预制体的气球
        BalloonManager.Instance.CleanBalloon(gameObject.transform);
        PropEffectManager.Instance.PlayEffect(gameObject.transform);
        GameObject.Destroy(gameObject);
    }

    void OutSceneDestroy(Collision collision)
    {
        GameObject gameObj = collision.gameObject;
        if (gameObj.layer == PhysxConfiguration.PhysxSolid)
        {
            PropManager.Instance.RemoveSolid(gameObj.transform);
            GameObject.Destroy(collision.gameObject);
        }
        else if (gameObj.layer == PhysxConfiguration.PhysxRole)
        {
            PhysxRoleManager.Instance.DestroyRole(collision.rigidbody);
        }
    }

    void BulletHitDestroy(Collision collision)
    {
        GameObject gameObj = collision.gameObject;
        if (gameObj.layer == PhysxConfiguration.PhysxBullet || gameObj.layer == PhysxConfiguration.PhysxPassBullet)
        {
            // A collision with no contact points plays no effect, but the bullet is still
            // destroyed below.
            if (collision.contactCount > 0)
            {
                //子弹碰撞点
                Vector3 point = collision.contacts[0].point;
                GunShootData shootData = ShootDataManager.Instance.GetShootData(gameObj);
                // Missing shot data falls back to the plain bullet-impact effect.
                if (shootData != null && shootData.IsBoomBullet())
                {
                    GunBoom(point, shootData);
                }
                else
                {
                    PropEffectManager.Instance.PlayBullet(point);
                }
            }
            GameObject.Destroy(gameObj);
        }
    }

    public void GunBoom(Vector3 point, GunShootData shootData)
    {
        BoomCenter(point, shootData.boomRange, shootData.boomForce, shootData);
        PropEffectManager.Instance.PlayRocket(point);
    }

    public void AddBoomList(GameObject boomSelf)
    {
        int boomId = boomSelf.GetInstanceID();
        //如果集合里面没有这个id 
        if (!m_Booms.Contains(boomId))
        {
            m_Booms.Add(boomId);
            //更新这个boom影响范围的碰撞体
            BoomOverlap(boomSelf);
        }
    }

    void BoomOverlap(GameObject boomSelf)
    {
        //爆炸的范围和力大小
        BoomCenter(boomSelf.transform.position, PhysxConfiguration.Instance.BoomExplosionRange, PhysxConfiguration.Instance.BoomExplosionForce);
        //爆炸的特效
        BoomEffect(boomSelf);
        // Explosions set off in the map editor do not count toward achievements.
        if (!PhysxConfiguration.Instance.InMapEditor)
        {
            AchievementUtils.UpdateTimes(AchievementType.BoomShot, 1);
        }
    }

    public void ClearLevel()
    {
        m_Booms.Clear();
    }
}
