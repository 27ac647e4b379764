/*
 * Holds tunable game numbers as a protobuf-net contract. Each field has a tag for serialization
 * and an initializer that stays in place when the loaded data omits that field. Init stores one
 * instance in a static field, and every static property reads through it. Init must therefore run
 * on a loaded or constructed object before any property is read; an earlier read throws
 * NullReferenceException. A later Init swaps in all values at once.
 */
using ProtoBuf;

[ProtoContract]
public class ConstantsInfoStatic
{
    /// <summary>
    /// Tag numbers identify fields in the serialized data. Changing or reusing one makes existing
    /// data load into the wrong field or be skipped.
    /// </summary>
    [ProtoMember(1)]
    public float addTryRocketValue = 20f;
    [ProtoMember(2)]
    public float levelAwardGoldA = 50f;
    /// <summary>
    /// The A, B and C values of each group are separate settings, each with its own getter; nothing
    /// in this class combines them.
    /// </summary>
    [ProtoMember(3)]
    public float levelAwardGoldB = 0.7f;

    [ProtoMember(4)]
    public float levelAwardGoldC = 50f;

    /// <summary>
    /// Defaults for this group are 4, 1 and 550; the integer literal 550 is stored as 550.0.
    /// </summary>
    [ProtoMember(5)]
    public float levelMonsterLifeA = 4f;

    [ProtoMember(6)]
    public float levelMonsterLifeB = 1f;
    [ProtoMember(7)]
    public float levelMonsterLifeC = 550;

    [ProtoMember(8)]
    public float levelOneGoldA = 20f;

    [ProtoMember(9)]
    public float levelOneGoldB = 0.7f;

    [ProtoMember(10)]
    public float levelOneGoldC = 20f;

    [ProtoMember(11)]
    public float gunDamageA = 5;

    [ProtoMember(12)]
    public float gunDamageB = 1f;

    /// <summary>
    /// No initializer, so the value is 0 unless the loaded data sets tag 13.
    /// </summary>
    [ProtoMember(13)]
    public float gunDamageC;

    [ProtoMember(14)]
    public float gunDamageGoldA = 5;

    [ProtoMember(15)]
    public float gunDamageGoldB = 1.5f;

    [ProtoMember(16)]
    public float gunDamageGoldC = 55;

    [ProtoMember(17)]
    public float offlineAwardA = 50;

    [ProtoMember(18)]
    public float offlineAwardB = 1f;

    [ProtoMember(19)]
    public float offlineAwardC = 500;

    [ProtoMember(20)]
    public float offlineAwardGoldA = 2;

    [ProtoMember(21)]
    public float offlineAwardGoldB = 1.5f;

    [ProtoMember(22)]
    public float offlineAwardGoldC = 48;

    /// <summary>
    /// Default range is 3 to 120; nothing here checks that the minimum stays below the maximum.
    /// </summary>
    [ProtoMember(23)]
    public int offlineminTime = 3;
    [ProtoMember(24)]
    public int offlineMaxTime = 120;
    /// <summary>
    /// Default 2, stored as an int like the other counts in this contract.
    /// </summary>
    [ProtoMember(25)]
    public int tryGunNum = 2;

    /// <summary>
    /// 子弹速度
    /// </summary> 
    [ProtoMember(26)]
    public float btBulletSpeed = 50f;

    /// <summary>
    /// 当子弹离目标小于这个距离时,置为可命中状态
    /// </summary> 
    [ProtoMember(27)]
    public float btBulletDistance = 5f;

    /// <summary>
    /// 子弹炸开后的飞行速度
    /// </summary> 
    [ProtoMember(28)]
    public float btBulletReachSpeed = 5f;

    /// <summary>
    /// 子弹大小
    /// </summary> 
    [ProtoMember(29)]
    public float btBulletScale = 18f;
    [ProtoMember(30)]
    public float btArrowScale = 5;

    /// <summary>
    /// 子弹旋转速度
    /// </summary> 
    [ProtoMember(31)]
    public float btBulletRotSpeed = 300f;

    /// <summary>
    /// 子弹炸开后Y的飞行速度
    /// </summary> 
    [ProtoMember(32)]
    public float btBulletPitch = -5f;

    /// <summary>
    /// 相机后退距离
    /// </summary> 
    [ProtoMember(33)]
    public float btCameraBack = 15f;
    [ProtoMember(34)]
    public float btCameraUp = 2;

