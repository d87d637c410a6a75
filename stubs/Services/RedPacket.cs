// Stand-in for the red packet SDK (com.bribevex.SDK.RedPacket): it exists in the scene and initialises, but holds
// no cash: there is never a red packet to open and the money stays 0 unless a test's own call gives cash (GiveCash).
using System;
using UnityEngine;

namespace com.bribevex.SDK.RedPacket
{
    /// <summary>
    /// 红包 SDK 回报给游戏的事件
    /// </summary>
    public interface IRedPacketListener
    {
        void OnPlayerMoneyChanged(float money);
    }

    public class RedPacketManager : MonoBehaviour
    {
        const string PlayerIdKey = "RedPacketManager.PlayerId";

        public static RedPacketManager Instance { get; private set; }
        public static bool IsInitSuccess { get; private set; }
        public static string playerId { get; private set; }

        public string url = "http://redpacket.example/";
        public bool isOpenLog;
        public float playerMoney { get; private set; }
        public bool isHaveRedCash { get { return playerMoney > 0; } }
        public bool IsShow { get; private set; }

        IRedPacketListener _listener;
        float _maxCashLimit;

        void Awake()
        {
            Instance = this;
            if (!PlayerPrefs.HasKey(PlayerIdKey))
            {
                PlayerPrefs.SetString(PlayerIdKey, Guid.NewGuid().ToString("N"));
                PlayerPrefs.Save();
            }
            playerId = PlayerPrefs.GetString(PlayerIdKey);
        }

        void Start() { IsInitSuccess = true; }

        void OnDestroy()
        {
            if (Instance == this) Instance = null;
            IsInitSuccess = false;
        }

        public void Init(IRedPacketListener listener, float redTime, float interval) { _listener = listener; }
        public void IsOpenLog(bool open) { isOpenLog = open; }
        public void SetWaitOpenTriggerInterval(float seconds) { }
        public void SetMaxCashLimit(float max) { _maxCashLimit = max; }
        public void SetFakerPackName(string name) { }
        public void SetGetRedPacketTips(string tips) { }
        public void Show() { IsShow = true; }

        public void SetPlayerMoney(float money)
        {
            playerMoney = money;
            _listener?.OnPlayerMoneyChanged(money);
        }

        // 没有现金时没有可开的红包
        public void CheckRedPacket() { }
        public void OpenRedPacket() { }
        public void ShowHaveOpen(float money) { }

        // 只有测试自己的调用可以给现金
        public void GiveCash(float money) { SetPlayerMoney(playerMoney + money); }
    }
}
