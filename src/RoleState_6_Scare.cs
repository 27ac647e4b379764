//
//  角色惊吓状态
//

public class RoleState_6_Scare : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
        entity.ScareEnter();
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        // ScareUpdate switches to Run once the die clip reaches normalized time 1; there is no own
        // OnMessage.
        entity.ScareUpdate();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
        entity.ScareExit();
    }
}
