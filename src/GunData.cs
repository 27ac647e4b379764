/*
 * Builds a gun's runtime stats from its GunInfoPO config and the player's upgrade values in
 * UserDataManager; if the config has no entry for the id, the field defaults stand.
 */
using UnityEngine;

/// <summary>
/// 枪的属性文件
/// </summary>
public class GunData {

    /// <summary>
    /// 枪的id
    /// </summary>
    public int gunId;

    /// <summary>
    /// 攻击力,随等级增加
    /// </summary>
    public float atk = 1f;

	public int Fireturn = 1;

	public int capacity = 1;

	public int capacityMax = 1;

	public int motility = 1;

    /// <summary>
    /// 装弹沿迟
    /// </summary>
    public float loadRetard;

    /// <summary>
    /// 装弹速度
    /// </summary>
    public float loadSpeed = 1f;
    public GunInfoPO info;
    public GunType type;

    public SoundId sound_gun_charge;
    public SoundId sound_gun_fire;
	public GunData(int id)
	{
		gunId = id;
        info = PropertyManager.GetValue<GunInfoPO>(id);
        if (info != null)
        {
            type = (GunType)info.type;
            atk = UserDataManager.GetGunAttr(id, GunAttrType.atk);
            // The magazine starts full: capacity and capacityMax take the same upgraded value,
            // cast down from float.
            capacityMax = capacity = (int)UserDataManager.GetGunAttr(id, GunAttrType.capacity);
            motility = (int)UserDataManager.GetGunAttr(id, GunAttrType.motility);
            // Load speed comes from config only, not from player upgrades.
            loadSpeed = info.loadSpeed;
            sound_gun_charge = (SoundId)info.sound_gun_charge;
            sound_gun_fire = (SoundId)info.sound_gun_fire;
            
        }

	}
}
