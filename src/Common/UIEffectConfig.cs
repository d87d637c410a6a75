/*
 * Logic-free holder of float fields named as start times, intervals and show times for UI effects;
 * their units are set by the code that reads them.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    public class UIEffectConfig : JsonData
    {
        public float FuBenStageCombatSettlementFirstStarTime;
        public float FuBenStageCombatSettlementStarInterval;
        public float DanCiChouKaZiTankGlowFullScreenStartTime;
        public float DanCiChouKaZiTankBackGroundChangColorTime;
        public float DanChouBackGroundChangeColorTimeInterval;
        public float PlayJiZhuangXiangTime;
        public float PlayFullScreenTime;
        public float TankShowIntervalTime;
        public float NiuBiKaShowTime;
        public float HotAndRedTankShowIntervalTime;
        public float HotAndRedShowUITimeInterval;
    }
}
