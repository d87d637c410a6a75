/*
 * Keeps a GameRecord that is created on first use. In Init, it logs the record's last account and
 * makes sure an AllSDKCallBack sits on its own GameObject; Tick and FixedTick do nothing.
 */
using com.bribevex.Common;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 存档和 SDK 的常驻管理器
    /// </summary>
    public class UnitySDKManager : UnitySingletonPersistent<UnitySDKManager>
    {
        private GameRecord _gameRecord;

        public GameRecord GameRecord
        {
            get { return _gameRecord ?? (_gameRecord = new GameRecord()); }
        }

        public void Init()
        {
            LogManager.Log("UnitySDKManager Init, last account: ", GameRecord.System.LastAccount);
            // 原生 SDK 把结果发给这个对象上的 AllSDKCallBack
            GameObjectHelper.TouchComponent<AllSDKCallBack>(gameObject);
        }

        public void Tick(float deltaTimeInSecond)
        {
        }

        public void FixedTick(float deltaTimeInSecond)
        {
        }
    }
}
