//
//  跌倒状态
//

using UnityEngine;

/// <summary>
/// The falling state. FallUpdate leaves it without any message once CheckAnimEnd's 1.4 s and clip
/// thresholds pass, returning to idle or to the role's move type.
/// </summary>
public class RoleState_10_Fall : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.FallEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        entity.FallUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.FallExit();
    }

    // 消息处理
    public override bool OnMessage(RoleControl entity, Telegram msg)
    {
        // Handles eight keys; Fall, StandUp and DownIdle have no case, so a repeated Fall does not
        // restart the clip. Each case returns false, the same as an unmatched key.
        switch (msg.mMsg)
        {
            case KEY_ACTION.Idle:
                {
                    {
                        entity.ToRoleState_1_Idel();
                        break;
                    }
                }
            case KEY_ACTION.StandDown:
                {
                    {
                        entity.ToRoleState_3_StandDown();
                        break;
                    }
                }
            case KEY_ACTION.Die:
                {
                    {
                        // Hurt() sends Die when a hit kills the role, so a killing blow during a
                        // fall ends it here.
                        entity.ToRoleState_4_Die();
                        break;
                    }
                }
            case KEY_ACTION.Scare:
                {
                    {
                        entity.ToRoleState_6_Scare();
                        break;
                    }
                }
            case KEY_ACTION.Hurt:
                {
                    {
                        entity.ToRoleState_7_Hurt();
                        break;
                    }
                }
            case KEY_ACTION.Walk:
                {
                    {
                        entity.ToRoleState_5_Walk();
                        break;
                    }
                }
            case KEY_ACTION.Run:
                {
                    {
                        entity.ToRoleState_8_Run();
                        break;
                    }
                }
            case KEY_ACTION.DownWalk:
                {
                    {
                        entity.ToRoleState_9_Down_Walk();
                        break;
                    }
                }
        }
        return false;
    }
}
