// Stand-in for the red packet SDK (com.bribevex.SDK.RedPacket): it exists in the scene and initialises, but holds
// no cash: there is never a red packet to open and the money stays 0 unless a test's own call gives cash (GiveCash),
// which makes one red packet of that amount; checking shows it, opening it reports the amount and the new total.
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
        // 有红包可开
        void OnShowRedPacket();
        // 打开了红包：本次金额和打开后的总额
        void OnOpenRedPacket(float money, float total);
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
        public bool isHaveRedCash { get { return _cash > 0; } }

        IRedPacketListener _listener;
        float _cash;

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
        public void SetMaxCashLimit(float max) { }
        public void SetFakerPackName(string name) { }
        public void SetGetRedPacketTips(string tips) { }
        public void Show() { }

        public void SetPlayerMoney(float money)
        {
            playerMoney = money;
            _listener?.OnPlayerMoneyChanged(money);
        }

        // 没有现金时没有可开的红包
        public void CheckRedPacket()
        {
            if (_cash > 0) _listener?.OnShowRedPacket();
        }

        public void OpenRedPacket()
        {
            if (_cash <= 0) return;
            var money = _cash;
            _cash = 0;
            _listener?.OnOpenRedPacket(money, playerMoney + money);
        }

        public void ShowHaveOpen(float money) { Console.Error.WriteLine("[redpacket] opened " + money); }

        // 只有测试自己的调用可以给现金：一个这么多钱的红包
        public void GiveCash(float money) { _cash += money; }
    }
}
