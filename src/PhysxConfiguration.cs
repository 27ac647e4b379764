/*
 * Holds the persistent physics singleton that links a level's cameras, physics layers and tuning
 * values to the plain-class managers it creates in Init and steps from FixedUpdate. Awake keeps
 * one instance across scene loads and runs Init again each time. Init finds the camera rig, stores
 * layer indices and masks in static fields, and builds new manager instances. Level objects come
 * in through the Register methods, which route them to managers by tag or layer. NextLevel and the
 * bullet-time coroutine only set flags; the next FixedUpdate turns them into ClearLevel and a
 * NEXT_BATTLE notification.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhysxConfiguration : MonoBehaviour {

    /// <summary>
    /// Set only by InitTestLevels when an ExportLevelId object is in the scene; the effect and
    /// bullet-time methods return early while it is true.
    /// </summary>
    [System.NonSerialized]
    public bool InMapEditor = false;

    private static string PhysxNameSolid = "PhysxSolid"; // 撞击反弹
    private static string PhysxNameBoom = "PhysxBoom"; // 撞击传递爆炸物理
    private static string PhysxNameBreak = "PhysxBreak"; // 撞击破碎效果
    private static string PhysxNameBullet = "PhysxBullet";
    private static string PhysxNameOutside = "PhysxOutside";
    private static string PhysxNameBoard = "PhysxBoard";
    private static string PhysxNameRole = "PhysxRole";
    private static string PhysxNamePassBullet = "PhysxPassBullet";
    // 物理标签
    public static string PhysxTagBalloon = "PhysxBalloon";
    /// <summary>
    /// RegisterProp checks these tags before it tests the board layer, so a tagged object on the
    /// board layer never sets the water level.
    /// </summary>
    public static string PhysxTagGold = "PhysxGold";
    public static string PhysxTagHead = "PhysxHead";

    /// <summary>
    /// Seconds a free fall of RoleFallingLimitDistance takes under RoleFallingGravity, t =
    /// sqrt(2d/g); the defaults 1 and 9.81 give about 0.45. It stays 0 until LoadLevelConfigure
    /// finds data or InitTestLevels runs, and while it is 0 any fall lasting one physics step
    /// counts as fatal in PhysxRole.
    /// </summary>
    [System.NonSerialized]
    public float RoleFallingLimitTime = 0f;
    /// <summary>
    /// True from BulletTime until DelayClose finishes; NextLevel and SetCamera ignore calls during
    /// that time.
    /// </summary>
    [System.NonSerialized]
    public bool InBulletTime = false;

    // 场景摄像机
    [System.NonSerialized]
    public UnityEngine.Camera MainCamera;

    // GunManager岗位
    [System.NonSerialized]
    public Transform DummyMain;

    /// <summary>
    /// Optional: it is found only when CameraMain has a third child, so every use checks it for
    /// null.
    /// </summary>
    private UnityEngine.Camera GunCamera;

    // 特定层所在掩码
    public static int PhysxMaskBoardOutside;
    /// <summary>
    /// Bit masks for raycasts, built with LayerMask.GetMask in Init. ShootRole covers the solid,
    /// boom, break and role layers; CheckGround covers the same set with board in place of role.
    /// </summary>
    public static int PhysxMaskShootRole;
    public static int PhysxMaskCheckGround;
    // 特定层，-1=无
    public static int PhysxSolid;
    /// <summary>
    /// Single layer indices, compared directly with GameObject.layer, as in RegisterProp and
    /// InitRoles.
    /// </summary>
    public static int PhysxBoom;
    public static int PhysxBreak;
    public static int PhysxRole;
    public static int PhysxBullet;
    public static int PhysxOutside;
    public static int PhysxBoard;
    public static int PhysxPassBullet;

    // 是否单例
    public static PhysxConfiguration Instance { get; private set; }

    public int Value { get; set; }

    /// <summary>
    /// The first instance survives scene loads; any later copy is destroyed, and Init runs again on
    /// the surviving instance, so its cameras, the static masks and the manager singletons are
    /// rebuilt against the new scene.
    /// </summary>
    private void Awake() {
        // 1. 仅允许存在一个单例，且不能被销毁
        if (Instance == null) {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        } else {
            Destroy(gameObject);
        }

        Instance.Init();
    }

    #region 配置
    /// <summary>
    /// These defaults hold until LoadLevelConfigure overwrites them from the level table. The Sqr
    /// values are squares, so 9 stands for a magnitude of 3.
    /// </summary>
    [Header("爆炸半径")]
    public float BoomExplosionRange = 20f;
    [Header("爆炸力")]
    public float BoomExplosionForce = 500f;
    [Header("引起爆炸的力平方")]
    public float BoomTriggerForceSqr = 9f;
    [Header("物体破碎的力平方")]
    public float BreakableLimitForceSqr = 4f;
    [Header("角色砸死的最小物体速度平方")]
    public float RoleHeavyLimitForceSqr = 1f;
    [Header("角色离平面最小高度")]
    public float RoleGroundLimitDistance = 0.1f;
    [Header("角色摔死的最小高度")]
    public float RoleFallingLimitDistance = 1f;
    [Header("角色重力")]
    public float RoleFallingGravity = 9.81f;

    /// <summary>
    /// RegisterStatic replaces this with the height of a scene object's OutsideBottom child.
    /// </summary>
    [System.NonSerialized]
    public float UnderOutsideBottom = -1000f;
    [System.NonSerialized]
    public float BulletTimeHitForce = 1000f;
    #endregion

    public Vector3 BulletTimeHitVec() {
        return ShootCamera.transform.forward * BulletTimeHitForce;
    }

    public Vector3 ScreenCenterPos() {
        return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
    }

    /// <summary>
    /// The screen point has z 0, so the world point is at zero distance from the aiming camera
    /// rather than out along the aim line.
    /// </summary>
    public Vector3 ShootCameraScreenPos() {
        return ShootCamera.ScreenToWorldPoint(ScreenCenterPos());
    }

    /// <summary>
    /// Casts from the aiming camera through the screen centre with no length limit. The argument is
    /// used as a bit mask, so pass a mask such as PhysxMaskShootRole, not a layer index. Returns
    /// null, not an empty list, when nothing is hit; otherwise it returns every hit sorted nearest
    /// first, because RaycastAll gives them in no set order.
    /// </summary>
    public System.Collections.Generic.List<RaycastHit> ShootCameraRaycast(int layer) {
        var hits= Physics.RaycastAll(ShootCamera.ScreenPointToRay(ScreenCenterPos()), float.MaxValue, layer);
        if (hits.Length == 0) {
            return null;
        }
        var list = new System.Collections.Generic.List<RaycastHit>();
        foreach (var hit in hits) {
            list.Add(hit);
        }
        list.Sort((RaycastHit hit1, RaycastHit hit2) => {
            return hit1.distance.CompareTo(hit2.distance);
        });
        return list;
    }

    /// <summary>
    /// Needs a CameraControl whose first child holds children named CameraMain, Camera and
    /// DummyMain. Layer values must be computed before InitTestLevels, because it compares objects
    /// against PhysxRole and PhysxBoard. InitTestLevels must also run after the role and balloon
    /// managers exist, because it registers objects with them.
    /// </summary>
    private void Init() {
        // 关卡脚本(相机父物体)
        Transform CameraP = (FindObjectOfType(typeof(CameraControl)) as CameraControl).transform.GetChild(0);
        // 场景摄像头
        Transform CameraT = CameraP.transform.Find("CameraMain");
        MainCamera = CameraT.GetComponent<Camera>();
        // 查找枪支顶点射出的摄像头
        if (CameraT.childCount > 2) {
            // Taken by index, not by name.
            GunCamera = CameraT.GetChild(2).GetComponent<Camera>();
        }
        // 瞄准摄像头
        ShootCamera = CameraP.transform.Find("Camera").GetComponent<Camera>();
        // 枪支脚本会修改它
        DummyMain = CameraP.transform.Find("DummyMain");

        // 特定层
        PhysxMaskBoardOutside = LayerMask.GetMask(PhysxNameBoard, PhysxNameOutside);
        PhysxMaskShootRole = LayerMask.GetMask(PhysxNameSolid, PhysxNameBoom, PhysxNameBreak, PhysxNameRole);
        PhysxMaskCheckGround = LayerMask.GetMask(PhysxNameSolid, PhysxNameBoom, PhysxNameBreak, PhysxNameBoard);
        // 层
        PhysxSolid = LayerMask.NameToLayer(PhysxNameSolid);
        PhysxBoom = LayerMask.NameToLayer(PhysxNameBoom);
        PhysxBreak = LayerMask.NameToLayer(PhysxNameBreak);
        PhysxRole = LayerMask.NameToLayer(PhysxNameRole);
        PhysxBullet = LayerMask.NameToLayer(PhysxNameBullet);
        PhysxOutside = LayerMask.NameToLayer(PhysxNameOutside);
        PhysxBoard = LayerMask.NameToLayer(PhysxNameBoard);
        PhysxPassBullet = LayerMask.NameToLayer(PhysxNamePassBullet);

        // 1. 全局碰撞监听
        CollisionManager.Instance = new CollisionManager();
        // 2.1 角色管理
        PhysxRoleManager.Instance = new PhysxRoleManager();
        BalloonManager.Instance = new BalloonManager();
        // 2.2 道具效果
        PropEffectManager.Instance = new PropEffectManager();
        // 2.3 道具管理
        PropManager.Instance = new PropManager();
        // 3. 命中管理
        ShootDataManager.Instance = new ShootDataManager();
        // 编辑器测试
        InitTestLevels();
        // 4. 子弹管理
        BulletManager.Instance = new BulletManager();
    }

    /// <summary>
    /// Only sets flags; the clearing happens in the next FixedUpdate. It is ignored during bullet
    /// time, but DelayClose calls it again once InBulletTime is false, so a level won by the
    /// bullet-time shot still advances.
    /// </summary>
    public void NextLevel() {
        if (InBulletTime) {
            return;
        }
        next = true;
        clear = true;
    }

    /// <summary>
    /// Every manager is cleared and battle is turned off first, so no FixedUpdate runs against
    /// half-cleared state. The water level goes too: the next level's boards set it anew.
    /// </summary>
    public void ClearLevel() {
        battle = false;
        // float.MaxValue makes the first board the next level registers always become the new
        // minimum.
        BoardWaterLevel = float.MaxValue;
        BulletManager.Instance.ClearLevel();
        BalloonManager.Instance.ClearLevel();
        PhysxRoleManager.Instance.ClearLevel();
        PropEffectManager.Instance.ClearLevel();
        PropManager.Instance.ClearLevel();
        ShootDataManager.Instance.ClearLevel();
        CollisionManager.Instance.ClearLevel();
    }

    /// <summary>
    /// battle is switched on only after LOAD_LEVEL_END has been posted.
    /// </summary>
    public void LoadLevelEnd() {
        NotificationCenter.DefaultCenter().PostNotification("LOAD_LEVEL_END");
        battle = true;
    }

    /// <summary>
    /// NextLevel sets clear and next together. battle gates the per-step manager updates and is
    /// switched on by LoadLevelEnd or InitTestLevels.
    /// </summary>
    bool clear;
    bool next;
    bool battle;

    /// <summary>
    /// A pending clear takes up the whole step, and battle stays off until LoadLevelEnd runs again.
    /// Only the bullet, role, prop and shoot-data managers get a per-step call from this class.
    /// </summary>
    void FixedUpdate() {
        if (clear) {
            clear = false;
            // 清除关卡
            ClearLevel();
            // 请求新的关卡序号
            if (next) {
                next = false;
                NotificationCenter.DefaultCenter().PostNotification("NEXT_BATTLE");
            }
            battle = false;
            return;
        }
        if (battle) {
            BulletManager.Instance.FixedUpdate();
            PhysxRoleManager.Instance.FixedUpdate();
            PropManager.Instance.FixedUpdate();
            ShootDataManager.Instance.FixedUpdate();
        }
    }

    /// <summary>
    /// A level counts as a gold level whenever PropManager reports at least one registered gold.
    /// </summary>
    public bool IsGoldLevel() {
        return PropManager.Instance.GetGoldCount() > 0;
    }

    public int GetGoldCount() {
        return PropManager.Instance.GetGoldCount();
    }

    public int GetRoleCount() {
        return PhysxRoleManager.Instance.GetRoleCount();
    }

    public void RegisterRole(GameObject obj, float mass) {
        PhysxRoleManager.Instance.RigisterRole(obj.transform, mass);
    }

    /// <summary>
    /// Only ids strictly between 1000 and 2000 are read. Such an object must have an OutsideBottom
    /// child, and a later match overwrites the earlier height.
    /// </summary>
    public void RegisterStatic(GameObject obj, int id) {
        // 检验下沉边界，只有场景才会有这类物体
        if ((id > 1000) && (id < 2000)) {
            Transform trans = obj.transform.Find("OutsideBottom");
            UnderOutsideBottom = trans.position.y;
        }
    }

    /// <summary>
    /// Order decides the route: tags come before the layer test. Board-layer objects are not
    /// registered as props; they only lower the water level.
    /// </summary>
    public void RegisterProp(GameObject obj, float mass) {
        if (obj.tag == PhysxTagBalloon) {
            // 找气球
            BalloonManager.Instance.RigisterBalloon(obj.transform, mass);
        } else if (obj.tag == PhysxTagGold) {
            // 找金币
            PropManager.Instance.RegisterGold(obj.transform, mass);
        } else if (obj.layer == PhysxBoard) {
            // 水位高度
            SetBoardWaterLevel(obj.transform);
        } else {
            // 碰撞反弹物体
            PropManager.Instance.RegisterProp(obj.transform, mass);
        }
    }

    #region 编辑器
    /// <summary>
    /// Registers every active root's roles, balloons and boards directly, and starts battle without
    /// LoadLevelEnd. LoadLevelConfigure is not called on this path, so the fall time is derived
    /// from the inspector values.
    /// </summary>
    private void InitTestLevels() {
        ExportLevelId ele = FindObjectOfType(typeof(ExportLevelId)) as ExportLevelId;
        if (ele != null) {
            // 查找关卡所有角色
            InMapEditor = true;
            Scene scene = SceneManager.GetActiveScene();
            foreach (GameObject obj in scene.GetRootGameObjects()) {
                if (obj.activeInHierarchy) {
                    InitRoles(obj.transform);
                    InitBalloons(obj.transform);
                    InitBoard(obj.transform);
                }
            }
            battle = true;
            RoleFallingLimitTime = Mathf.Sqrt(2f * RoleFallingLimitDistance / RoleFallingGravity);
        }
    }

    private void InitBalloons(Transform transform) {
        foreach (FixedJoint joint in transform.GetComponentsInChildren<FixedJoint>()) {
            BalloonManager.Instance.RigisterBalloon(joint);
        }
    }

    /// <summary>
    /// Only Animators on the role layer count. Each is registered with a fixed mass of 10, which
    /// PhysxRole turns into a ratio of 1, so rigidbody masses stay unchanged.
    /// </summary>
    private void InitRoles(Transform transform) {
        // 获取根节点下所有 Animation
        foreach (Animator ani in transform.GetComponentsInChildren<Animator>()) {
            if (ani.gameObject.layer == PhysxRole) {
                PhysxRoleManager.Instance.RigisterRole(ani.transform, 10);
            }
        }
    }

    /// <summary>
    /// CollisionListener serves as the marker; SetBoardWaterLevel keeps the lowest board height.
    /// </summary>
    private void InitBoard(Transform transform) {
        foreach (CollisionListener listener in transform.GetComponentsInChildren<CollisionListener>()) {
            if (listener.gameObject.layer == PhysxBoard) {
                SetBoardWaterLevel(listener.transform);
            }
        }
    }

    #endregion

    /// <summary>
    /// sceneType is the key into the level table. With no row, the physics values keep their
    /// current values, RoleFallingLimitTime is not recomputed, and the camera is bounded to ±1000
    /// on both axes. CameraTouch must be assigned beforehand, because both paths use it.
    /// </summary>
    public void LoadLevelConfigure(int sceneType) {
        float xLow;
        float xHigh;
        float yLow;
        float yHigh;
        LevelPhysxInfoPO data = PropertyManager.GetValue<LevelPhysxInfoPO>(sceneType);
        if (data != null) {
            BoomExplosionRange = data.boomRange;
            BoomExplosionForce = data.boomForce;
            BoomTriggerForceSqr = data.boomTrigger;
            BreakableLimitForceSqr = data.breakForce;
            RoleHeavyLimitForceSqr = data.roleHeavyHit;
            RoleGroundLimitDistance = data.roleGround;
            RoleFallingLimitDistance = data.roleFall;
            RoleFallingGravity = data.roleGravity;
            xLow = data.cameraXLow;
            xHigh = data.cameraXHigh;
            yLow = data.cameraYLow;
            yHigh = data.cameraYHigh;
            // Recomputed because roleFall or roleGravity may have changed; for example, 2 and 9.81
            // give sqrt(0.408), about 0.64 s.
            RoleFallingLimitTime = Mathf.Sqrt(2f * RoleFallingLimitDistance / RoleFallingGravity);
        } else {
            Debug.LogError("请到关卡表添加关卡配置,id=" + sceneType);
            xLow = -1000;
            xHigh = 1000;
            yLow = -1000;
            yHigh = 1000;
        }
        CameraTouch.CameraInitPos(xLow, xHigh, yLow, yHigh);
    }

    #region 水平面

    /// <summary>
    /// Running minimum of the board heights registered for the level, kept by SetBoardWaterLevel.
    /// </summary>
    private float BoardWaterLevel = float.MaxValue;

    /// <summary>
    /// Adds RoleGroundLimitDistance so a role within that margin above the water counts as
    /// grounded; for example, boards at 2 and 0.5 give 0.5 + 0.1 = 0.6.
    /// </summary>
    public float GetBoardWaterLevel() {
        return BoardWaterLevel + RoleGroundLimitDistance;
    }

    private void SetBoardWaterLevel(Transform transform) {
        float y = transform.position.y;
        if (BoardWaterLevel > y) {
            BoardWaterLevel = y;
        }
    }
    #endregion

    #region 子弹时间
    private void BulletUseMesh(bool use) {
        if (BulletObject != null) {
            MeshRenderer r = BulletObject.GetComponent<MeshRenderer>();
            if (r != null) {
                r.enabled = use;
            }
        }
    }

    /// <summary>
    /// Treats the bullet's first child as its trail and toggles that whole object.
    /// </summary>
    private void BulletUseTail(bool use) {
        if (BulletObject != null) {
            if (BulletObject.transform.childCount > 0) {
                BulletObject.transform.GetChild(0).gameObject.SetActive(use);
            }
        }
    }

    /// <summary>
    /// Leaves BulletObject set, so the camera keeps following the hidden bullet.
    /// </summary>
    public void BulletHideMesh() {
        BulletUseTail(false);
        BulletUseMesh(false);
    }

    /// <summary>
    /// Non-null only during bullet time; while it is set, LateUpdate moves the aiming camera after
    /// it.
    /// </summary>
    private GameObject BulletObject;
    /// <summary>
    /// Captured from the aiming camera's axes when bullet time starts, then held fixed while the
    /// bullet moves.
    /// </summary>
    private Vector3 BulletCameraUp;
    private Vector3 BulletCameraBack;
    private Quaternion CameraRotBack;

    /// <summary>
    /// With aim true only the aiming camera renders; with false the main and gun cameras render.
    /// Calls are ignored during bullet time so the bullet view cannot be switched away.
    /// </summary>
    public void SetCamera(bool aim) {
        if (InBulletTime) {
            return;
        }
        _setCamera(aim);        
    }

    private void _setCamera(bool aim) {
        ShootCamera.enabled = aim;
        MainCamera.enabled = !aim;
        if (GunCamera != null) {
            GunCamera.enabled = !aim;
        }
    }

    /// <summary>
    /// The offsets are captured before BulletTimeStart pitches the camera, so they follow the axes
    /// from before the tilt.
    /// </summary>
    public void BulletTime(GameObject bullet) {
        if (InMapEditor) {
            return;
        }
        AudioManager.PlaySound(SoundId.sound_bullet_time_start, 0);
        InBulletTime = true;
        // 显示子弹,开启尾翼
        BulletObject = bullet;
        BulletUseMesh(true);
        BulletUseTail(true);
        // 摄像机
        BulletCameraBack = ShootCamera.transform.forward * ConstantsInfoStatic.BtCameraBack;
        BulletCameraUp = ShootCamera.transform.up * ConstantsInfoStatic.BtCameraUp;
        BulletTimeStart();
        // 道具停止动画
        PropManager.Instance.BulletTime();
        BalloonManager.Instance.BulletTime();
        // 角色动画暂停
        PhysxRoleManager.Instance.BulletTime();
        NotificationCenter.DefaultCenter().PostNotification("BULLET_TIME", true);
    }

    /// <summary>
    /// Clearing BulletObject stops LateUpdate's follow at once. The camera switch and the
    /// InBulletTime reset wait one second in DelayClose.
    /// </summary>
    public void ResumeTime() {
        BulletObject = null;
        StartCoroutine(DelayClose());
        // 道具开始动画
        PropManager.Instance.ResumeTime();
        BalloonManager.Instance.ResumeTime();
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or shrinks this
    /// delay. NextLevel is called after InBulletTime is cleared, so that call is not ignored.
    /// </summary>
    System.Collections.IEnumerator DelayClose() {
        yield return new WaitForSeconds(1);
        BulletTimeEnd();
        InBulletTime = false;
        NotificationCenter.DefaultCenter().PostNotification("BULLET_TIME", false);
        NextLevel();
    }

    /// <summary>
    /// Adds the pitch and field-of-view offsets. BulletTimeEnd subtracts the same field of view and
    /// restores the saved rotation, so the two must run in pairs.
    /// </summary>
    private void BulletTimeStart() {
        CameraRotBack = ShootCamera.transform.rotation;
        Vector3 euler = CameraRotBack.eulerAngles;
        euler.x += ConstantsInfoStatic.BtCameraPitch;
        ShootCamera.transform.rotation = Quaternion.Euler(euler);
        ShootCamera.fieldOfView += ConstantsInfoStatic.BtCameraViewField;
        _setCamera(true);
        SingleMonoBase<GunManager>.GetInstance().GunActive(false);
    }

    private void BulletTimeEnd() {
        _setCamera(false);
        ShootCamera.transform.rotation = CameraRotBack;
        ShootCamera.fieldOfView -= ConstantsInfoStatic.BtCameraViewField;
        SingleMonoBase<GunManager>.GetInstance().GunActive(true);
    }

    /// <summary>
    /// Places the aiming camera behind the bullet by BulletCameraBack and above it by
    /// BulletCameraUp, using the bullet's position for this frame.
    /// </summary>
    private void LateUpdate() {
        if (BulletObject != null) {
            Vector3 bulletPos = BulletObject.transform.position;
            ShootCamera.transform.position = bulletPos - BulletCameraBack + BulletCameraUp;
        }
    }
    #endregion

    #region 射手位置
    public void SingleShotRelease() {
        CameraTouch.SingleShotRelease();
    }

    /// <summary>
    /// Nothing in this class assigns CameraTouch; it must be set before LoadLevelConfigure or
    /// SingleShotRelease is called.
    /// </summary>
    [System.NonSerialized]
    public UnityEngine.Camera ShootCamera;
    [System.NonSerialized]
    public CameraDrag CameraTouch;
    #endregion

}
