/*
 * Delays the effect of a bullet hit by distance: each call to Update advances a travelled distance
 * by speed times fixedDeltaTime, and once it passes the hit distance the struck boom object
 * explodes or the breakable breaks. Update returns true when the entry is finished, either because
 * it fired or because the struck object no longer exists.
 */
using UnityEngine;

public class GunHitData
{
    float distance;
    float speed;
    public GameObject hitObj;

    public float hitDistance;

    public GunHitData(GameObject obj, float distance, float bulletSpeed)
    {
        this.hitObj = obj;
        this.hitDistance = distance;
        this.speed = bulletSpeed;
    }

    public bool Update()
    {
        if (hitObj == null)
        {
            return true;
        }
        distance += Time.fixedDeltaTime * speed;
        if (distance > hitDistance)
        {
            Boom();
            return true;
        }
        return false;
    }

    void Boom()
    {
        if (hitObj.layer == PhysxConfiguration.PhysxBoom)
        {
            CollisionManager.Instance.AddBoomList(hitObj);
        }
        else if (hitObj.layer == PhysxConfiguration.PhysxBreak)
        {
            CollisionManager.Instance.BreakableEffect(hitObj);
        }
    }
}
