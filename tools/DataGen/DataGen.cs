// Writes the game's tables and level files (protobuf-net) under Resources/Data, then reads them back.
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;

/// <summary>
/// Builds every table into the static pd and saves it, then saves the constants and level pages and
/// reads everything back. The steps in Main must keep their order: res must be set before any Save,
/// gun row 101 must exist before Skin clones it, and Tables must fill the level rows before Levels
/// and Check read them.
/// </summary>
static class DataGen
{
	// Sounds the gun and prop rows play; SoundId names the rest.
	enum Snd { gun_fire = 101, gun_charge, rocket_fire, boom, wood_break, gold, balloon }

	/// <summary>
	/// Set once in Main to the found Resources folder; Save, Load and Check all build their paths
	/// under its Data subfolder.
	/// </summary>
	static string res;
	/// <summary>
	/// The three sub-objects are created here because the builders write straight into their
	/// dictionaries.
	/// </summary>
	static PropertyData pd = new PropertyData { LevelInfosPO = new LevelInfosPO(), ResourceInfosPO = new ResourceInfosPO(), UIWindowInfoPO = new UIWindowInfoPO() };

	static void Main()
	{
		// Climbs from the working directory to the first folder holding both Resources and
		// StreamingAssets. At the file-system root, GetDirectoryName returns null and Path.Combine
		// then throws ArgumentNullException.
		string root = Directory.GetCurrentDirectory();
		while (!Directory.Exists(Path.Combine(root, "Resources")) || !Directory.Exists(Path.Combine(root, "StreamingAssets")))
			root = Path.GetDirectoryName(root);
		res = Path.Combine(root, "Resources");
		Prefabs();
		Sounds();
		Guns();
		Tables();
		UI();
		// Saved before Levels, which only read pd.LevelInfosPO, so the prototype is already
		// complete here.
		Save("Prototype/prototype", pd);
		// addTryRocketValue 25 is the step the rocket trial's progress grows by per win, and
		// forceVideoLevel 5 is the damage level the upgrade tests find asking for a video.
		Save("Prototype/ConstantsInfoStatic", new PropertyStaticData { ConstantInfo = new ConstantsInfoStatic { addTryRocketValue = 25, levelMonsterLifeA = 20, levelMonsterLifeC = 150, bossLifeRatio = 3, forceVideoLevel = 5 } });
		// Page reads the level rows, so this must follow Tables.
		Levels();
		Check();
	}

	static void Res(int id, string path, string name)
	{
		// The indexer replaces any row already under the id, so a later call with the same id
		// wins; name and prefabName get the same string.
		pd.ResourceInfosPO.ResPrefabInfoPODic[id] = new ResPrefabInfoPO { id = id, name = name, path = path, prefabName = name };
	}

	static void Prefabs()
	{
		Res(301, "Map/Bullet/", "snipershell");
		Res(302, "Map/Bullet/", "rocketshell");
		Res(1001, "Map/Scene/", "scene_1");
		Res(1002, "Map/Scene/", "scene_2");
		string[] props = { "boom_barrel", "wood_box", "gold", "board", "platform" };
		for (int i = 0; i < props.Length; i++)
			Res(2001 + i, "Map/Prop/", props[i]);
		Res(Global.RES_ID_COIN, "Fly/", "coin");
		Res(Global.RES_ID_HBAO, "Fly/", "hbao");
		Res(3001, "Gun/", "gun_sniper");
		Res(3002, "Gun/", "gun_rifle");
		Res(3003, "Gun/", "gun_rocket");
		Res(Global.RES_ID_STATE_BAR, "UI3D/", "state_bar");
		// Ids 4002 to 4004 for hurt_2 to hurt_4.
		for (int i = 2; i <= 4; i++)
			Res(4000 + i, "UI3D/", "hurt_" + i);
		Res(5001, "Map/Role/", "role_a");
		Res(5002, "Map/Role/", "role_balloon");
		string[] fx = { "fx_gold", "fx_balloon", "fx_hit", "fx_boom", "fx_wood" };
		// Ids 7201 to 7205, the resIds the effect rows in Tables point at.
		for (int i = 0; i < fx.Length; i++)
			Res(7201 + i, "Effect/", fx[i]);
		string[] spine = { "coin", "win_ks", "win_xh", "hbao", "hbaoqian", "rocket", "rocket_video", "level_word", "new_gun1", "new_gun2" };
		// Ids 10001 to 10010, each name prefixed with spine_.
		for (int i = 0; i < spine.Length; i++)
			Res(10001 + i, "Spine/", "spine_" + spine[i]);
	}

