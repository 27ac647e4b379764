/// <summary>
/// AssetBundle 清单与依赖数据；本工程用 Resources 模式（ResourceLoaderType.TypeResources），没有资源包要准备
/// </summary>
public class AssetBundlesManager : SingleBase<AssetBundlesManager>
{
    public void Init()
    {
    }

    public void LoadData()
    {
    }
}
