/*
 * Keeps the joint that holds each balloon, so that shooting a balloon can destroy that joint, and
 * keeps the registered roles so that their movement can be paused and resumed together.
 * RigisterRole scans a role's children: break-layer children are balloons, and the joint comes
 * from the other children. CleanBalloon later looks up the shot balloon by instance id and
 * destroys its joint. ClearLevel empties both the joint map and the role list between levels.
 */
using System.Collections.Generic;
using UnityEngine;

public class BalloonManager
{
    private static BalloonManager _instance;
	public static BalloonManager Instance{
		get{
			return _instance;
		}
		set{
			_instance = value;
		}
	}

    /// <summary>
    /// Keyed by the balloon transform's instance id; the value is the FixedJoint found on a sibling
    /// under the same parent.
    /// </summary>
    private Dictionary<int, FixedJoint> m_BalloonJoint = new Dictionary<int, FixedJoint>();

    public void ClearLevel()
    {
        m_BalloonJoint.Clear();
        m_Role.Clear();
    }

    private List<RoleControl> m_Role = new List<RoleControl>();
    public void RigisterRole(RoleControl role,float mass)
    {
        m_Role.Add(role);
        RigisterBalloon(role.transform, mass);
    }

    public void RigisterBalloon(Transform parent,float mass)
    {
        // Stays 0 when no child is on the break layer, so the joint is then stored under key 0;
        // with several matching children the last one seen wins for both id and joint.
        int balloonId = 0;
        FixedJoint fixedJoint = null;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (t.gameObject.layer == PhysxConfiguration.PhysxBreak)
            {
                balloonId = t.GetInstanceID();
                PropEffectManager.Instance.RegisterBalloon(t);
            }
            else
            {
                fixedJoint = t.GetComponent<FixedJoint>();
                PropEffectManager.Instance.RegisterBalloonJoint(parent, t);
                // A mass of zero or less leaves each non-balloon child's Rigidbody mass unchanged.
                if (mass > 0)
                {
                    t.GetComponent<Rigidbody>().mass = mass;
                }
            }
        }
        m_BalloonJoint[balloonId] = fixedJoint;
    }

    /// <summary>
    /// Maps an existing joint to the first break-layer sibling under the joint's parent; later
    /// siblings are ignored.
    /// </summary>
    public void RigisterBalloon(FixedJoint fixedJoint)
    {
        Transform parent = fixedJoint.transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (t.gameObject.layer == PhysxConfiguration.PhysxBreak)
            {
                m_BalloonJoint[t.GetInstanceID()] = fixedJoint;
                break;
            }
        }
    }

    /// <summary>
    /// 清理气球
    /// </summary>
    /// <param name="balloon"></param>
    public void CleanBalloon(Transform balloon)
    {
        int id = balloon.GetInstanceID();
        FixedJoint fixedJoint;
        if (m_BalloonJoint.TryGetValue(id, out fixedJoint))
        {
            if (PhysxConfiguration.Instance.InMapEditor)
            {
                // In the map editor the joint's grandparent is taken as the role, and its movement
                // is stopped before the joint goes.
                Transform t = fixedJoint.transform.parent.parent;
                if (t != null)
                {
                    EditorRoleControl role = t.GetComponent<EditorRoleControl>();
                    if (role != null)
                    {
                        role.StopMove();
                    }
                }
            }
            AchievementUtils.UpdateTimes(AchievementType.BallonShot, 1);
            // Only the joint component is destroyed; the balloon object and its dictionary entry
            // remain.
            GameObject.Destroy(fixedJoint);
        }
    }

    /// <summary>
    /// Sets Move to false on every registered role; ResumeTime sets it back to true.
    /// </summary>
    public void BulletTime()
    {
        foreach (RoleControl role in m_Role)
        {
            role.Move = false;
        }
    }

    public void ResumeTime()
    {
        foreach (RoleControl role in m_Role)
        {
            role.Move = true;
        }
    }
}