	static void Sounds()
	{
		// SoundId rows are written first, so if a Snd value equals a SoundId value, the Snd row
		// replaces it.
		foreach (SoundId s in Enum.GetValues<SoundId>())
			Sound((int)s, s.ToString());
		foreach (Snd s in Enum.GetValues<Snd>())
			Sound((int)s, s.ToString());
	}

	// Its clip is the ResPrefabInfoPO row 8000 + id (a blank AudioClip); the two music rows loop.
	static void Sound(int id, string name)
	{
		// Music rows are told apart only by a name ending in bgm. They get a pool of 1, type and
		// repeatType 1 and volume 0.6; all other rows get a pool of 3 at full volume.
		bool bgm = name.EndsWith("bgm");
		Res(8000 + id, "Sound/", name);
		// For example, Snd.boom is 104, so its clip row is 8104 at Sound/boom.
		pd.SoundInfoPODic[id] = new SoundInfoPO { id = id, tip = name, resId = 8000 + id, poolsize = bgm ? 1 : 3, type = bgm ? 1 : 0, repeatType = bgm ? 1 : 0, volume = bgm ? 0.6f : 1 };
	}

	static void Gun(GunInfoPO g)
	{
		// Derives the three icon names from the id (101 gives skin_101, gun_101 and gun_bar_101)
		// and sets the fields every gun shares before filing the row under its id.
		g.icon_skin = "skin_" + g.id;
		g.icon_bar_bg = "gun_" + g.id;
		g.icon_bar = "gun_bar_" + g.id;
		g.setScale = 1;
		g._setPos = new List<float> { 0, 0 };
		g.motility = 1;
		g.animAimSpeed = 1.5f;
		g.aimImg = 1;
		g.aimAlpha = 128;
		g.sound_gun_charge = (int)Snd.gun_charge;
		pd.GunInfoPODic[g.id] = g;
	}

	// A skin of gun 101: its stats, unlocked by video (tryGun 3), kills (4) or headshots (5) with 101.
	static void Skin(int id, string name, int tryGun, float odds, string killDes)
	{
		// DeepClone copies row 101's stats, so Skin must run after Gun 101; Gun then rebuilds the
		// icon names from the new id.
		GunInfoPO g = Serializer.DeepClone(pd.GunInfoPODic[101]);
		g.id = id;
		g.name = name;
		g.tryGun = tryGun;
		g.unlockodds = odds;
		g.kill_des = killDes;
		Gun(g);
	}

