/// <summary>
/// 热更新入口组件：本工程没有热更新补丁要载入，封面在它之后直接继续载入游戏
/// </summary>
public class FishHotFix_Inlet : SingleMonoBase<FishHotFix_Inlet>
{
}
