//
//  角色爬下状态
//

public class RoleState_3_Stand_Down : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.StandDownEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        // StandDownUpdate moves the role to crouching idle once the clip reaches normalized time
        // 1; there is no own OnMessage.
        entity.StandDownUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.StandDownExit();
    }
}