	static void Guns()
	{
		// One round: a single shot waits for a reload, and the player's gun reloads only when empty.
		Gun(new GunInfoPO { id = 101, name = "狙击枪", des = "一枪一个，弹无虚发", resbId = 3001, suitId = 1, type = (int)GunType.Single_Shot, atk = 100, capacity = 1, bulletSpeed = 500, firingRate = 0.5f, loadSpeed = 1, bulletResId = 301, sound_gun_fire = (int)Snd.gun_fire, _defLevel = { 2, 2, 2 } });
		Gun(new GunInfoPO { id = 102, name = "突击步枪", des = "连续射击，火力压制", resbId = 3002, type = (int)GunType.Semi_Automatic, unlockodds = 50, atk = 60, capacity = 8, bulletSpeed = 400, firingRate = 0.2f, loadSpeed = 0.8f, bulletResId = 301, sound_gun_fire = (int)Snd.gun_fire, _defLevel = { 2, 4, 3 } });
		Gun(new GunInfoPO { id = 103, name = "冲锋枪", des = "按住自动连射", resbId = 3002, type = (int)GunType.Automatic, unlockodds = 50, atk = 40, capacity = 12, bulletSpeed = 400, firingRate = 0.15f, loadSpeed = 0.8f, bulletResId = 301, sound_gun_fire = (int)Snd.gun_fire, _defLevel = { 1, 5, 4 } });
		// The rocket fires exploding rounds (bulletType 1, boomRange 4), three to a load. Among
		// the four base rows, it is the only one with tryGun set.
		Gun(new GunInfoPO { id = 201, name = "火箭筒", des = "爆炸范围伤害", resbId = 3003, type = (int)GunType.Single_Shot, bulletType = 1, boomRange = 4, boomForce = 500, tryGun = 1, atk = 300, capacity = 3, bulletSpeed = 60, firingRate = 1, loadSpeed = 1, bulletResId = 302, sound_gun_fire = (int)Snd.rocket_fire, _defLevel = { 5, 1, 2 } });
		// unlockodds holds the count kill_des names: 2 kills, 10 headshots, and 0 for the video
		// skin.
		Skin(1011, "狙击枪·迷彩", 4, 2, "用狙击枪击杀2个敌人");
		Skin(1012, "狙击枪·黄金", 5, 10, "用狙击枪爆头10次");
		Skin(1013, "狙击枪·赤焰", 3, 0, "观看视频解锁");
	}

	static void Tables()
	{
		// Entries are matched by position: level 1 uses scene 1 with 2 pages, level 2 scene 1 with
		// 3, and levels 3 and 4 scene 2 with 2.
		int[] scenes = { 1, 1, 2, 2 }, pages = { 2, 3, 2, 2 };
		for (int i = 1; i <= scenes.Length; i++)
			pd.LevelInfosPO.LevelInfoPODic[i] = new LevelInfoPO { id = i, loadId = i, page = pages[i - 1], sceneType = scenes[i - 1], awardGold = 50 + 50 * i, enemyALife = 50 + 50 * i };
		for (int t = 1; t <= 2; t++)
			pd.LevelInfosPO.LevelPhysxInfoPODic[t] = new LevelPhysxInfoPO { id = t, boomRange = 3 + t, boomForce = 500, boomTrigger = 9, breakForce = 4, roleHeavyHit = 1, roleGround = 0.3f, roleGravity = 9.81f, roleFall = 1.5f, cameraXLow = -6, cameraXHigh = 6, cameraYLow = -1, cameraYHigh = 4 };
		string[] hit = { "一般", "不错", "精准", "弹无虚发" };
		// Five edges serve four rows: row n runs from bound[n-1] to bound[n], so row 2 spans 60 to
		// 90 and row 4 spans 100 to -1.
		int[] bound = { -1, 60, 90, 100, -1 };
		for (int i = 0; i < hit.Length; i++)
			pd.HitRateInfoPODic[i + 1] = new HitRateInfoPO { id = i + 1, name = hit[i], image = "hit_rate_" + (i + 1), min = bound[i], max = bound[i + 1] };
		// Ids 1 to 4 are effects by kind. 2001 and 2002 equal the barrel and box prop ids, and the
		// barrel reuses the boom effect 7204.
		Effect(1, "金块", 7201, (int)Snd.gold);
		Effect(2, "气球", 7202, (int)Snd.balloon);
		Effect(3, "子弹命中", 7203, 0);
		Effect(4, "火箭弹爆炸", 7204, (int)Snd.boom);
		Effect(2001, "油桶", 7204, (int)Snd.boom);
		Effect(2002, "木箱", 7205, (int)Snd.wood_break);
		// Seven sign-in days; the day-4 gun reward names gun 102.
		Sign(1, "100金币", 1, 100, "gold");
		Sign(2, "红包", 0, 0, "hongbao");
		Sign(3, "200金币", 1, 200, "gold");
		Sign(4, "突击步枪", 2, 102, "gun_102");
		Sign(5, "300金币", 1, 300, "gold");
		Sign(6, "红包", 0, 0, "hongbao");
		Sign(7, "提现", 3, 0, "tixian");
		// Each row gets three targets, e.g. 5, 20 and 50 kills.
		Achievement(AchievementType.RoleShot, "击杀a个敌人", 5, 20, 50);
		Achievement(AchievementType.RoleShotHead, "爆头击杀a个敌人", 3, 10, 30);
		Achievement(AchievementType.RocketKillRole, "用火箭筒击杀a个敌人", 3, 10, 30);
		Achievement(AchievementType.BallonShot, "打爆a个气球", 1, 5, 20);
		Achievement(AchievementType.BoomShot, "引爆a个油桶", 1, 5, 20);
		Achievement(AchievementType.BreakableShot, "打碎a个木箱", 1, 5, 20);
		Achievement(AchievementType.GoldenShot, "打碎a个金块", 1, 5, 20);
		Achievement(AchievementType.GoldGain, "累计获得a金币", 500, 2000, 10000);
		Achievement(AchievementType.PassLevel, "通过a个关卡", 1, 5, 20);
		Achievement(AchievementType.UnlockGun, "解锁a把新枪", 1, 2, 3);
		string[] packets = { "新人红包", "关卡红包", "签到红包" };
		for (int i = 0; i < packets.Length; i++)
			pd.RadPacketInfoPODic[i + 1] = new RadPacketInfoPO { id = i + 1, name = packets[i], money = new[] { 188, 30, 50 }[i] };
	}

