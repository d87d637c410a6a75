using System.Collections;

namespace com.bribevex.Common
{
    /// <summary>
    /// 资源管理：资源都在 Resources 中，启动时没有需要下载的资源包
    /// </summary>
    public class ResourceManager : Singleton<ResourceManager>
    {
        public IEnumerator InitAsync()
        {
            yield return null;
        }
    }
}
