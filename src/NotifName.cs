/// <summary>
/// 拷贝git上的通知名，以多人沟通无隔阂
/// </summary>
public class NotifName {

    /// <summary>
    /// PostNotification receives the string value, not the constant's name, so two constants must
    /// not share a value.
    /// </summary>
    public const string UI_GET_NEW_GUN = "ui_get_new_gun";
    public const string UI_UPDATE_CURRENCY = "update_currency";

    public const string UI_ADD_TRY_ROCKET_P = "UI_ADD_TRY_ROCKET_P";

    //更新加载界面
    public const string UPDATE_LOADING = "update_loading";
    public const string AUDIO_UPDATE_OFF = "AUDIO_UPDATE_OFF";

    public const string GAME_START = "GAME_START";
    public const string KILL_ENMEY = "kill_enemey";
    public const string HIT_ENEMY = "hit_enemy";
    public const string NEXT_BATTLE = "NEXT_BATTLE";
    public const string DEBUG_NEXT_BATTLE = "DEBUG_NEXT_BATTLE";
    public const string LOAD_LEVEL_END = "LOAD_LEVEL_END";
    public const string CHANGE_GUN = "CHANGE_GUN";
    public const string SHOOT_BULLET = "SHOOT_BULLET";
    public const string GUN_SHOW = "GUN_SHOW";
    public const string RESET_BULLETCOUNT = "RESET_BULLETCOUNT";
    public const string RESET_BULLET_END = "RESET_BULLET_END";          //重置子弹结束
    public const string UI_SET_RAD_ALLMONEY = "UI_SET_RAD_ALLMONEY";    //设置红包总额

    public const string CAMERA_AIMING_OPEN = "CAMERA_AIMING_OPEN";
    public const string CAMERA_AIMING_CLOSE = "CAMERA_AIMING_CLOSE";

    public const string BULLET_TIME = "BULLET_TIME";

    /// <summary>
    /// Posted by AchievementUtils when an entry becomes claimable and after every claim.
    /// </summary>
    public const string ACHIEVEMENT_STATE = "ACHIEVEMENT_STATE";

    /// <summary>
    /// Named TUTORIAL_UPDATE but carries the value "TUTORIAL_OPEN".
    /// </summary>
    public const string TUTORIAL_UPDATE = "TUTORIAL_OPEN";
    public const string TUTORIAL_UI = "TUTORIAL_UI";

    /// <summary>
    /// Named REFRESH_MAIN_RED_HOT but carries the value "REFRESH_RED_HOT".
    /// </summary>
    public const string REFRESH_MAIN_RED_HOT = "REFRESH_RED_HOT";
}