	static void Effect(int id, string tip, int resId, int audioId)
	{
		pd.EffectInfoPODic[id] = new EffectInfoPO { id = id, tip = tip, resId = resId, audioId = audioId };
	}

	// rewardType: 0 red packet, 1 gold (rewardId = amount), 2 gun (rewardId = gun id), 3 the money screen.
	static void Sign(int day, string des, int type, int rewardId, string icon)
	{
		pd.SignInfoPODic[day] = new SignInfoPO { id = day, des = des, rewardType = type, rewardId = rewardId, icon = icon };
	}

	// Three stages; a stage awards twenty times its target in gold, 100 to 2000.
	static void Achievement(AchievementType type, string des, params int[] nums)
	{
		var po = new AchievementInfoPO { id = (int)type, des = des };
		foreach (int n in nums)
		{
			po._nums.Add(n);
			// Clamps n * 20: a target of 1 gives 20, raised to 100; 50 gives 1000; 500 gives
			// 10000, cut to 2000.
			po._drops.Add(Math.Max(100, Math.Min(n * 20, 2000)));
		}
		pd.AchievementInfoPODic[po.id] = po;
	}

	// Windows 1..9 make up the interfaces, the popups are FUIWindowId; a window named X is FUIWindow_XVO.
	static void UI()
	{
		// The fourth argument is the sorting order and the fifth the focus.
		Window(1, "CoverUI", "封面", 0, 0);
		Window(2, "MainUI", "主界面", 10, 1);
		Window(3, "GetMoneyMainUI", "红包", 20, 1);
		Window(4, "ClockInTaskUI", "红包", 21, 0);
		Window(5, "BattleUI", "主界面", 10, 1);
		Window(6, "BattleWinUI", "主界面", 30, 1);
		Window(7, "ArmouryMainUI", "枪械库", 20, 1, 1);
		Window(8, "WaitUI", "AllGlobal", 900, 0);
		Window(9, "WaitControlUI", "AllGlobal", 910, 0);
		Popup(FUIWindowId.AchievementUI, "成就", 100);
		Popup(FUIWindowId.ActivityInfoUI, "红包", 100);
		Popup(FUIWindowId.AutoCloseTipUI, "AllGlobal", 800, 0);
		Popup(FUIWindowId.GMUI, "主界面", 500);
		Popup(FUIWindowId.NewGunUI, "主界面", 110);
		Popup(FUIWindowId.OfflineUI, "主界面", 100);
		Popup(FUIWindowId.RedPacketDetailsUI, "红包", 120);
		Popup(FUIWindowId.RedPacketUI, "红包", 110);
		Popup(FUIWindowId.SignInUI, "签到", 100);
		Popup(FUIWindowId.TutorialUI, "教学", 700, 0);
		Interface(FUIInterfaceId.Cover, "封面", 1);
		Interface(FUIInterfaceId.Main, "主界面", 2);
		// The money interface opens windows 3 and 4 together: GetMoneyMainUI and ClockInTaskUI.
		Interface(FUIInterfaceId.MoneyMain, "提现", 3, 4);
		Interface(FUIInterfaceId.Battle, "战斗", 5);
		Interface(FUIInterfaceId.BattleWin, "胜利", 6);
		Interface(FUIInterfaceId.Armoury, "枪械库", 7);
		Interface(FUIInterfaceId.Wait, "等待", 8);
		Interface(FUIInterfaceId.WaitControl, "等待操作", 9);
	}

