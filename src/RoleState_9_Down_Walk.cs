//
//  下蹲走动
//

public class RoleState_9_Down_Walk : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.DownWalkEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        entity.DownWalkUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.DownWalkExit();
    }

    // 消息处理
    public override bool OnMessage(RoleControl entity, Telegram msg)
    {
        // Only DownIdle, Die and Hurt are handled. StopMove sends DownIdle to crouch-walk roles,
        // which lands here; Idle, Walk and Run have no case.
        switch (msg.mMsg)
        {
            case KEY_ACTION.DownIdle:
                {
                    {
                        entity.ToRoleState_3_DownIdel();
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
            case KEY_ACTION.Hurt:
                {
                    {
                        entity.ToRoleState_7_Hurt();
                        break;
                    }
                }
        }
        return false;
    }

}
