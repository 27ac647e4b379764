//
//  角色站游走状态
//

public class RoleState_5_Walk : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.WalkEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        // WalkUpdate moves the role only once spline, role and roleData are all set, so Init must
        // have run.
        entity.WalkUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.WalkExit();
    }

    // 消息处理
    public override bool OnMessage(RoleControl entity, Telegram msg)
    {
        // Handles Idle, StandDown, Die, Scare, Hurt and Run. Walk, DownWalk, Fall and DownIdle
        // have no case, so a walking role cannot switch to crouch walking or fall from here. After
        // Hurt, CheckAnimEnd brings a walk-type role with a path back here.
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
            case KEY_ACTION.Run:
                {
                    {
                        entity.ToRoleState_8_Run();
                        break;
                    }
                }
        }
        return false;
    }
}