	// focus 1: the window takes the back key; each window has its back-button event row.
	static void Window(int id, string name, string package, int order, int focus, int banner = 0)
	{
		pd.UIWindowInfoPO.UIWindowPODic[id] = new UIWindowPO { id = id, desc = name, name = name, packageName = package, focus = focus, sortingOrder = order, bannerType = banner };
		// Keyed by the same id as the window, so each window id holds one back-button row.
		pd.UIWindowInfoPO.UIBtnEventPODic[id] = new UIBtnEventPO { id = id, desc = "返回", windowId = id, eventName = "btn_back", eventType = 1 };
	}

	static void Popup(FUIWindowId id, string package, int order, int focus = 1)
	{
		// The window id is the enum's value and its name is the member name. Popups take focus
		// unless the caller passes 0, as AutoCloseTipUI and TutorialUI do.
		Window((int)id, id.ToString(), package, order, focus);
	}

	static void Interface(FUIInterfaceId id, string desc, params int[] windows)
	{
		// Copies the window ids into a new list in the order given.
		pd.UIWindowInfoPO.UIInterfacePODic[(int)id] = new UIInterfacePO { id = (int)id, desc = desc, name = id.ToString(), _windowIds = new List<int>(windows) };
	}

	static ProptoVector3 V(float x, float y, float z)
	{
		return new ProptoVector3 { x = x, y = y, z = z };
	}

	static ProptoVector4 Q(float x, float y, float z, float w)
	{
		return new ProptoVector4 { x = x, y = y, z = z, w = w };
	}

	static ProptoColor4 C(float r, float g, float b)
	{
		return new ProptoColor4 { r = r, g = g, b = b, a = 1 };
	}

	static TerrainCameraData Cam(float fov)
	{
		// Identity rotation; Page passes 60 for the main camera and 20 for the other.
		return new TerrainCameraData { quaternion = Q(0, 0, 0, 1), flags = 1, fieldView = fov };
	}

	static TerrainTransformData T(float y, float z)
	{
		// Only y and z vary; x is 0 and the rotation is the identity.
		return new TerrainTransformData { position = V(0, y, z), quaternion = Q(0, 0, 0, 1), scale = V(1, 1, 1) };
	}

	static TerrainElementData El(int id, float x, float y, float z)
	{
		return new TerrainElementData { objectId = id, localPosition = V(x, y, z), localScale = V(1, 1, 1) };
	}

	// A page: the shoot camera at (0, 1.2, -10) looking along +z, so a role at x = 0 on the floor is hit without aiming.
	static TerrainData Page(int level, int page)
	{
		LevelInfoPO info = pd.LevelInfosPO.LevelInfoPODic[level];
		int scene = info.sceneType;
		// The id level_<loadId>_<page> is also the file name Save(TerrainData) writes and Check
		// rebuilds, so the two must agree. cameraRoot sits at (0, 1.2, -10).
		var td = new TerrainData { id = "level_" + info.loadId + "_" + page, levelRoot = T(0, 0), staticRoot = T(0, 0), elementRoot = T(0, 0), roleRoot = T(0, 0), cameraRoot = T(1.2f, -10), cameraOffset = T(0, 0) };
		td.mainCamera = Cam(60);
		td.camera = Cam(20);
		// Scene 1 gets full light and a blue-grey fog; other scenes get 0.8 and a warmer fog.
		td.lightData = new TerrainLightData { type = 1, fogColor = C(1, 0.95f, 0.85f), intensity = scene == 1 ? 1 : 0.8f, quaternion = Q(0.408f, -0.235f, 0.109f, 0.875f) };
		td.lightRenderData = new TerrainLightRenderData { fog = true, fogColor = scene == 1 ? C(0.7f, 0.8f, 0.9f) : C(0.8f, 0.7f, 0.6f), fogMode = 1, fogStart = 30, fogEnd = 120, ambientMode = 3, ambientColor = C(0.5f, 0.5f, 0.5f) };
		// Scene 1 or 2 loads prefab 1001 or 1002.
		td.staticElements.Add(El(1000 + scene, 0, 0, 0));
		// Every page starts with a board (2004) at z = 10 and the sniper model 3001 as its gun.
		td.elements.Add(El(2004, 0, 0, 10));
		td.gun = El(3001, 0.25f, -0.3f, 0.6f);
		return td;
	}

