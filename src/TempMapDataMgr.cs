/*
 * Keeps the level TextAssets assigned in the inspector in a table keyed by asset name, and
 * deserializes one into a TerrainData on request; an unknown name is logged and gives null.
 */
using System.Collections.Generic;
using UnityEngine;

public class TempMapDataMgr : MonoBehaviour
{
    public static TempMapDataMgr instance;
    public List<TextAsset> _list;
    void Awake()
    {
        instance = this;
        for (int i = 0; i < _list.Count; i++)
        {
            TextAsset asset = _list[i];
            // Dictionary.Add throws on a repeated key, so every asset in _list needs a distinct
            // name.
            datas.Add(asset.name, asset);
        }
    }

    private Dictionary<string, TextAsset> datas = new Dictionary<string, TextAsset>();


    public TerrainData GetLevelData(string fileName)
    {
        if (!datas.ContainsKey(fileName))
        {
            Debug.Log("TempMapDataMgr not have LoadLevel Data: " + fileName);
            return null;
        }
        return BXExcelUtil.DeserializeClass<TerrainData>(datas[fileName].bytes);
    }
}
