/// <summary>
/// 有限状态机：全局状态每帧先于当前状态执行；消息先给当前状态，没处理再给全局状态
/// </summary>
public class StateMachine<T>
{
    private T _owner;

    private State<T> _currentState;

    private State<T> _globalState;

    public StateMachine(T owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Calls Enter on the new state but not Exit on the old one, unlike ChangeState; a null state
    /// throws here.
    /// </summary>
    public void SetCurrentState(State<T> state)
    {
        _currentState = state;
        _currentState.Enter(_owner);
    }

    public void SetGlobalState(State<T> state)
    {
        // No Enter call is made for the global state.
        _globalState = state;
    }

    public void ChangeState(State<T> state)
    {
        if (_currentState != null)
        {
            _currentState.Exit(_owner);
        }
        _currentState = state;
        _currentState.Enter(_owner);
    }

    public void Update()
    {
        if (_globalState != null)
        {
            _globalState.Execute(_owner);
        }
        if (_currentState != null)
        {
            _currentState.Execute(_owner);
        }
    }

    /// <summary>
    /// Returns true once a state's OnMessage handles the message; the global state is asked only
    /// when there is no current state or the current state returns false.
    /// </summary>
    public bool HandleMessage(Telegram msg)
    {
        if (_currentState != null && _currentState.OnMessage(_owner, msg))
        {
            return true;
        }
        return _globalState != null && _globalState.OnMessage(_owner, msg);
    }
}
