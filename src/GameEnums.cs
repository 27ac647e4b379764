/// <summary>
/// 游戏阶段；Max 表示还没设置
/// </summary>
public enum GameState
{
    Main,
    Battle,
    Max
}

/// <summary>
/// 货币，值是 Currency.value 的下标
/// </summary>
public enum CurrencyType
{
    gold = 0
}

/// <summary>
/// 成就，值是 AchievementInfoPO 的 id（从 1 开始）
/// </summary>
public enum AchievementType
{
    RoleShot = 1,
    RoleShotHead = 2,
    RocketKillRole = 3,
    BallonShot = 4,
    BoomShot = 5,
    BreakableShot = 6,
    GoldenShot = 7,
    GoldGain = 8,
    PassLevel = 9,
    UnlockGun = 10
}

/// <summary>
/// 新手引导，值是 UserData.tutorialDatas 的下标
/// </summary>
public enum TutorialType
{
    First_Win_Update = 0,
    First_Try_RPG = 1,
    First_Get_Hongbao = 2
}

/// <summary>
/// 敌人移动方式，存在关卡文件里
/// </summary>
public enum RoleMoveType
{
    walk = 0,
    run = 1,
    downWalk = 2
}

/// <summary>
/// 敌人路径类型，存在关卡文件里
/// </summary>
public enum RolePathType
{
    none = 0,
    loop = 1,
    hover = 2,
    oneway = 3
}

/// <summary>
/// 枪械状态：锁定 -> 解锁中 -> 待领取 -> 已拥有（存档里是数字，Owned 必须是 0）
/// </summary>
public enum GunDataType
{
    Owned = 0,
    Lock = 1,
    UnLockThe = 2,
    Unclaimed = 3
}

/// <summary>
/// 枪械属性，值是 UserGun.attr 的键
/// </summary>
public enum GunAttrType
{
    atk = 1,
    capacity = 2,
    motility = 3
}

/// <summary>
/// 音效，值是 SoundInfoPO 的 id
/// </summary>
public enum SoundId
{
    sound_ui_hitRatio1 = 1,
    sound_ui_hitRatio2 = 2,
    sound_ui_kill2 = 3,
    sound_ui_kill3 = 4,
    sound_ui_kill4 = 5,
    sound_ui_baotou = 6,
    sound_ui_win = 7,
    home_bgm = 8,
    sound_ui_click = 9,
    battle_bgm = 10,
    sound_bullet_time_start = 11,
    sound_die_role = 12
}
