/*
 * Carries one shot's settings, read at construction from the current gun's configuration and the
 * player's base damage, and creates and tracks the bullet object it fires. CreateBullet spawns the
 * bullet at the shoot camera, or for a rocket at the main camera's screen center aimed at the
 * first raycast hit, then sets its velocity and, in bullet time, its scale. BulletTime sets the
 * flag that the slowed speed, the added pitch and the scale all read. In the map editor most
 * settings stay at their defaults and fixed editor values are used.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class GunShootData
{
    public bool inMapEditor;
    public float bulletSpeed;
    public bool isRocket;
    public int bulletResId;
    public bool isBoomBullet;
    public float boomRange;
    public float boomForce;
    public bool bulletTime;
    public GameObject bulletObj;
    public List<RaycastHit> raycastHits;
    public float gunHurt;
    public GunShootData()
    {
        inMapEditor = PhysxConfiguration.Instance.InMapEditor;
        if (inMapEditor)
        {
            return;
        }

        GunData data = GunManager.GetInstance().GetGunData();
        GunInfoPO info = data.info;

        float baseDamage = UserDataManager.GetBaseDamage();

        /*==================  数据转换层 Start  ================== */
        isRocket = data.gunId == Global.RES_ID_ROCKET;
        //这里的atk是攻击力
        gunHurt = data.atk + baseDamage;
        bulletSpeed = info.bulletSpeed;
        bulletResId = info.bulletResId;
        // Any nonzero bullet type counts as explosive.
        isBoomBullet = info.bulletType != 0;
        boomRange = info.boomRange;
        boomForce = info.boomForce + baseDamage;
        gunType = info.type;
        /*==================  数据转换层 End  ==================*/
    }

    public bool IsBoomBullet()
    {
        if (inMapEditor)
        {
            return false;
        }
        return isBoomBullet;
    }

    //子弹时间
    public bool BulletTime()
    {
        if (inMapEditor)
        {
            return false;
        }
        // Rockets never use bullet time; any other gun does whenever this is called outside the
        // map editor.
        bulletTime = !isRocket;
        return bulletTime;
    }

    public float GetBulletSpeed()
    {
        if (inMapEditor)
        {
            return 300.0f;
        }
        if (bulletTime)
        {
            return ConstantsInfoStatic.BtBulletSpeed;
        }
        return bulletSpeed;
    }

    public bool IsRocket()
    {
        return isRocket;
    }

    public void DestroyBullet()
    {
        if (bulletObj != null)
        {
            GameObject.Destroy(bulletObj);
        }
    }

    /// <summary>
    /// An explosive bullet bursts where it is; any other bullet gets its normal speed back, if
    /// slowed, and is destroyed after a delay.
    /// </summary>
    public void HitHumanTryBoom()
    {
        if (bulletObj != null)
        {
            if (IsBoomBullet())
            {
                BulletBoom();
            }
            else
            {
                if (bulletTime)
                {
                    BulletTimeEndResumeSpeed();
                }
                ShootDataManager.Instance.DelayDestroyBullet(bulletObj);
            }
        }
    }

    void BulletTimeEndResumeSpeed()
    {
        // Scales the slowed velocity back up; with a bullet speed of 200 and a bullet-time speed
        // of 20, it is multiplied by 10.
        float rate = bulletSpeed / ConstantsInfoStatic.BtBulletSpeed;
        Vector3 vec = bulletObj.GetComponent<Rigidbody>().velocity;
        vec *= rate;
        bulletObj.GetComponent<Rigidbody>().velocity = vec;
    }

    void BulletBoom()
    {
        Vector3 pos = bulletObj.transform.position;
        GameObject.Destroy(bulletObj);
        CollisionManager.Instance.GunBoom(pos, this);
    }

    public void CreateNormal()
    {
        CreateBullet();
        // Registers the bullet so collision handling can look up this shot data by its object.
        ShootDataManager.Instance.RegisterBullet(bulletObj, this);
    }

    public GameObject CreateBullet()
    {
        //得到主角的摄像机
        Camera shootCamera = PhysxConfiguration.Instance.ShootCamera;

        Vector3 position = shootCamera.transform.position;
        Quaternion rotation = shootCamera.transform.rotation;

        // The raycast is made once and reused if CreateBullet is called again.
        if (raycastHits == null)
        {   
            //射线经过的场景物体(物体的碰撞体)
            raycastHits = PhysxConfiguration.Instance.ShootCameraRaycast(PhysxConfiguration.PhysxMaskBoardOutside);
        }
        //是火箭，且不是空
        if (isRocket && raycastHits != null)
        {
            // The rocket aims at the first hit along the ray and starts from the main camera's
            // screen-center point.
            Vector3 checkpoint = raycastHits[0].point;
            Camera mainCamera = PhysxConfiguration.Instance.MainCamera;
            Transform mainDummy = PhysxConfiguration.Instance.DummyMain;
            mainDummy.position = mainCamera.ScreenToWorldPoint(PhysxConfiguration.Instance.ScreenCenterPos());
            mainDummy.LookAt(checkpoint);

            position = mainDummy.position;
            rotation = mainDummy.rotation;
        }

        makeBullet(position, rotation);
        // The rotation used here already includes the bullet-time pitch added in makeResBullet.
        addVelocity(rotation * Vector3.forward);
        bulletScale();
        return bulletObj;
    }

    void bulletScale()
    {
        if (bulletTime)
        {
            float scale = 0;
            scale = bulletObj.GetComponent<ResPrefabId>().resId == 301 ? ConstantsInfoStatic.BtBulletScale : ConstantsInfoStatic.BtArrowScale;
            bulletObj.transform.localScale = Vector3.one * scale;
        }
    }

    void addVelocity(Vector3 forward)
    {
        bulletObj.GetComponent<Rigidbody>().velocity = forward.normalized * GetBulletSpeed();
    }

    void makeBullet(Vector3 pos, Quaternion rot)
    {
        if (inMapEditor)
        {
            makeEditorBullet(pos, rot);
        }
        else
        {
            makeResBullet(pos, rot);
        }
    }

    void makeEditorBullet(Vector3 pos, Quaternion rot)
    {
        GameObject res = Resources.Load("Map/Bullet/snipershell") as GameObject;
        bulletObj = GameObject.Instantiate(res, pos, rot);
    }

    void makeResBullet(Vector3 pos, Quaternion rot)
    {
        if (bulletTime)
        {
            // Bullet-time bullets get an extra pitch added to the x rotation before they are
            // spawned.
            rot = bulletPitch(rot);
        }
        var resPrefab = SingleBase<ResPrefabManager>.Instance().GetPrefab(bulletResId, pos, rot);
        bulletObj = resPrefab.gameObject;
    }

    Quaternion bulletPitch(Quaternion rot)
    {
        Vector3 euler = rot.eulerAngles;
        euler.x += ConstantsInfoStatic.BtBulletPitch;
        return Quaternion.Euler(euler);
    }

    //单发射击的类型
    int gunType;
    public bool IsSingleShot()
    {
        return gunType == (int)GunType.Single_Shot;
    }
}
