/*
 * Loads, holds and saves player state in PlayerPrefs as JSON. There are three records: UserData, a
 * Currency array and the completed level pages, each stored under its type name plus newEditionId.
 * The static User property runs Init lazily on first access, and the static helpers for trial
 * guns, rocket progress, damage and earnings formulas, gun records and currency all work on that
 * singleton. Currency changes stay in memory until SaveCurrency or SaveAllData. Changes the UI
 * shows are announced through NotificationCenter.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;
using UnityEngine;
using System.Runtime.Serialization;
using System.Collections;

/*
 * 玩家数据管理
 */
public class UserDataManager:SingleBase<UserDataManager>
{
	/*记录新版本号，每次需要数据重置时加1
	* 应该清零字段 : 每周任务，暂无其他
	*/
	private string newEditionId = "";

	private UserData _userData;
	private Currency _currency;
	private CompleteLevel _completeLevel;

	public const int DEF_GUN = 101;

	/// <summary>
	/// A missing key yields a default object. The first gun is unlocked when no unlock is set, and
	/// the page and trial-gun lists are reset on every start.
	/// </summary>
	public void Init(){
		_userData = DataRead<UserData> ();
		_currency = DataRead<Currency> ();
		_completeLevel = DataRead<CompleteLevel>();

		//第一把枪
		if (_userData.unlockGun.unLockGunId == -1) {
			SingleBase<GunDataManager>.Instance ().NewUnLockGun ();
		}

		_userData.page = 0;  

		_userData.tryGunId.Clear ();
		_userData.tryGunCapacity.Clear ();

		AchievementUtils.Init ();
	}
		
	#region 试枪
	public static void AddTryGun(int gunId)
	{
		int capcity = PropertyManager.GetValue <GunInfoPO> (gunId).capacity;

		// A gun already on trial only has its capacity refilled, and no CHANGE_GUN is posted.
		if (User.tryGunId.Contains (gunId)) {
			for (int i = 0; i < User.tryGunId.Count; i++) {
				if (User.tryGunId [i] == gunId) {
					User.tryGunCapacity [i] = capcity;	
					break;
				}
			}
			return;
		}

		// tryGunId and tryGunCapacity are parallel lists: the same index refers to the same gun.
		User.tryGunId.Add (gunId);
		User.tryGunCapacity.Add (capcity);

		//修改枪械信息
		ArrayList data = new ArrayList ();
		data.Add (gunId);
		data.Add (capcity);
		NotificationCenter.DefaultCenter().PostNotification("CHANGE_GUN", data);
	}
	#endregion

	#region 试用火箭炮
	public static void AddTryRocket( float value = 0f )
	{
		// A value of zero means the default step is used; progress is capped at 100, e.g. 95 plus
		// 10 becomes 100.
		User.tryRocketProgress += (value == 0f ? ConstantsInfoStatic.AddTryRocketValue : value);
		if (User.tryRocketProgress > 100f) {
			User.tryRocketProgress = 100f;
		}

		NotificationCenter.DefaultCenter().PostNotification("UI_ADD_TRY_ROCKET_P");
	}

	public static bool CanTryRocket()
	{
		return GetTryRocket() >= 100;
	}

	public static float GetTryRocket()
	{
		return User.tryRocketProgress;
	}

	public static void ResetTryRocket()
	{
		User.tryRocketProgress = 0;
	}
	#endregion

	/// <summary>
	/// The first read runs Init, which loads all saved data.
	/// </summary>
	public static UserData User{
		get{ 
			if ( SingleBase<UserDataManager>.Instance()._userData == null) {
				SingleBase<UserDataManager>.Instance ().Init ();
			} 
			return SingleBase<UserDataManager>.Instance ()._userData;
		}

	}

	/// <summary>
	/// 获取当前主角使用枪ID
	/// </summary>
	/// <returns>The curr gun identifier.</returns>
	public static int GetCurGunId(){
		return User.curGunId;
	}

