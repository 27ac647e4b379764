/*
 * Scene-level facade that publishes itself through Instance and forwards online-parameter and
 * game-box calls to two helper components it attaches to its own GameObject. Instance stays null
 * until Awake runs, and a later TeldanexManager's Awake replaces it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//广告管理类
public class TeldanexManager : MonoBehaviour
{
    public const int SWITCH_ON = 1;
    public const int SWITCH_OFF = 0;
    static TeldanexManager _instance;
    public static TeldanexManager Instance
    {
        get {
            return _instance;
        }
    }
    TeldanexOLParameter _olparameter;
    void Awake()
    {
        _instance = this;
        // Both helpers are added here, so RequestParameter, GetTeldanexGameBox and OnJumpAppstore
        // fail before Awake has run.
        _olparameter = gameObject.AddComponent<TeldanexOLParameter>();
        boxList = gameObject.AddComponent<TeldanexBoxList>();
    }

    //请求在线参数
    public void RequestParameter(Action<int, string> callBack)
    {
        _olparameter.GetOlParameter(callBack);
    }

    //获取请求参数
    public int GetParameter(string key)
    {
        // The value comes from whatever the helper holds, so it reflects the last RequestParameter
        // fetch.
        return _olparameter.GetIntParameter(key);
    }


    public string GetStringParameter(string key)
    {
       return _olparameter.GetStringParameter(key);
    }

    //获取游戏盒子
    TeldanexBoxList boxList;
    public void GetTeldanexGameBox(Action<int> callback)
    {
        boxList.Connect(callback);
    }
    //获取游戏盒子数据
    public List<TeldanexBoxList.TeldanexBoxListData> GetMoreGameList()
    {
        // Only valid after GetTeldanexGameBox has reported 1.
        return boxList.GetMoreGameListData();
    }

    //跳转商店的相关通知
    public void OnJumpAppstore(string jumpUrl)
    {
        boxList.SendJumpAppstoreMessage(jumpUrl);
    }
}
