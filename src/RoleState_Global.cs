//
//  玩家全局状态类
//

// 玩家全局状态
public class RoleState_Global : State<RoleControl>
{
    // 进状态 
    public override void Enter(RoleControl entity)
    {
    }

    // 状态执行代码
    public override void Execute(RoleControl entity)
    {
        // UpdateGlobal keeps the status bar facing GunManager.Forward, but only during Battle.
        entity.UpdateGlobal();
    }

    // 退出状态
    public override void Exit(RoleControl entity)
    {
    }
}
