//
//  角色跑动状态
//

public class RoleState_8_Run : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.RunEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        // RunUpdate uses the same moveSpeed as walking; only the clip differs.
        entity.RunUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.RunExit();
    }

    // 消息处理
    public override bool OnMessage(RoleControl entity, Telegram msg)
    {
        // Handles Idle, StandDown, Die, Scare, Hurt and Walk; there is no case for Run, DownWalk,
        // Fall or DownIdle. Because Scare ends in Run, a scared walking role comes back running.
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
        }
        return false;
    }
}
