/*
 * Serializable per-role placement and movement record for a level, stored under protobuf member
 * numbers 1 to 13 and edited in the Unity inspector, with the transform fields hidden there.
 */
using UnityEngine;
using System;
using ProtoBuf;
[Serializable]
[ProtoContract()]
public class RoleData
{
    [ProtoMember(1)]
    [Tooltip("res id")]
    public int objectId;
    [ProtoMember(2)]
    [Tooltip("路径类型")]
    public RolePathType pathType;//路径类型
    [ProtoMember(3)]
    [Tooltip("移动类型")]
    public RoleMoveType moveType;//移动方式

    [ProtoMember(4)]
    [Tooltip("初始位置")]
    public float startPos;//初始位置
    [ProtoMember(5)]
    [Tooltip("移动速度")]
    public float moveSpeed = 1;//移动速度
    [ProtoMember(6)]
    [Tooltip("正方向")]
    public bool forward;//正方向
    [ProtoMember(7)]
    [Tooltip("是否是Boss")]
    public bool boss;//是否boss

    [ProtoMember(8)]
    [HideInInspector]
    public BezierSpline curve;//曲线

    /// <summary>
    /// Position, rotation and scale use the protobuf vector wrappers, since Unity's own vector
    /// types carry no ProtoContract.
    /// </summary>
    [ProtoMember(9)]
    [HideInInspector]
    public ProptoVector3 position = new ProptoVector3();

    [ProtoMember(10)]
    [HideInInspector]
    public ProptoVector4 quaternion = new ProptoVector4();

    [ProtoMember(11)]
    [HideInInspector]
    public ProptoVector3 scale = new ProptoVector3();

    [ProtoMember(12)]
    [Tooltip("质量")]
    public float mass = -1;
    [ProtoMember(13)]
    [Tooltip("移动一趟等待时间")]
    public float waitTime;
    /// <summary>
    /// Copies only the movement settings; objectId, curve, position, quaternion and scale keep this
    /// instance's values.
    /// </summary>
    public void CopyValue(RoleData value)
    {
        this.pathType = value.pathType;
        this.moveType = value.moveType;
        this.startPos = value.startPos;
        this.moveSpeed = value.moveSpeed;
        this.forward = value.forward;
        this.boss = value.boss;
        this.mass = value.mass;
        this.waitTime = value.waitTime;
    }
}