    /// <summary>
    /// 相机水平视野
    /// </summary> 
    [ProtoMember(35)]
    public float btCameraViewField = 13f;

    /// <summary>
    /// 相机俯仰角度
    /// </summary> 
    [ProtoMember(36)]
    public float btCameraPitch = 5f;

    [ProtoMember(37)]
    public float bossLifeRatio = 10f;

    [ProtoMember(38)]
    public float gunShowTimeLag = 8f;

    /// <summary>
    /// IsRequired makes protobuf-net always write this bool. Without it, false equals the implicit
    /// default and is left out, so reading would keep the initializer true.
    /// </summary>
    [ProtoMember(39, IsRequired = true)]
    public bool isOpenForceVideoLevel = true;

    /// <summary>
    /// Defaults are 15 and 5; this class only stores and returns them.
    /// </summary>
    [ProtoMember(40)]
    public int forceVideoLevel = 15;
    [ProtoMember(41)]
    public int forceVideoLoopLevel = 5;

    /// <summary>
    /// Default text used when the data carries no value for tag 42.
    /// </summary>
    [ProtoMember(42)]
    public string tutorial_first_win = "点击升级，过关更轻松！";

    /// <summary>
    /// Both default to 3, but they are read through separate properties, so either one can change
    /// alone.
    /// </summary>
    [ProtoMember(43)]
    public int levelRedPacketVideoStart = 3;

    [ProtoMember(44)]
    public int levelRedPacketVideoLoop = 3;

    /// <summary>
    /// Three timing floats end the contract, with defaults 2.5, 2 and 1.
    /// </summary>
    [ProtoMember(45)]
    public float nextBtnDelayTime = 2.5f;

    [ProtoMember(46)]
    public float redPacketNextBtnShowTime = 2f;

    [ProtoMember(47)]
    public float singleShotDelayTime = 1f;

    /// <summary>
    /// Shared instance set by Init; a second Init replaces it.
    /// </summary>
    private static ConstantsInfoStatic instance;

    /// <summary>
    /// Every static property below reads the object stored here.
    /// </summary>
    public void Init()
    {
        instance = this;
    }

    /// <summary>
    /// Each property reads the field of the current instance with no null check and no caching, so
    /// values follow whichever object Init last stored.
    /// </summary>
    public static float AddTryRocketValue
    {
        get
        {
            return instance.addTryRocketValue;
        }
    }

    public static float LevelAwardGoldA
    {
        get
        {
            return instance.levelAwardGoldA;
        }
    }

    public static float LevelAwardGoldB
    {
        get
        {
            return instance.levelAwardGoldB;
        }
    }

    public static float LevelAwardGoldC
    {
        get
        {
            return instance.levelAwardGoldC;
        }
    }

    public static float LevelMonsterLifeA
    {
        get
        {
            return instance.levelMonsterLifeA;
        }
    }

    public static float LevelMonsterLifeB
    {
        get
        {
            return instance.levelMonsterLifeB;
        }
    }

    public static float LevelMonsterLifeC
    {
        get
        {
            return instance.levelMonsterLifeC;
        }
    }

    public static float LevelOneGoldA
    {
        get
        {
            return instance.levelOneGoldA;
        }
    }

    public static float LevelOneGoldB
    {
        get
        {
            return instance.levelOneGoldB;
        }
    }

    public static float LevelOneGoldC
    {
        get
        {
            return instance.levelOneGoldC;
        }
    }

    public static float GunDamageA
    {
        get
        {
            return instance.gunDamageA;
        }
    }

    public static float GunDamageB
    {
        get
        {
            return instance.gunDamageB;
        }
    }

    /// <summary>
    /// Returns 0 with default data, since gunDamageC has no initializer.
    /// </summary>
    public static float GunDamageC
    {
        get
        {
            return instance.gunDamageC;
        }
    }

    public static float GunDamageGoldA
    {
        get
        {
            return instance.gunDamageGoldA;
        }
    }
    public static float GunDamageGoldB
    {
        get
        {
            return instance.gunDamageGoldB;
        }
    }
    public static float GunDamageGoldC
    {
        get
        {
            return instance.gunDamageGoldC;
        }
    }

    public static float OfflineAwardA
    {
        get
        {
            return instance.offlineAwardA;
        }
    }

    public static float OfflineAwardB
    {
        get
        {
            return instance.offlineAwardB;
        }
    }