	#region action gun
	public static float GetBaseDamage(){
		// Uses level minus one, so at atkLevel 1 GetDamage receives 0 and returns 0;
		// GetUIBaseDamage passes the level itself.
		return GetDamage (User.atkLevel - 1);
	}

	public static float GetUIBaseDamage()
	{
		return GetDamage (User.atkLevel);
	}
		
	public static int GetUpgreadDamageCost(){
		return GetUpgreadDamageCost (User.atkLevel);
	}
		
	private static int GetUpgreadDamageCost(int level){
		// Cost is GunDamageGoldA times level to the power GunDamageGoldB, plus GunDamageGoldC,
		// truncated to int.
		return (int)(ConstantsInfoStatic.GunDamageGoldA * Mathf.Pow (level, ConstantsInfoStatic.GunDamageGoldB) + ConstantsInfoStatic.GunDamageGoldC);
	}

	private static float GetDamage(int level){
		// Level zero returns 0 instead of evaluating the formula.
		if (level == 0) {
			return 0;
		}
		return ConstantsInfoStatic.GunDamageA * Mathf.Pow (level, ConstantsInfoStatic.GunDamageB) + ConstantsInfoStatic.GunDamageC;
	}
	#endregion

	#region Offline Earnigs
	public static int GetBaseEarnigs(){
		return (int)GetEarnigs (User.earningsLevel);
	}

	public static float GetEarnigs(int level){
		// Uses level minus one, so at level 1 the power term is 0 raised to OfflineAwardB, which
		// is 0 for a positive exponent and leaves OfflineAwardC.
		return ConstantsInfoStatic.OfflineAwardA * Mathf.Pow (level - 1, ConstantsInfoStatic.OfflineAwardB) + ConstantsInfoStatic.OfflineAwardC;
	}

	public static int GetUpgreadEarnigsCost(){
		int level = User.earningsLevel;
		return (int)(ConstantsInfoStatic.OfflineAwardGoldA * Mathf.Pow(level,ConstantsInfoStatic.OfflineAwardGoldB) + ConstantsInfoStatic.OfflineAwardGoldC);
	}
	#endregion

	#region Level Config
	/// <summary>
	/// 标记通关关卡
	/// </summary>
	/// <param name="level">Level.</param>
	public void CompleteLevelPage(int level,int page){
		// Adds and saves the page only when it is new; repeat calls write nothing.
		HashSet<int> pages;
		if (!_completeLevel.data.TryGetValue (level, out pages)) {
			pages = new HashSet<int> ();
			_completeLevel.data.Add (level, pages);
		}	
		if (!pages.Contains (page)) {
			pages.Add (page);
			DataSave<CompleteLevel> (_completeLevel);
		}
	}


	/// <summary>
	/// 是否通关关卡
	/// </summary>
	/// <returns><c>true</c>, if level was iscompleted, <c>false</c> otherwise.</returns>
	/// <param name="level">Level.</param>
	public bool isCompleteLevelPage(int level,int page){
		HashSet<int> pages;
		if (!_completeLevel.data.TryGetValue (level, out pages)) {
			return false;
		}
		if (!pages.Contains (page)) {
			return false;
		}
		return true;
	}
	#endregion


	#region gun data property
	public static UserGun GetGunData(int id){
		UserGun gun;

		// A missing record is built from the gun's config: attributes are keyed from 1 in defLevel
		// order, color 1 is set, and only DEF_GUN starts Owned. The record is added to User.guns
		// but not saved here.
		if (!User.guns.TryGetValue (id, out gun)) {
			gun = new UserGun();
			GunInfoPO data = PropertyManager.GetValue<GunInfoPO>(id);

			int index = 0;
			foreach( int defLevel in data.defLevel) {
				gun.attr.Add(index + 1, defLevel);
				index++;
			}
			gun.color.Add (1);

			if (id == DEF_GUN) {
				gun.type = GunDataType.Owned;
			}
			User.guns.Add (id, gun);
		}

		return gun;
	}
		
