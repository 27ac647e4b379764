/// <summary>
/// 协程宿主：不属于任何界面或场景物体的协程都挂在这里跑，切场景不销毁（GetInstance 创建的物体是 DontDestroyOnLoad）
/// </summary>
public class CoroutineManger : SingleMonoBase<CoroutineManger>
{
}
