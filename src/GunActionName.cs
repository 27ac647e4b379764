using UnityEngine;

/// <summary>
/// 枪的动画管理
/// </summary>
public class GunActionName {
    /// <summary>
    /// 待机
    /// </summary>
    public const string idle = "gun_idle";
    /// <summary>
    /// 上子弹
    /// </summary>
    public const string loading = "gun_loading";
    /// <summary>
    /// 出场表演
    /// </summary>
    public const string show = "gun_show";
    /// <summary>
    /// 开镜
    /// </summary>
    public const string aiming = "open_aim";
    /// <summary>
    /// 隐藏子弹
    /// </summary>
    public const string hide_bullet = "hide_bullet";
}
