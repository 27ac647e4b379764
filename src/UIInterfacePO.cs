/*
 * Protobuf-net record for one interface row in UIWindowInfoPO.UIInterfacePODic; the windowIds
 * getter returns the backing list, which starts empty when the data holds no ids.
 */
using System.Collections.Generic;
using ProtoBuf;

[ProtoContract]
public class UIInterfacePO
{
    [ProtoMember(1)]
    public int id;
    [ProtoMember(2)]
    public string desc;
    [ProtoMember(3)]
    public string name;
    [ProtoMember(4)]
    public List<int> _windowIds = new List<int>();

    public List<int> windowIds
    {
        get { return _windowIds; }
    }

    [ProtoMember(5)]
    public string interfacePath;
    [ProtoMember(6)]
    public int sceneId;
    [ProtoMember(7)]
    public int bannerType;
}
