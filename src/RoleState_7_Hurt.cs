//
//  角色受击状态
//

public class RoleState_7_Hurt : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.HurtEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        // HurtUpdate first applies the queued damage, then CheckAnimEnd decides whether 1.4 s and
        // the clip threshold have passed.
        entity.HurtUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.HurtExit();
    }

    // 消息处理
    public override bool OnMessage(RoleControl entity, Telegram msg)
    {
        // Hurt has no Hurt case, so a second hit while hurt only adds to curHurt and the clip does
        // not restart.
        switch (msg.mMsg)
        {
            case KEY_ACTION.Idle:
                {
                    {
                        entity.ToRoleState_1_Idel();
                        break;
                    }
                }
            // If Idle, Walk, Run or DownWalk arrives before HurtUpdate runs, the queued damage
            // stays in curHurt. It still counts against life in Hurt and TryHurt.
            case KEY_ACTION.Die:
                {
                    {
                        entity.ToRoleState_4_Die();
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
