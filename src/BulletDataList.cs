/*
 * Gathers every live role pierced by one raycast shot into BulletData entries, one per role, and
 * releases their damage as the bullet's travelled distance grows. The constructor keeps only hits
 * on the role layer, merges duplicate roles, predicts kills and records the nearest distance.
 * BulletTrigger then calls Update each physics step until the list is empty, followed by AddForce
 * and SendMsg.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletDataList
{
    private int KillRoles = 0;
	private bool HitHead = false;

    public bool Empty()
    {
        return Roles.Count == 0;
    }

    /// <summary>
    /// 杀死场上所有怪物
    /// </summary>
    /// <returns></returns>
    public bool BulletTime()
    {
        // True when the predicted kill count equals PhysxRoleManager's role count, e.g. 3
        // predicted kills with 3 roles.
        return KillRoles == PhysxRoleManager.Instance.GetRoleCount();
    }

    private List<BulletData> Roles = new List<BulletData>();
	private List<Rigidbody> Rigidbodies = new List<Rigidbody>();
	/// <summary>
	/// Smallest hit distance among the roles; stays float.MaxValue when no role was added.
	/// </summary>
	public float NearDistance = float.MaxValue;


	private bool firstHit = true;

	public BulletDataList (List<RaycastHit> hits, float shootHurt) 
    {
		foreach (RaycastHit hit in hits) {
			Rigidbody rigidbody = hit.rigidbody;
			if (rigidbody.gameObject.layer == PhysxConfiguration.PhysxRole) {
                PhysxRole role = PhysxRoleManager.Instance.FindRoleAlive(rigidbody);
                if (role != null)
                {
                    Rigidbodies.Add(rigidbody);
                    // Every matching body is kept, even several from one role, so AddForce pushes
                    // each struck part.
                    AddRole(role, hit, rigidbody, shootHurt);
                }
			}
		}

        foreach (BulletData bulletData in Roles)
        {
            if (bulletData.hitHead)
            {
                HitHead = true;
            }
            // TryHurt only predicts a kill here; the real damage is dealt later in
            // BulletData.Update.
            if( bulletData.TryHurt() )
            {
                KillRoles++;
            }
            if (NearDistance > bulletData.distance) {
				NearDistance = bulletData.distance;
			}
        }
	}
		
    private void AddRole(PhysxRole role, RaycastHit hit, Rigidbody rigidbody, float shootHurt)
    {
        float distance = hit.distance;
        // A search by role keeps one entry per role, so a role hit on two bodies counts once for
        // kills.
        foreach (BulletData data in Roles)
        {
            if( data.role == role)
            {
                data.UpdateData(distance, rigidbody);
                return;
            }
        }

		Roles.Add(new BulletData(role, hit, rigidbody, shootHurt));
    }

	public void Update(float distance)
    {
        // Iterates backwards so that RemoveAt does not skip the next entry.
        for (int i = Roles.Count - 1; i > -1; i--)
        {
            if (Roles[i].Update(distance))
            {
				// Only the first role reached plays the impact effect and hides the bullet mesh.
				if (firstHit) {
					firstHit = false;
					//清理玩家射击光效
					PropEffectManager.Instance.PlayBullet (Roles[i].point);
                    PhysxConfiguration.Instance.BulletHideMesh();
				}
                Roles.RemoveAt(i);
            }
        }
    }

	public void SendMsg()
	{
        // Payload order is head-shot flag, then kill count; hit_enemy listeners read it by index.
        ArrayList vo = new ArrayList();
        vo.Add(HitHead);
        vo.Add(KillRoles);

        NotificationCenter.DefaultCenter().PostNotification("hit_enemy", vo);
	}

	public void AddForce() 
    {
		Vector3 force = PhysxConfiguration.Instance.BulletTimeHitVec();
		foreach (Rigidbody rigidbody in Rigidbodies) {
			rigidbody.AddForce(force);
		}
	}
}
