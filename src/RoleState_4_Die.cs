//
//  角色死亡状态
//

public class RoleState_4_Die : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        // DieEnter disables the Animator. None of these three calls changes state, and there is no
        // OnMessage.
        entity.DieEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        entity.DieUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.DieExit();
    }
}
