/*
 * Builds and rebuilds a level's scene from serialized TerrainData, using two GameTerrainData
 * slots: the current one owns the live Transform hierarchy, and the next one only stages data for
 * the coming level. LoadLevelData fills the current slot, applies camera, physics, light and gun
 * settings, and then spawns the static pieces, props and roles. LoadNextLevelData loads into the
 * next slot, and ClearTerrain then copies that data into the current slot and reuses its Root.
 * Camera and light settings and static pieces are rebuilt only when the scene type changes.
 * GameTerrainData holds one level's data and creates, clears and deactivates its Transform roots.
 */
using UnityEngine;

public class TerrainDataManager : SingleBase<TerrainDataManager>
{
    static string bundleName = "prototype";
    static string path = "Data/TerrainData/";

    /// <summary>
    /// Neither slot is reassigned anywhere in this class, so both objects live as long as the
    /// manager; Release deactivates the current Root and drops each slot's sceneData but keeps the
    /// objects.
    /// </summary>
    GameTerrainData _curTerrainData = new GameTerrainData();
    GameTerrainData _nextTerrainData = new GameTerrainData();

    public GameTerrainData CurTerrainData()
    {
        return _curTerrainData;
    }
    public GameTerrainData NextTerrainData()
    {
        return _nextTerrainData;
    }

    public void Release()
    {
        _curTerrainData.Destroy();
        _nextTerrainData.Destroy();
    }

    public void DestoryLastMap()
    {

    }

    /// <summary>
    /// Applies the level's camera transforms and camera settings, the physics setup for its
    /// sceneType, the light, fog and skybox, and the gun data. It reads sceneData and sceneType, so
    /// both must be set first. After the first load it runs only when IsChangeScene is true.
    /// </summary>
    public void LoadSceneData(GameTerrainData terrainData)
    {
        // 摄像机,灯光,摄像机FOV
        MapManager.GetInstance().SetCameraRootData(terrainData);
        MapManager.GetInstance().SetCameraOffsetData(terrainData);
        MapManager.GetInstance().SetMainCameraData(terrainData);
        MapManager.GetInstance().SetCameraData(terrainData);
        // 物理
        PhysxConfiguration.Instance.LoadLevelConfigure(terrainData.sceneType);
        // 灯光
        MapManager.GetInstance().SetLightData(terrainData);
        MapManager.GetInstance().SetSceneLightData(terrainData);
        // 枪p
        GunManager.GetInstance().SetGunData(terrainData);
    }

