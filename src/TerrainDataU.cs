/*
 * Defines the protobuf layout of a level file and the MapManager component that applies its
 * camera, light and fog parts to scene objects. The ProtoMember numbers are the keys in the stored
 * bytes, so they must stay fixed for existing level files to read correctly. MapManager's Start
 * sets up the resource loader, and its coroutine waits for PropertyManager's proto data before
 * GunManager.Init runs. Every MapManager setter reads terrainData.sceneData and writes onto the
 * Transforms assigned in the inspector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Local position, rotation as four components, and scale; every member starts as a new instance.
/// </summary>
[System.Serializable]
[ProtoBuf.ProtoContract]
public class TerrainTransformData
{
    [ProtoBuf.ProtoMember(1)]
    public ProptoVector3 position = new ProptoVector3();
    [ProtoBuf.ProtoMember(2)]
    public ProptoVector4 quaternion = new ProptoVector4();
    [ProtoBuf.ProtoMember(3)]
    public ProptoVector3 scale = new ProptoVector3();
}
/// <summary>
/// Has no fields and empty Start and Update, so attaching it changes nothing at runtime.
/// </summary>
public class ExportLevelId : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
/// <summary>
/// Each list and each transform block starts as a new instance, and id names the Root object that
/// GameTerrainData creates.
/// </summary>
[ProtoBuf.ProtoContract]
public class TerrainData
{
    [ProtoBuf.ProtoMember(1)]
    public string id;

    [ProtoBuf.ProtoMember(2)]
    public TerrainTransformData levelRoot = new TerrainTransformData();

    [ProtoBuf.ProtoMember(3)]
    public List<TerrainElementData> staticElements = new List<TerrainElementData>();
    [ProtoBuf.ProtoMember(4)]
    public TerrainTransformData staticRoot = new TerrainTransformData();

    [ProtoBuf.ProtoMember(5)]
    public List<TerrainElementData> elements = new List<TerrainElementData>();
    [ProtoBuf.ProtoMember(6)]
    public TerrainTransformData elementRoot = new TerrainTransformData();

    [ProtoBuf.ProtoMember(7)]
    public List<RoleData> roles = new List<RoleData>();
    [ProtoBuf.ProtoMember(8)]
    public TerrainTransformData roleRoot = new TerrainTransformData();

    [ProtoBuf.ProtoMember(9)]
    public TerrainLightRenderData lightRenderData = new TerrainLightRenderData();

    [ProtoBuf.ProtoMember(10)]
    public TerrainLightData lightData = new TerrainLightData();

    [ProtoBuf.ProtoMember(11)]
    public TerrainTransformData cameraRoot = new TerrainTransformData();
    [ProtoBuf.ProtoMember(12)]
    public TerrainTransformData cameraOffset = new TerrainTransformData();
    [ProtoBuf.ProtoMember(13)]
    public TerrainCameraData mainCamera = new TerrainCameraData();
    [ProtoBuf.ProtoMember(14)]
    public TerrainCameraData camera = new TerrainCameraData();

    [ProtoBuf.ProtoMember(15)]
    public TerrainElementData gun = new TerrainElementData();
}
/// <summary>
/// Each setter copies one part of sceneData onto its Transform, so all of them need sceneData set
/// and the inspector fields assigned.
/// </summary>
public class MapManager : SingleMonoBase<MapManager>
{
    public Transform cameraRoot;
    public Transform cameraOffset;
    public Transform mainCamera;
    public Transform sightCamera;
    public Transform sceneLight;
    void Start()
    {
        ResourceManagerCenter.GetInstance().Init(ResourceLoaderType.TypeResources);
        // The coroutine yields on the proto data load, so GunManager.Init runs only after that
        // load finishes.
        StartCoroutine(LoadProtoData());
    }

    IEnumerator LoadProtoData()
    {
        yield return StartCoroutine(PropertyManager.Instance().LoadProtoData());
        GunManager.GetInstance().Init();
    }

    public void SetCameraRootData(GameTerrainData terrainData)
    {
        cameraRoot.localPosition = terrainData.sceneData.cameraRoot.position.ToV3();
        cameraRoot.localRotation = terrainData.sceneData.cameraRoot.quaternion.ToV3();
        cameraRoot.localScale = terrainData.sceneData.cameraRoot.scale.ToV3();
    }
    public void SetCameraOffsetData(GameTerrainData terrainData)
    {
        cameraOffset.localPosition = terrainData.sceneData.cameraOffset.position.ToV3();
        cameraOffset.localRotation = terrainData.sceneData.cameraOffset.quaternion.ToV3();
        cameraOffset.localScale = terrainData.sceneData.cameraOffset.scale.ToV3();
    }
    /// <summary>
    /// Unlike the camera root and offset, the main camera gets no scale; its clear flags and field
    /// of view come from the stored values.
    /// </summary>
    public void SetMainCameraData(GameTerrainData terrainData)
    {
        mainCamera.localPosition = terrainData.sceneData.mainCamera.position.ToV3();
        mainCamera.localRotation = terrainData.sceneData.mainCamera.quaternion.ToV3();
        Camera camera = mainCamera.GetComponent<Camera>();
        camera.clearFlags = (CameraClearFlags)terrainData.sceneData.mainCamera.flags;
        camera.fieldOfView = terrainData.sceneData.mainCamera.fieldView;
    }
    public void SetCameraData(GameTerrainData terrainData)
    {
        sightCamera.localPosition = terrainData.sceneData.camera.position.ToV3();
        sightCamera.localRotation = terrainData.sceneData.camera.quaternion.ToV3();
        Camera camera = sightCamera.GetComponent<Camera>();
        camera.clearFlags = (CameraClearFlags)terrainData.sceneData.camera.flags;
        camera.fieldOfView = terrainData.sceneData.camera.fieldView;
    }

    public void SetLightData(GameTerrainData terrainData)
    {
        sceneLight.localRotation = terrainData.sceneData.lightData.quaternion.ToV3();
        Light light = sceneLight.GetComponent<Light>();
        // The light type is cast from a stored int, and the light color is taken from lightData's
        // fogColor field.
        light.type = (LightType)terrainData.sceneData.lightData.type;
        light.color = terrainData.sceneData.lightData.fogColor.ToColor();
        light.intensity = terrainData.sceneData.lightData.intensity;
    }

    public void SetSceneLightData(GameTerrainData terrainData)
    {
        // The skybox always comes from one fixed Resources path, and fog is switched on no matter
        // what the data says. Only the fog color, mode and distances and the ambient settings come
        // from the level.
        RenderSettings.skybox = Resources.Load("Map/Sky/TCP2_Demo_SkyboxDay") as Material;
        RenderSettings.fog = true;
        Debug.Log("RenderSettings.fog .. " + RenderSettings.fog);
        RenderSettings.fogColor = terrainData.sceneData.lightRenderData.fogColor.ToColor();
        Debug.Log("RenderSettings.fogColor .. " + RenderSettings.fogColor);
        RenderSettings.fogMode = (FogMode)terrainData.sceneData.lightRenderData.fogMode;
        RenderSettings.fogStartDistance = terrainData.sceneData.lightRenderData.fogStart;
        Debug.Log("RenderSettings.fogStartDistance .. " + RenderSettings.fogStartDistance);
        RenderSettings.fogEndDistance = terrainData.sceneData.lightRenderData.fogEnd;
        Debug.Log("RenderSettings.fogEndDistance .. " + RenderSettings.fogEndDistance);
        RenderSettings.ambientMode = (UnityEngine.Rendering.AmbientMode)terrainData.sceneData.lightRenderData.ambientMode;
        RenderSettings.ambientLight = terrainData.sceneData.lightRenderData.ambientColor.ToColor();
    }
}
