using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// Json 配置：Resources/Configs 下与配置类同名的文件
    /// </summary>
    public class ConfigManager
    {
        public static AppInfoConfig AppInfoConfig { get; set; }

        public IdiomConstantsConfig IdiomConstantsConfig { get; private set; }

        public GameConstantsConfig GameConstantsConfig { get; private set; }

        public ClientConfig ClientConfig { get; private set; }

        public ChannelConfig ChannelConfig { get; private set; }

        public ServerListConfig ServerListConfig { get; private set; }

        public BattleConfig BattleConfig { get; private set; }

        public BattleEntranceConfig BattleEntranceConfig { get; private set; }

        public BattleRocketGunConfig BattleRocketGunConfig { get; private set; }

        public BattleTeXieNonSPGConfig BattleTeXieNonSPGConfig { get; private set; }

        public BattleTeXieRocketGunConfig BattleTeXieRocketGunConfig { get; private set; }

        public BattleTeXieSPGConfig BattleTeXieSPGConfig { get; private set; }

        public ClientGameConfig ClientGameConfig { get; private set; }

        public ClientResourceConfig ClientResourceConfig { get; private set; }

        public TuZhuangConfig TuZhuangConfig { get; private set; }

        public UIEffectConfig UIEffectConfig { get; private set; }

        public WorldMapBuildingPosConfig WorldMapBuildingPosConfig { get; private set; }

        public ZhenYingConstantsConfig ZhenYingConstantsConfig { get; private set; }

        public ZhuangJiaMonsterConstantsConfig ZhuangJiaMonsterConstantsConfig { get; private set; }

        public BossMaginotConstantsConfig BossMaginotConstantsConfig { get; private set; }

        public JiXianTiaoZhanConfig JiXianTiaoZhanConfig { get; private set; }

        public JiaoFeiConfig JiaoFeiConfig { get; private set; }

        public TuanWarConfig TuanWarConfig { get; private set; }

        public void Init()
        {
            IdiomConstantsConfig = Load<IdiomConstantsConfig>();
            GameConstantsConfig = Load<GameConstantsConfig>();
            ClientConfig = Load<ClientConfig>();
            ChannelConfig = Load<ChannelConfig>();
            ServerListConfig = Load<ServerListConfig>();
            ServerListConfig.Init();
            BattleConfig = Load<BattleConfig>();
            BattleEntranceConfig = Load<BattleEntranceConfig>();
            BattleRocketGunConfig = Load<BattleRocketGunConfig>();
            BattleTeXieNonSPGConfig = Load<BattleTeXieNonSPGConfig>();
            BattleTeXieRocketGunConfig = Load<BattleTeXieRocketGunConfig>();
            BattleTeXieSPGConfig = Load<BattleTeXieSPGConfig>();
            ClientGameConfig = Load<ClientGameConfig>();
            ClientResourceConfig = Load<ClientResourceConfig>();
            TuZhuangConfig = Load<TuZhuangConfig>();
            UIEffectConfig = Load<UIEffectConfig>();
            WorldMapBuildingPosConfig = Load<WorldMapBuildingPosConfig>();
            ZhenYingConstantsConfig = Load<ZhenYingConstantsConfig>();
            ZhuangJiaMonsterConstantsConfig = Load<ZhuangJiaMonsterConstantsConfig>();
            BossMaginotConstantsConfig = Load<BossMaginotConstantsConfig>();
            JiXianTiaoZhanConfig = Load<JiXianTiaoZhanConfig>();
            JiaoFeiConfig = Load<JiaoFeiConfig>();
            TuanWarConfig = Load<TuanWarConfig>();
        }

        public static T Load<T>() where T : JsonData, new()
        {
            var textAsset = Resources.Load<TextAsset>("Configs/" + typeof(T).Name);
            if (null == textAsset)
            {
                LogManager.LogError("config[", typeof(T).Name, "] not found");
                return new T();
            }

            return JsonUtil.ImportFromJsonContent(textAsset.text, typeof(T)) as T ?? new T();
        }
    }
}