	/// <summary>
	/// 获取枪属性
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="type">Type.</param>
	public static float GetGunAttr(int id, GunAttrType type){
		// Atk and capacity come from the gun config; any other type returns motility.
		UserGun gun = UserDataManager.GetGunData(id);
		GunInfoPO info = PropertyManager.GetValue<GunInfoPO>(id);

		int attr = gun.attr [(int)type];

		if (type == GunAttrType.atk) {
			return info.atk;
		} else if (type == GunAttrType.capacity) {
			return info.capacity;
		} else {
			return info.motility;
		}
	}

	public static void SetOwnedGun(int id)
	{
		UserGun gun = GetGunData (id);
		//单独统计枪械的积分
		if (gun.type != GunDataType.Owned && id < Global.RES_ID_ROCKET) {
			AchievementUtils.UpdateTimes (AchievementType.UnlockGun, 1);
		}
		gun.type = GunDataType.Owned;
		SaveUser ();
		NotificationCenter.DefaultCenter().PostNotification("REFRESH_RED_HOT");
	}
		
	public static void SetSelectGun(int id){
		User.curGunId = id;
		SaveUser ();
	}

	/// <summary>
	/// Records a kill for the currently held gun, plus a head shot when asked, and saves at once.
	/// </summary>
	public static void AddCurrGunKillNumber(bool shotInHead = false)
	{
		UserGun gun = GetGunData (SingleMonoBase<GunManager>.GetInstance ().GetCurrGun ().data.gunId);
		if( gun != null)
		{
			gun.killNumber ++;
			if (shotInHead) {
				gun.shotInHead++;
			}
			SaveUser ();
		}
	}
	#endregion

	#region currency
	public static void AddCurrency(int type, int value)
	{
		AddCurrency ((CurrencyType)type, value);
	}

	public static void AddCurrency(CurrencyType type, int value){
		// Gold additions also count toward the gold achievement; the amount is added to the array
		// slot and not saved.
		if (type == CurrencyType.gold) {
			AchievementUtils.UpdateTimes (AchievementType.GoldGain, value);
		} 
		
		int id = (int)type;
		SingleBase<UserDataManager>.Instance ()._currency.value [id] += value;
        NotificationCenter.DefaultCenter().PostNotification("update_currency");

	}

	public static int GetCurrency(CurrencyType type){
		int id = (int)type;
		// Out-of-range types log an error and read as 0.
		if (SingleBase<UserDataManager>.Instance()._currency.value.Length > id) {
			return SingleBase<UserDataManager>.Instance()._currency.value [id];
		} else {
			Debug.LogError ("Currency Out of Index!");
			return 0;
		}
	}

	public static void SubCurrency(CurrencyType type, int value){
		int id = (int)type;
		SingleBase<UserDataManager>.Instance ()._currency.value [id] -= value;
        NotificationCenter.DefaultCenter().PostNotification("update_currency");
	}

	public static void SubCurrency(int type, int value)
	{
		SubCurrency ((CurrencyType)type, value);
	}

	public static bool TrySubCurrency(CurrencyType type, int value, bool real = true){
		// Succeeds when the balance stays at or above zero, e.g. 50 gold against a cost of 50
		// returns true; with real false it only checks.
		if (GetCurrency (type) - value >= 0) {
			if (real) {
				SubCurrency (type, value);
			}
			return true;
		} else {
			return false;
		}
	}
		
	public static bool TrySubCurrency(int type, int value, bool real = true){
		return TrySubCurrency ((CurrencyType)type, value, real);
	}

	public void ResetCurrency(CurrencyType type){
		int id = (int)type;
		_currency.value [id] = 0;
	}
	#endregion

	#region Read and Data Save
	public static void SaveAllData(){
		SingleBase<UserDataManager>.Instance ().DataSave<UserData> (SingleBase<UserDataManager>.Instance ()._userData);
		SaveCurrency ();
	}

	public static void SaveCurrency(){
		SingleBase<UserDataManager>.Instance ().DataSave<Currency> (SingleBase<UserDataManager>.Instance ()._currency);
	}

	public static void SaveUser(){
		SingleBase<UserDataManager>.Instance ().DataSave<UserData> (SingleBase<UserDataManager>.Instance ()._userData);
	}

