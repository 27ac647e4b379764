/*
 * Holds the active RoleControl components as a singleton and passes group commands to each of
 * them: resetting life, hiding status bars, and starting or stopping movement. CreateStateRoot
 * builds a role's status bar from a prefab and fills the UI fields that RoleControl uses for life
 * and damage numbers.
 */
using System.Collections.Generic;

using UnityEngine;

// 玩家管理类
public class RoleManager : SingleBase<RoleManager>
{
    /// <summary>
    /// Filled from outside through Roles; Clear only empties the list and does not destroy the
    /// roles.
    /// </summary>
    List<RoleControl> roles = new List<RoleControl>();

    public List<RoleControl> Roles
    {
        get
        {
            return roles;
        }
        set
        {
            roles = value;
        }
    }

    public void ResetRoleLife()
    {
        // Boss life is the level's base life times BossLifeRatio; with 100 life and a ratio of 3,
        // a boss gets 300. InitRoleLife refills each role to its maximum.
        float life = SingleBase<LevelDataManager>.Instance().GetEenemyALife();
        float bossLife = life * ConstantsInfoStatic.BossLifeRatio;
        Roles.ForEach(temp => temp.InitRoleLife(life, bossLife));
    }

    public void HideLifeBar()
    {
        Roles.ForEach(temp => temp.HideLifeBar());
    }

    public void StartMove()
    {
        Roles.ForEach(temp => temp.StartMove());
    }

    public void StopMove()
    {
        Roles.ForEach(temp => temp.StopMove());
    }

    public void Clear()
    {
        roles.Clear();
    }

    //角色状态栏
    public static void CreateStateRoot(RoleControl role)
    {
        // Expects Offset, Offset_1, clip_life and hbao at these paths. The Hbao icon starts
        // hidden, so only SetHBUIActive shows it.
        GameObject stateBar = ResDataManager.SpwanSingle(Global.RES_ID_STATE_BAR, role.transform);
        stateBar.transform.localPosition = Vector3.zero;
        stateBar.transform.localScale = new Vector3(1, 1, 1);

        role.UIparent = stateBar.transform.Find("Offset");
        role.UIparent.forward = GunManager.Forward;

        role.LifeUIparent = role.UIparent.Find("Offset_1");
        Transform lifeClip = role.LifeUIparent.Find("clip_life");
        role.LifeUISpr = lifeClip.GetComponent<tk2dClippedSprite>();

        Transform hbao = role.LifeUIparent.Find("hbao");
        role.HbaoUISpr = hbao.GetComponent<tk2dClippedSprite>();
        role.HbaoUISpr.gameObject.SetActive(false);
    }
}
