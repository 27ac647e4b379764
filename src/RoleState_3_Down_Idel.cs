//
//  下蹲待机状态
//

public class RoleState_3_Down_Idel : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        // The crouching rest state, entered after StandDown, after a crouch walk stops, or from
        // CheckAnimEnd.
        entity.DownIdelEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        entity.DownIdelUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.DownIdelExit();
    }

    // 消息处理
    public override bool OnMessage(RoleControl entity, Telegram msg)
    {
        // Only Die, Hurt and DownWalk are handled. Idle, Walk and Run have no case, so StopMove
        // and the Walk or Run keys leave a crouching role where it is.
        switch (msg.mMsg)
        {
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
