/*
 * Holds one role struck by a shot: its nearest hit distance, whether any of its hit bodies was
 * tagged as head, and the damage. It applies that damage once the travelling bullet passes the
 * distance.
 */
using UnityEngine;

public class BulletData
{

	public PhysxRole role;
	public float distance;
	public bool hitHead;
	public Vector3 point;

    private float gunHurt;

    public BulletData(PhysxRole role, RaycastHit hit, Rigidbody rigidbody, float shootHurt)
    {
        // Trigger mode is switched on when the hit is recorded and switched off in Update once the
        // damage lands.
        role.SetTrigger(true);
		this.role = role;
		this.distance = hit.distance;
		this.point = hit.point;
        this.hitHead = rigidbody.gameObject.tag == PhysxConfiguration.PhysxTagHead;
        this.gunHurt = shootHurt;
    }

	public void UpdateData(float distance, Rigidbody rigidbody)
    {
        // Keeps the smallest distance across several bodies of the same role, e.g. hits at 12 and
        // 9 leave 9.
        if (this.distance > distance)
        {
            this.distance = distance;
        }
        if (!this.hitHead)
        {
            hitHead = rigidbody.tag == PhysxConfiguration.PhysxTagHead;
        }
    }
    
	public bool Update(float distance)
    {
        // Strictly greater: a bullet at exactly the hit distance has not yet passed it.
        if (distance > this.distance)
        {
            //扣除子弹伤害
            role.HurtShoot(gunHurt, hitHead);
            role.SetTrigger(false);
            return true;
        }
        return false;
    }

	public bool TryHurt()
    {
        return role.TryShoot(gunHurt, hitHead);
    }
}
