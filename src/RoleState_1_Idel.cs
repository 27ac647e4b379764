//
//  角色待机状态
//

public class RoleState_1_Idel : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        // IdelEnter clears move and plays idle; this state has no timed exit and waits for a
        // message.
        entity.IdelEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        entity.IdelUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.IdelExit();
    }

    // 消息处理
    public override bool OnMessage(RoleControl entity, Telegram msg)
    {
        // The only role-state switch with a Fall case, so Fall() reaches the Fall state from here.
        // Idle, StandUp and DownIdle have no case; an Idle key leaves the role where it is.
        switch (msg.mMsg)
        {
            case KEY_ACTION.StandDown:
                {
                    entity.ToRoleState_3_StandDown();
                    break;
                }
            case KEY_ACTION.Die:
                {
                    entity.ToRoleState_4_Die();
                    break;
                }
            case KEY_ACTION.Walk:
                {
                    entity.ToRoleState_5_Walk();
                    break;
                }
            case KEY_ACTION.Scare:
                {
                    entity.ToRoleState_6_Scare();
                    break;
                }
            case KEY_ACTION.Hurt:
                {
                    entity.ToRoleState_7_Hurt();
                    break;
                }
            case KEY_ACTION.Run:
                {
                    entity.ToRoleState_8_Run();
                    break;
                }
            case KEY_ACTION.DownWalk:
                {
                    entity.ToRoleState_9_Down_Walk();
                    break;
                }
            case KEY_ACTION.Fall:
                {
                    entity.ToRoleState_10_Fall();
                    break;
                }
        }
        return false;
    }
}