	static void Prop(TerrainData td, int id, float x, float y, float z)
	{
		td.elements.Add(El(id, x, y, z));
	}

	// Roles face the camera.
	static RoleData Role(TerrainData td, float x, float y, float z, int id = 5001)
	{
		// The quaternion (0, 1, 0, 0) is a half turn about y.
		var r = new RoleData { objectId = id, position = V(x, y, z), quaternion = Q(0, 1, 0, 0), scale = V(1, 1, 1) };
		td.roles.Add(r);
		return r;
	}

	// The role walks back and forth (hover) along x on a path 6 long centred where it stands.
	static void Walk(RoleData r, RoleMoveType move)
	{
		r.pathType = RolePathType.hover;
		r.moveType = move;
		r.startPos = 3;
		r.forward = true;
		// Running roles move at 3 and walking ones at 1.5.
		r.moveSpeed = move == RoleMoveType.run ? 3 : 1.5f;
		r.waitTime = 1;
		// One cubic curve runs from x = -3 to x = 3 with straight-line control points, matching
		// totalLength 6, and is placed at the role's position.
		r.curve = new BezierSpline { cacheDensity = 60, totalLength = 6, localPosition = r.position, localScale = V(1, 1, 1), localQuaternion = Q(0, 0, 0, 1),
			curves = new List<BezierCurve> { new BezierCurve { a = V(-3, 0, 0), b = V(-1, 0, 0), c = V(1, 0, 0), d = V(3, 0, 0) } },
			quaternions = new List<ProptoVector4> { Q(0, 0, 0, 1), Q(0, 0, 0, 1) }, auto = new List<float> { 0, 0 } };
	}

	static void Levels()
	{
		// Each level gets exactly the page count Tables gave it (2, 3, 2, 2), because Check loads
		// pages 1 to page and a missing file makes File.OpenRead throw.
		TerrainData p = Page(1, 1);
		Role(p, 0, 0, 10);
		Role(p, -3, 0, 14);
		Save(p);
		p = Page(1, 2);
		Role(p, 0, 0, 12);
		Role(p, 3, 0, 12);
		Prop(p, 2001, 1.5f, 0, 13);
		Prop(p, 2002, -3, 0, 10);
		// Role 5002 is the balloon prefab, placed 3.5 up and walking.
		Walk(Role(p, 0, 3.5f, 18, 5002), RoleMoveType.walk);
		Save(p);
		p = Page(2, 1);
		Role(p, 0, 0, 10);
		Walk(Role(p, 0, 0, 16), RoleMoveType.walk);
		// downWalk is set without Walk, so this role gets no path curve.
		Role(p, 3, 0, 13).moveType = RoleMoveType.downWalk;
		Save(p);
		p = Page(2, 2);
		Role(p, 0, 0, 11);
		Role(p, -2.5f, 0, 13);
		Prop(p, 2002, 2.5f, 0, 11);
		Save(p);
		p = Page(2, 3);
		Prop(p, 2003, 0, 0, 12);
		Prop(p, 2003, -2.5f, 0, 14);
		Prop(p, 2003, 2.5f, 0, 14);
		Save(p);
		p = Page(3, 1);
		Role(p, 0, 0, 10);
		// The platform at (3, 1.5, 14) holds the role placed just above it at y = 1.55.
		Prop(p, 2005, 3, 1.5f, 14);
		Role(p, 3, 1.55f, 14);
		Walk(Role(p, 0, 0, 18), RoleMoveType.run);
		Save(p);
		p = Page(3, 2);
		Role(p, 0, 0, 12);
		Role(p, -3, 0, 12);
		Prop(p, 2001, -1.5f, 0, 14);
		Prop(p, 2001, -5, 0, 15);
		Walk(Role(p, 0, 3.5f, 18, 5002), RoleMoveType.walk);
		Save(p);
		p = Page(4, 1);
		Role(p, 0, 0, 10);
		Role(p, -2, 0, 13);
		Role(p, 2, 0, 13);
		Prop(p, 2001, 3.5f, 0, 14);
		Prop(p, 2002, -3.5f, 0, 12);
		Save(p);
		p = Page(4, 2);
		Role(p, 0, 0, 12);
		// Only the last page of the last level has a boss.
		Role(p, 2.5f, 0, 15).boss = true;
		Save(p);
	}