    public static float OfflineAwardC
    {
        get
        {
            return instance.offlineAwardC;
        }
    }

    public static float OfflineAwardGoldA
    {
        get
        {
            return instance.offlineAwardGoldA;
        }
    }
    public static float OfflineAwardGoldB
    {
        get
        {
            return instance.offlineAwardGoldB;
        }
    }

    public static float OfflineAwardGoldC
    {
        get
        {
            return instance.offlineAwardGoldC;
        }
    }
    public static int OfflineminTime
    {
        get
        {
            return instance.offlineminTime;
        }
    }
    public static int OfflineMaxTime
    {
        get
        {
            return instance.offlineMaxTime;
        }
    }
    public static int TryGunNum
    {
        get
        {
            return instance.tryGunNum;
        }
    }

    /// <summary>
    /// 子弹基准速度
    /// </summary>
    public static float BtBulletSpeed
    {
        // The getters from here to BtCameraPitch read the bt bullet and camera fields tagged 26 to
        // 36.
        get
        {
            return instance.btBulletSpeed;
        }
    }

    /// <summary>
    /// 当子弹离目标小于这个距离时,置为可命中状态
    /// </summary>
    public static float BtBulletDistance
    {
        get
        {
            return instance.btBulletDistance;
        }
    }

    /// <summary>
    /// 子弹炸开后的飞行速度
    /// </summary>
    public static float BtBulletReachSpeed
    {
        get
        {
            return instance.btBulletReachSpeed;
        }
    }

    /// <summary>
    /// 子弹大小
    /// </summary>
    public static float BtBulletScale
    {
        get
        {
            return instance.btBulletScale;
        }
    }
    public static float BtArrowScale
    {
        get
        {
            return instance.btArrowScale;
        }
    }

    /// <summary>
    /// 子弹旋转速度
    /// </summary>
    public static float BtBulletRotSpeed
    {
        get { return instance.btBulletRotSpeed; }
    }

    /// <summary>
    /// 子弹炸开后Y的飞行速度
    /// </summary>
    public static float BtBulletPitch
    {
        get { return instance.btBulletPitch; }
    }

    /// <summary>
    /// 相机后退距离
    /// </summary>
    public static float BtCameraBack
    {
        get { return instance.btCameraBack; }
    }
    public static float BtCameraUp
    {
        get { return instance.btCameraUp; }
    }

    /// <summary>
    /// 相机水平视野
    /// </summary>
    public static float BtCameraViewField
    {
        get { return instance.btCameraViewField; }
    }

    /// <summary>
    /// 相机俯仰角度
    /// </summary>
    public static float BtCameraPitch
    {
        get { return instance.btCameraPitch; }
    }

    public static float BossLifeRatio
    {
        get
        {
            return instance.bossLifeRatio;
        }
    }

    public static float GunShowTimeLag
    {
        get
        {
            return instance.gunShowTimeLag;
        }
    }

    /// <summary>
    /// Because the field is required, a stored false comes back as false here.
    /// </summary>
    public static bool IsOpenForceVideoLevel
    {
        get
        {
            return instance.isOpenForceVideoLevel;
        }
    }

    public static int ForceVideoLevel
    {
        get
        {
            return instance.forceVideoLevel;
        }
    }

    public static int ForceVideoLoopLevel
    {
        get
        {
            return instance.forceVideoLoopLevel;
        }
    }
    /// <summary>
    /// Returns the default string unless the loaded data set tag 42.
    /// </summary>
    public static string Tutorial_first_win
    {
        get
        {
            return instance.tutorial_first_win;
        }
    }

    public static int LevelRedPacketVideoStart
    {
        get
        {
            return instance.levelRedPacketVideoStart;
        }
    }
    public static int LevelRedPacketVideoLoop
    {
        get
        {
            return instance.levelRedPacketVideoLoop;
        }
    }
    public static float NextBtnDelayTime
    {
        get
        {
            return instance.nextBtnDelayTime;
        }
    }
    public static float RedPacketNextBtnShowTime
    {
        get
        {
            return instance.redPacketNextBtnShowTime;
        }
    }
    /// <summary>
    /// Reads tag 47, the highest tag in use; a new setting needs a tag number not yet taken.
    /// </summary>
    public static float SingleShotDelayTime
    {
        get
        {
            return instance.singleShotDelayTime;
        }
    }
}
