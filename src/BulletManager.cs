/*
 * Turns each shot into either a tracked bullet or an immediate hit. Fire moves the shoot camera
 * along its view axis, raycasts, and when the first hit is a role it wraps the hits in a
 * BulletDataList and a BulletTrigger. FixedUpdate advances that trigger each physics step until
 * all roles are passed. Explosive or breakable props go straight to ShootDataManager.
 * BulletTrigger also decides on bullet time, slows the bullet as it nears the closest target and
 * restores time when done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletManager
{
	private static BulletManager _instance;
	public static BulletManager Instance{
		get{
			return _instance;
		}
		set{
			_instance = value;
		}
	}

	private Camera shootCamera;
	private List<BulletTrigger> triggerBullets = new List<BulletTrigger>();

	//机瞄
	private float SingleShotWaitTime = 1f;

    public BulletManager () {
		shootCamera = PhysxConfiguration.Instance.ShootCamera;
		if (!PhysxConfiguration.Instance.InMapEditor) {
			SingleShotWaitTime = ConstantsInfoStatic.SingleShotDelayTime;
		}
	}

	public void ClearLevel()
	{
		triggerBullets.Clear ();
	}

	/// <summary>
	/// 每帧更新管理器
	/// </summary>
	public void FixedUpdate()
	{
		// Loops backwards so that removing a finished trigger does not skip another.
		for( int i = triggerBullets.Count-1; i > -1; i--)
		{
			if(triggerBullets[i].Update())
			{
				triggerBullets.RemoveAt(i);
			}
		}
	}
		
	/// <summary>
	/// Raycast监听枪口的射线, 无阻碍则创建子弹，有阻碍则创建检测组件
	/// </summary>
	public void Fire()
	{
		BulletTrigger bt = null;
        GunShootData gunShootData = new GunShootData();

		//修正枪口位置与摄像机对齐
		Vector3 gun = SingleMonoBase<GunManager>.GetInstance().GunShotPos;
		Vector3 camera = shootCamera.transform.position;
		Vector3 subVec = gun - camera;
		Vector3 shootVec = shootCamera.transform.rotation * Vector3.forward;
		// The projection of the camera-to-gun vector onto the view direction is forced negative,
		// so the camera always moves backwards along its forward axis. For example, a gun 0.4
		// units ahead moves the camera 0.4 units back.
		float dotValue = Vector3.Dot (subVec, shootVec);
		dotValue = -Mathf.Abs (dotValue);
		Vector3 shootMoveVec = shootVec * dotValue;
		shootCamera.transform.position += shootMoveVec;

		//获取投射光线碰撞
		List<RaycastHit> hits = PhysxConfiguration.Instance.ShootCameraRaycast(PhysxConfiguration.PhysxMaskShootRole);
		gunShootData.raycastHits = hits;
		// Only the first entry's layer decides between the role branch and the prop branch.
		if (hits != null ) {
			Rigidbody rigidbody = hits [0].rigidbody;
			GameObject go = rigidbody.gameObject;
			//命中角色
			if (go.layer == PhysxConfiguration.PhysxRole) {
				BulletDataList bdl = new BulletDataList (hits, gunShootData.gunHurt);
				// An empty list means no hit body belonged to a live role, so the shot falls back
				// to a normal bullet.
				if (!bdl.Empty()) {
					bt = new BulletTrigger (bdl, gunShootData);
				}
            //命中物件
            } else if (go.layer == PhysxConfiguration.PhysxBoom || go.layer == PhysxConfiguration.PhysxBreak) {
                ShootDataManager.Instance.AddHit(go, hits[0].distance, gunShootData.GetBulletSpeed());
            }
		}

		if (bt != null) {
			triggerBullets.Add (bt);
		} else {
            gunShootData.CreateNormal();
		}
		// In bullet time the camera keeps its offset; otherwise it is moved back.
		if (!PhysxConfiguration.Instance.InBulletTime) {
			shootCamera.transform.position -= shootMoveVec;
		}

        if (!PhysxConfiguration.Instance.InMapEditor) {
			// A single shot that hit roles plays audio now and waits SingleShotWaitTime before
			// sending fire messages; without a trigger it fires at once and releases the
			// single-shot state.
			if (gunShootData.IsSingleShot()) {
				if(bt != null) {
					SingleMonoBase<GunManager>.GetInstance().FirePlayAudio();
					SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(DelaySendFire());
				}
				else {
					SingleMonoBase<GunManager>.GetInstance().Fire();
					PhysxConfiguration.Instance.SingleShotRelease();
				}
			}
			else {
				SingleMonoBase<GunManager>.GetInstance().Fire();
			}
		}
	}

	/// <summary>
	/// Started on the shared coroutine manager, because BulletManager is not a MonoBehaviour.
	/// </summary>
	private IEnumerator DelaySendFire()
	{
		yield return new WaitForSeconds (SingleShotWaitTime);
		SingleMonoBase<GunManager>.GetInstance().FireSendMsg();
		PhysxConfiguration.Instance.SingleShotRelease ();
	}
}

/// <summary>
/// Moves one bullet forward by its speed each physics step and lets its BulletDataList hurt roles
/// as their distances are passed. Update returns true once no roles remain, and the manager then
/// drops it.
/// </summary>
public class BulletTrigger {

    private GunShootData shootData;

    //所有待检测的角色
	private BulletDataList data;
    //子弹速度
    private float bulletSpeed;
    //是否进入子弹时间
    private bool bulletTime;
    //射击目标
    private GameObject bullet;
	//是否正在地图编辑器
	private bool inMapEditor;
    //距离
	private float distance = 0;
	private bool bulletCheckChangeSpeed = true;

    public BulletTrigger (BulletDataList dataList, GunShootData gunShootData) 
    {
        shootData = gunShootData;

		data = dataList;
		inMapEditor = PhysxConfiguration.Instance.InMapEditor;

        // Bullet time needs both a predicted kill of every role on the field and the gun data's
        // consent.
        bulletTime = data.BulletTime() && shootData.BulletTime();
        bulletSpeed = shootData.GetBulletSpeed();
        bullet = shootData.CreateBullet();
		bullet.layer = PhysxConfiguration.PhysxPassBullet;
        if (bulletTime)
        {
            PhysxConfiguration.Instance.BulletTime(bullet);
        }

        // A single shot outside bullet time starts at float.MaxValue, so the first Update passes
        // every role at once.
        if (!bulletTime && shootData.IsSingleShot())
        {
            distance = float.MaxValue;
        }
	}

    public bool Update()
    {
        // Distance grows by speed times step, e.g. speed 200 at 0.02 s adds 4 per step.
        distance += Time.fixedDeltaTime * bulletSpeed;
        //子弹已经销毁
        if (bullet == null)
        {
            // Once the bullet object is gone, all remaining roles count as passed.
            distance = float.MaxValue;
        } 
        else if (bulletTime && !inMapEditor) 
        {
            Vector3 temp = bullet.transform.localRotation.eulerAngles;
            temp.z += Time.fixedDeltaTime * ConstantsInfoStatic.BtBulletRotSpeed;
            bullet.transform.localRotation = Quaternion.Euler(temp);

			// Runs once, when the bullet comes within BtBulletDistance of the nearest role. Its
			// velocity is scaled by the ratio of the two speeds so that it moves at
			// BtBulletReachSpeed, and the distance tracking switches to the same speed.
			if (bulletCheckChangeSpeed && (distance + ConstantsInfoStatic.BtBulletDistance) >= data.NearDistance) {
				bulletCheckChangeSpeed = false;
				Rigidbody rigidbody = bullet.GetComponent<Rigidbody>();
                Vector3 velocity = rigidbody.velocity;
                velocity *= (ConstantsInfoStatic.BtBulletReachSpeed / bulletSpeed);
				bulletSpeed = ConstantsInfoStatic.BtBulletReachSpeed;
                rigidbody.velocity = velocity;
            }
        }
        
        data.Update(distance);

		return PassRoles();
	}

	/// <summary>
	/// 检测是否全部命中
	/// </summary>
	/// <returns></returns>
    private bool PassRoles()
    {
        // Reached after every role is passed: force and time resume only in bullet time, while the
        // hit message is always sent.
        if (data.Empty())
        {
            shootData.HitHumanTryBoom();

			if( bulletTime )
            {
                data.AddForce();
                PhysxConfiguration.Instance.ResumeTime();
            }
			data.SendMsg ();
            return true;
		}
		return false;
    }

}
