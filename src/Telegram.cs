/// <summary>
/// 发给状态机的消息
/// </summary>
public class Telegram
{
    public int mMsg;
}
