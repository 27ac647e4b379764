/// <summary>
/// Base state whose hooks all do nothing. Subclasses override only the ones they need.
/// </summary>
public class State<TGameEntity>
{
    /// <summary>
    /// 进入状态的执行一次
    /// </summary>
    public virtual void Enter(TGameEntity entity)
    {
    }

    /// <summary>
    /// 执行状态 每帧执行
    /// </summary>
    public virtual void Execute(TGameEntity entity)
    {
    }
    /// <summary>
    /// 执行状态 每帧执行
    /// </summary>
    public virtual void ExecuteFixed(TGameEntity entity)
    {
    }

    /// <summary>
    /// 退出之前执行一次
    /// </summary>
    public virtual void Exit(TGameEntity entity)
    {
    }

    /// <summary>
    /// Returning false means this state did not handle the message.
    /// </summary>
    public virtual bool OnMessage(TGameEntity entity, Telegram msg)
    {
        return false;
    }
}