    /// <summary>
    /// Counts the roles in the current level's data, not the roles that have been spawned.
    /// </summary>
    public int CurTerrainRoleNum()
    {
        if (null != _curTerrainData)
        {
            return _curTerrainData.sceneData.roles.Count;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The TempMapDataMgr table is tried first, so TempMapDataMgr.instance must already be set by
    /// its Awake. On a miss the asset is loaded from the "prototype" bundle: "level_2004" becomes
    /// "Data/TerrainData/level_2004".
    /// </summary>
    private TerrainData GetLevelData(string fileName)
    {
        TerrainData td = TempMapDataMgr.instance.GetLevelData(fileName);
        if (td != null)
            return td;
        TextAsset txt = ResourceManagerCenter.GetInstance().LoadAssetToMemory<TextAsset>(path + fileName, bundleName, ResourceScope.All);
        if (!txt || null == txt.bytes)
        {
            Debug.LogError("LoadLevel Data error:" + fileName);
        }
        td = BXExcelUtil.DeserializeClass<TerrainData>(txt.bytes);

        return td;
    }

    /// <summary>
    /// 加载场景数据 id = level_2004
    /// </summary>
    public void LoadLevelData(string id)
    {
        // The id gets a "level_" prefix, so "2004" loads "level_2004"; sceneType comes from
        // UIUtils and not from the file.
        if (null == _curTerrainData)
            return;
        // 基础数据
        _curTerrainData.sceneData = GetLevelData(string.Concat("level_", id));
        _curTerrainData.sceneType = UIUtils.CurLevelSceneType();
        LoadSceneData(_curTerrainData);
        // 角色 道具
        CreateBattle();
    }

    /// <summary>
    /// Props are spawned before roles, and physics is told the level is loaded only after both are
    /// in place. This step is shared by the first load, the next level and a reset.
    /// </summary>
    private void CreatePropAndRole()
    {
        // 场景物件
        CreateProp(_curTerrainData);
        // 角色
        CreateRole(_curTerrainData);

        PhysxConfiguration.Instance.LoadLevelEnd();
    }

    /// <summary>
    /// Each call makes a new Root named after sceneData.id, with role, prop and static children,
    /// and places it by levelRoot. It then spawns the static pieces before the props and roles.
    /// Later levels reuse this Root through ClearTerrain and ResetRoot instead of calling this
    /// again.
    /// </summary>
    public void CreateBattle()
    {
        _curTerrainData.GameObjectRoot();
        SetTerrainRootData(_curTerrainData.Root, _curTerrainData.sceneData.levelRoot);
        CreateStaticProp(_curTerrainData);
        CreatePropAndRole();
    }

    /// <summary>
    /// The next slot is filled first, so IsChangeScene can compare the two scene types before the
    /// current slot is overwritten.
    /// </summary>
    public void LoadNextLevelData(string id)
    {
        if (null == _nextTerrainData)
            return;
        // 基础数据
        _nextTerrainData.sceneData = GetLevelData("level_" + id);
        _nextTerrainData.sceneType = UIUtils.CurLevelSceneType();
        bool changeScene = IsChangeScene();

        if (changeScene)
        {
            LoadSceneData(_nextTerrainData);
        }
        // 角色 道具
        CreateNextBattle(changeScene);

        // Roles are reset and set moving only after the new level's roles have been spawned.
        SingleBase<RoleManager>.Instance().ResetRoleLife();
        SingleBase<RoleManager>.Instance().StartMove();
    }

    public void CreateNextBattle(bool changeScene)
    {
        // ClearTerrain(changeScene, false) copies the next level's data into the current slot, so
        // CreateStaticProp below spawns the new level's static pieces. When the scene type is
        // unchanged, the old static pieces stay in place.
        ClearTerrain(changeScene, false);
        if (changeScene)
        {
            CreateStaticProp(_curTerrainData);
        }
        CreatePropAndRole();
    }

    /// <summary>
    /// 复活后重新加载
    /// </summary>
    public void ResetBattle()
    {
        // Reloads the current level's data and keeps the static pieces, then spawns the props and
        // roles again. The level name from UIUtils is passed on as it is, without the "level_"
        // prefix.
        ClearTerrain(false, true);
        CreatePropAndRole();
    }

    /// <summary>
    /// Clears physics and the role list, and destroys the role and prop roots, plus the static root
    /// on a scene change. Then it replaces sceneData: curScene reloads it by level name, and
    /// otherwise it takes the next slot's object, so both slots share one TerrainData. ResetRoot
    /// gets the same changeScene flag that ClearRoot got.
    /// </summary>
    public void ClearTerrain(bool changeScene, bool curScene)
    {
        PhysxConfiguration.Instance.ClearLevel();
        SingleBase<RoleManager>.Instance().Clear();
        _curTerrainData.ClearRoot(changeScene);
        if (curScene)
        {
            string levelName = UIUtils.CurLevelName();
            _curTerrainData.sceneData = GetLevelData(levelName);
            _curTerrainData.sceneType = UIUtils.CurLevelSceneType();
        }
        else
        {
            _curTerrainData.sceneData = _nextTerrainData.sceneData;
            _curTerrainData.sceneType = _nextTerrainData.sceneType;
        }
        _curTerrainData.ResetRoot(changeScene);
    }

    public bool IsChangeScene()
    {
        // A type of 0 on either side forces a change: current 2 with next 2 gives false, current 2
        // with next 3 gives true, and current 0 always gives true.
        return (_curTerrainData.sceneType != _nextTerrainData.sceneType || _curTerrainData.sceneType == 0 || _nextTerrainData.sceneType == 0);
    }
    /// <summary>
    ///  生成静态地块
    /// </summary>
    public void CreateStaticProp(GameTerrainData terrainData)
    {
        // Each static element is spawned by objectId under staticRoot with its local transform,
        // and is registered with physics by objectId.
        SetTerrainRootData(terrainData.staticRoot, terrainData.sceneData.staticRoot);
        terrainData.sceneData.staticElements.ForEach((TerrainElementData tempData) =>
        {
            GameObject tempGo = ResDataManager.SpwanSingle(tempData.objectId, terrainData.staticRoot);
            tempGo.transform.localPosition = tempData.localPosition.ToV3();
            tempGo.transform.localEulerAngles = tempData.localEulerAngles.ToV3();
            tempGo.transform.localScale = tempData.localScale.ToV3();
            PhysxConfiguration.Instance.RegisterStatic(tempGo, tempData.objectId);
        });
    }
    /// <summary>
    ///  生成道具 
    /// </summary>
    public void CreateProp(GameTerrainData terrainData)
    {
        // Spawns the props the same way as the static pieces, but registers each one with physics
        // by its mass.
        SetTerrainRootData(terrainData.propRoot, terrainData.sceneData.elementRoot);

        terrainData.sceneData.elements.ForEach((TerrainElementData tempData) =>
        {
            GameObject tempGo = ResDataManager.SpwanSingle(tempData.objectId, terrainData.propRoot);
            tempGo.transform.localPosition = tempData.localPosition.ToV3();
            tempGo.transform.localEulerAngles = tempData.localEulerAngles.ToV3();
            tempGo.transform.localScale = tempData.localScale.ToV3();
            PhysxConfiguration.Instance.RegisterProp(tempGo, tempData.mass);
        });
    }
    /// <summary>
    ///  生成角色 
    /// </summary>
    public void CreateRole(GameTerrainData terrainData)
    {
        // hBCount counts down in list order, so with a count of 2 and five roles only the first
        // two show the marker, and none do while Global.IsShieldHBao is set.
        var hBCount = SingleBase<LevelDataManager>.Instance().GetLevelRedPacketRoleCount(UserDataManager.User.level, UserDataManager.User.page);
        SetTerrainRootData(terrainData.roleRoot, terrainData.sceneData.roleRoot);

        terrainData.sceneData.roles.ForEach((RoleData tempData) =>
        {
            GameObject tempGo = ResDataManager.SpwanSingle(tempData.objectId, terrainData.roleRoot);
            tempGo.transform.localPosition = tempData.position.ToV3();
            tempGo.transform.localRotation = tempData.quaternion.ToV3();
            tempGo.transform.localScale = tempData.scale.ToV3();
            RoleControl rc = tempGo.AddComponent<RoleControl>();
            // Balloon-tagged roles go to BalloonManager, "Car"-tagged roles get neither a state
            // root nor physics, and all other roles get both. Every role is still initialized and
            // added to RoleManager.Roles.
            if (tempGo.tag == PhysxConfiguration.PhysxTagBalloon)
            {
                BalloonManager.Instance.RigisterRole(rc, tempData.mass);
            }
            else if (tempGo.tag != "Car")
            {
                RoleManager.CreateStateRoot(rc);
                PhysxConfiguration.Instance.RegisterRole(tempGo, tempData.mass);
            }
            rc.InitData(tempData, terrainData.roleRoot);
            rc.Init();
            SingleBase<RoleManager>.Instance().Roles.Add(rc);
            if (!Global.IsShieldHBao && hBCount > 0)
            {
                hBCount--;
                rc.SetHBUIActive(true);
            }
        });
    }

    /// <summary>
    /// Sets the local transform only, so the result depends on the root's parent.
    /// </summary>
    public void SetTerrainRootData(Transform root, TerrainTransformData transformData)
    {
        root.localPosition = transformData.position.ToV3();
        root.localRotation = transformData.quaternion.ToV3();
        root.localScale = transformData.scale.ToV3();
    }
}
/// <summary>
/// One level's data with its Transform hierarchy: Root at the scene top level, holding roleRoot,
/// propRoot and staticRoot.
/// </summary>
public class GameTerrainData
{
    public TerrainData sceneData;
    public int sceneType;
    public Transform Root, roleRoot, propRoot, staticRoot;

    public void GameObjectRoot()
    {
        Root = NewGameObject(sceneData.id, null);
        Root.transform.position = Vector3.zero;
        roleRoot = NewGameObject("roleRoot", Root);
        propRoot = NewGameObject("propRoot", Root);
        staticRoot = NewGameObject("staticRoot", Root);
        staticRoot.gameObject.isStatic = true;
    }

    /// <summary>
    /// Keeps Root and renames it to the new level's id, then replaces the children that ClearRoot
    /// destroyed; staticRoot is replaced only when changeScene is set.
    /// </summary>
    public void ResetRoot(bool changeScene)
    {
        Root.name = sceneData.id;
        if (changeScene)
        {
            staticRoot = NewGameObject("staticRoot", Root);
        }
        roleRoot = NewGameObject("roleRoot", Root);
        propRoot = NewGameObject("propRoot", Root);
    }

    /// <summary>
    /// This must be paired with ResetRoot under the same flag. Clearing with true and resetting
    /// with false would leave staticRoot pointing at a destroyed object.
    /// </summary>
    public void ClearRoot(bool changeScene)
    {
        if(changeScene)
            GameObject.Destroy(staticRoot.gameObject);
        GameObject.Destroy(roleRoot.gameObject);
        GameObject.Destroy(propRoot.gameObject);
    }

    /// <summary>
    /// A null parent leaves the new object at the top level of the scene.
    /// </summary>
    Transform NewGameObject(string name, Transform parent)
    {
        Transform go = new GameObject(name).transform;
        go.SetParent(parent);
        return go;
    }

    public void InitNextPosZ()
    {
        Root.position = Vector3.zero;
    }

    public void TurnTerrain()
    {
        // Tweens Root's world position to the origin over one second with DOTween.
        DG.Tweening.DOTween.To(() => Root.transform.position, x => Root.transform.position = x, Vector3.zero, 1);
    }

    /// <summary>
    /// Deactivates Root instead of destroying it, and drops the level data.
    /// </summary>
    public void Destroy()
    {
        if (null != Root)
        {
            Root.gameObject.SetActive(false);
        }
        sceneData = null;
    }
}