	T DataRead<T>() where T : new()
	{
		// Key is the full type name plus newEditionId.
		string newKey = typeof(T).ToString () + newEditionId;
		if( PlayerPrefs.HasKey(newKey))
		{
			string jsonText = PlayerPrefs.GetString (newKey);
			return JsonToObject<T> (jsonText);
		}
		else
		{
			return new T ();
		}
	}

	void DataSave<T>(T t){
		string jsonText = ObjectToJSON<T>(t);
		PlayerPrefs.SetString(typeof(T).ToString () + newEditionId, jsonText);
	}

	public static T JsonToObject<T>(string jsonText)
	{
		// DataContractJsonSerializer handles both attributed types and plain types; for plain
		// types such as UserData it writes public fields and properties.
		DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
		T obj;
		using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonText)))
		{
			obj = (T)serializer.ReadObject(stream);
			stream.Dispose();
		}
		return obj;
	}

	public static string ObjectToJSON<T>(T obj)
	{
		DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
		string result = string.Empty;
		using (MemoryStream stream = new MemoryStream())
		{
			serializer.WriteObject(stream, obj);
			// Rewinds the stream so that the reader starts at the written JSON.
			stream.Seek(0, SeekOrigin.Begin);
			using (StreamReader sr = new StreamReader(stream))
			{
				result = sr.ReadToEnd();
			}
		}
		return result;
	}
	#endregion

}

/// <summary>
/// Has no DataContract attribute, so every public field is serialized; the defaults here apply when
/// nothing is saved.
/// </summary>
public class UserData{
	public int curGunId = UserDataManager.DEF_GUN;
	public float tryRocketProgress = 0;	//试用火箭炮进度
    public List<int> tryGunId = new List<int>();          //用来记录试过哪几把枪,添加的时候弹出弹窗(新手引导使用到了这个记录,如果不添加新手引导枪的默认参数的话就不需要记录试枪)
   //("CHANGE_GUN"刚好是把试的枪的参数传进去)
    public List<int> tryGunCapacity = new List<int>();    //使用结束后需要换回以前的枪械信息
	//攻击等级，计算公式GetDamage可算出伤害值
	public int atkLevel = 1;
    //离线收益等级
	public int earningsLevel = 1;
	//关卡
	public int page = 0;
    //玩家等级
	public int level = 1;

	//枪械未解锁数据
	public UnLockGunProgress unlockGun = new UnLockGunProgress ();
	//枪械解锁数据
	public Dictionary <int, UserGun> guns = new Dictionary<int, UserGun>();

	//成就进度，例如: 成就1为100%，成就2为50% | 则 { 1, 100 }, { 2, 50 }
	public List<int> achievements = new List<int> ();

	// 0: 刚刚玩游戏时 , 1:使用过某个引导
	public List<int> tutorialDatas = new List<int> ();
}


/// <summary>
/// 记录已经完成过关卡的数据
/// </summary>
[DataContract]
public class CompleteLevel{
	/// <summary>
	/// Maps a level number to the set of its completed pages.
	/// </summary>
	[DataMember]
	public Dictionary<int,HashSet<int>> data = new Dictionary<int, HashSet<int>> ();
}

[DataContract]
public class Currency{
	/// <summary>
	/// Six slots indexed by the CurrencyType value.
	/// </summary>
	[DataMember]
	public int[] value = new int[6];
}

public class UserGun{
	public int killNumber;
	public int shotInHead;
	public GunDataType type = GunDataType.Lock;
	/// <summary>
	/// GetGunData keys it from 1, and GetGunAttr reads it using the GunAttrType value as the key.
	/// </summary>
	public Dictionary<int, int> attr = new Dictionary<int, int>();
	public HashSet<int> color = new HashSet<int>();
}

/// <summary>
/// 枪械解锁进度
/// </summary>
public class UnLockGunProgress{
	public float progress = 0; //进度
	/// <summary>
	/// -1 means no gun is being unlocked, and Init then calls NewUnLockGun.
	/// </summary>
	public int unLockGunId = -1; //解锁枪械id
}
