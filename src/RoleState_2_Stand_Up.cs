//
//  角色站起状态
//

public class RoleState_2_Stand_Up : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.StandUpEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        // StandUpUpdate moves the role to Idle once the clip reaches normalized time 1; this class
        // overrides no OnMessage.
        entity.StandUpUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.StandUpExit();
    }
}