	static void Save(TerrainData td)
	{
		Save("TerrainData/" + td.id, td);
	}

	static void Save<T>(string name, T data)
	{
		// Every file lands under Resources/Data with a .bytes extension; CreateDirectory makes the
		// Prototype and TerrainData subfolders on first use.
		string file = Path.Combine(res, "Data", name + ".bytes");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		// File.Create replaces an existing file, so each run rewrites all the data.
		using (FileStream s = File.Create(file))
			Serializer.Serialize(s, data);
	}

	static T Load<T>(string name)
	{
		using (FileStream s = File.OpenRead(Path.Combine(res, "Data", name + ".bytes")))
			return Serializer.Deserialize<T>(s);
	}

	// Reads every file back and names any object id or prefab file the data points at but lacks.
	static void Check()
	{
		PropertyData p = Load<PropertyData>("Prototype/prototype");
		UIWindowInfoPO ui = p.UIWindowInfoPO;
		// Prints each table's row count as a quick look at what was saved.
		Console.WriteLine($"guns {p.GunInfoPODic.Count}, levels {p.LevelInfosPO.LevelInfoPODic.Count}, scene types {p.LevelInfosPO.LevelPhysxInfoPODic.Count}, hit rates {p.HitRateInfoPODic.Count}, effects {p.EffectInfoPODic.Count}, sounds {p.SoundInfoPODic.Count}, sign days {p.SignInfoPODic.Count}, achievements {p.AchievementInfoPODic.Count}, red packets {p.RadPacketInfoPODic.Count}, prefabs {p.ResourceInfosPO.ResPrefabInfoPODic.Count}, interfaces {ui.UIInterfacePODic.Count}, windows {ui.UIWindowPODic.Count}, button events {ui.UIBtnEventPODic.Count}");
		Console.WriteLine("constants: tryGunNum " + Load<PropertyStaticData>("Prototype/ConstantsInfoStatic").ConstantInfo.tryGunNum);
		var ids = new List<int>();
		// Loads every page the level rows announce and gathers the ids of roles, props and static
		// elements. An id used several times is reported once per use.
		foreach (LevelInfoPO l in p.LevelInfosPO.LevelInfoPODic.Values)
			for (int i = 1; i <= l.page; i++)
			{
				TerrainData t = Load<TerrainData>("TerrainData/level_" + l.loadId + "_" + i);
				Console.WriteLine($"{t.id}: {t.roles.Count} roles, {t.elements.Count} props, {t.staticElements.Count} static");
				t.roles.ForEach(r => ids.Add(r.objectId));
				t.elements.ForEach(e => ids.Add(e.objectId));
				t.staticElements.ForEach(e => ids.Add(e.objectId));
			}
		ids.ForEach(id =>
		{
			if (!p.ResourceInfosPO.ResPrefabInfoPODic.ContainsKey(id))
				Console.WriteLine("no prefab row " + id);
		});
		foreach (ResPrefabInfoPO r in p.ResourceInfosPO.ResPrefabInfoPODic.Values)
			if (r.path != "Sound/" && !File.Exists(Path.Combine(res, r.path + r.prefabName + ".prefab")))
				Console.WriteLine("no prefab file " + r.path + r.prefabName);
	}
}
