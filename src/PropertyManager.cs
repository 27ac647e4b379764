/*
 * Loads the prototype tables once and serves typed lookups through static helpers. LoadProtoData
 * must be run as a coroutine and finish before lookups return data; until then propertyData is
 * null and every getter returns null. The second asset is deserialized only to run
 * PropertyStaticData.Init and is not kept.
 */
using ProtoBuf;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public class PropertyManager : SingleBase<PropertyManager>
{
    public PropertyData propertyData;

    public IEnumerator LoadProtoData()
    {
        string bundleName = "prototype";
        // Waits for the shared bundle to be prepared before either asset is read from it.
        yield return SingleMonoBase<CoroutineManger>.GetInstance().StartCoroutine(SingleMonoBase<ResourceManagerCenter>.GetInstance().PrepareLoadAsset(bundleName));
        string path = "Data/Prototype/prototype";
        TextAsset txt = SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(path, bundleName);
        this.propertyData = BXExcelUtil.DeserializeClass<PropertyData>(txt.bytes);
        path = "Data/Prototype/ConstantsInfoStatic";
        txt = SingleMonoBase<ResourceManagerCenter>.GetInstance().LoadAssetToMemory<TextAsset>(path, bundleName);
        PropertyStaticData staticData = BXExcelUtil.DeserializeClass<PropertyStaticData>(txt.bytes);
        staticData.Init();
    }

    private IDictionary GetPrototypeDic<T>()
    {
        if (this.propertyData == null)
        {
            return null;
        }
        return propertyData.GetPrototypeDic<T>();
    }

    private T GetPrototypeValue<T>(int id) where T : class
    {
        if (this.propertyData == null)
        {
            return null;
        }
        return propertyData.GetPrototypeValue<T>(id);
    }

    private T GetPrototypeValue<T>(long id) where T : class
    {
        if (this.propertyData == null)
        {
            return null;
        }
        return propertyData.GetPrototypeValue<T>(id);
    }

    /// <summary>
    /// Static entry points go through the singleton, so a missing id or a lookup before loading
    /// both give null, while a type no table holds throws.
    /// </summary>
    public static T GetValue<T>(int id) where T : class
    {
        return Instance().GetPrototypeValue<T>(id);
    }

    public static T GetValue<T>(long id) where T : class
    {
        return Instance().GetPrototypeValue<T>(id);
    }

    public static IDictionary GetDic<T>() where T : class
    {
        return Instance().GetPrototypeDic<T>();
    }
}

[ProtoContract]
public class PropertyStaticData
{
    /// <summary>
    /// Its only member; Init forwards to it, so the asset must include it.
    /// </summary>
    [ProtoMember(1)]
    public ConstantsInfoStatic ConstantInfo;

    public void Init()
    {
        ConstantInfo.Init();
    }
}
