/*
 * Holds constants for several game modes as public upper-case fields filled from JSON, grouped by
 * region: season basics, a competitive mode, a group battle, and several resource-raid systems.
 * The class has no logic, so nothing here checks ranges, units or the relations between fields.
 * For example, no check ties a daily maximum to its matching default amount, or a start time to
 * its length.
 */
namespace com.bribevex.Common
{
    public class ZhenYingConstantsConfig : JsonData
    {
        #region 赛季基础配置
        public int YUAN_SHUAI_XUAN_JU_NEED_JUN_TUAN_LEVEL;
        public int YUAN_SHUAI_XUAN_JU_BAO_MING_MAX_AMOUNT;
        public int YUAN_SHUAI_XUAN_JU_TOU_PIAO_WEI_WANG;
        public int JING_YING_JUN_TUAN_NEED_JUN_TUAN_LEVEL;
        /// <summary>
        /// Page number used as a default; whether it counts from 0 or 1 is not set here.
        /// </summary>
        public int DA_BEN_YING_DEFAULT_PAGE;
        public int ZHAN_YOU_DU_ZHAN_LING;
        public int TOU_ZI_DEFAULT_AMOUNT;
        public int BU_SHU_MAX;
        public int XUAN_YAN_MAX;
        public int ZHU_FANG_DEFAULT_AMOUNT;
        public int CHAI_FANG_DEFAULT_AMOUNT;
        public int ZHAN_YOU_DU_TOU_ZI_DAILY_MAX;
        public int ZHAN_YOU_DU_ZHU_FANG_DAILY_MAX;
        public int ZHAN_YOU_DU_CHAI_FANG_DAILY_MAX;
        public int ZHAN_YOU_DU_KUANG_LVE_DUO_DAILY_MAX;
        /// <summary>
        /// An int, unlike the two time fields in the group-battle region, which are strings.
        /// </summary>
        public int CENTER_CITY_OPEN_TIME;

        #endregion

        #region 竞技赛基础配置
        public int ZHEN_YING_ZHAN_PAI_DUI_MAX_AMOUNT;
        public int ZHEN_YING_ZHAN_CHU_ZHAN_MAX_AMOUNT;
        public int ZHEN_YING_ZHAN_RU_CHANG_TIME;
        public int ZHEN_YING_ZHAN_ZHAN_QIAN_ZHUN_BEI_TIME;
        public int ZHEN_YING_ZHAN_CHOU_BEI_TIME;
        public int ZHEN_YING_ZHAN_ZHAN_DOU_JIE_SUAN_TIME;
        public int ZHEN_YING_ZHAN_DEFAULT_LIAN_SHENG_TIME;
        public int JUN_TUAN_ZHAN_DEFAULT_LIAN_SHENG_TIME;
        public int ZHEN_YING_ZHAN_CAN_YU_REWARD;
        /// <summary>
        /// Scene Ids here and in the raid region are plain ints; this class does not check that a
        /// matching scene exists.
        /// </summary>
        public int ZHEN_YING_ZHAN_BATTLE_SCENE_ID;

        #endregion

        #region 军团战基础配置
        public int JUN_TUAN_ZHAN_PAI_DUI_MAX_AMOUNT;
        public int JUN_TUAN_ZHAN_BAO_MING_END_HOUR;
        public int JUN_TUAN_ZHAN_CHOU_BEI_TIME;
        public int JUN_TUAN_ZHAN_RU_CHANG_TIME;
        public int JUN_TUAN_ZHAN_ZHAN_QIAN_ZHUN_BEI_TIME;
        public int JUN_TUAN_ZHAN_ZHAN_DOU_JIE_SUAN_TIME;
        /// <summary>
        /// Times kept as strings; this class does not parse or validate their format.
        /// </summary>
        public string JUN_TUAN_ZHAN_JIE_SHU_END_TIME;
        public string JUN_TUAN_ZHAN_CHONG_ZHI_START_TIME;
        /// <summary>
        /// Length that goes with the string start time above; its unit is not stated in this class.
        /// </summary>
        public int JUN_TUAN_ZHAN_CHONG_ZHI_TIME_LENGTH;
        public int JUN_TUAN_ZHAN_CAN_YU_REWARD;

        #endregion

        #region 抢领电池配置

        public int DA_BEN_YING_ATTACK_WIN_WEI_WANG;
        public int DA_BEN_YING_ATTACK_LOST_WEI_WANG;
        public int DA_BEN_YING_LVE_DUO_COST_TI_LI;
        public int DA_BEN_YING_HUMAN_AMOUNT_ON_PAGE;
        public int DA_BEN_YING_BATTLE_SCENE_ID;
        public int DA_BEN_YING_LVE_DUO_ADD_EXP;

        #endregion

        #region 狂战电池配置

        public int KUANG_ZHAN_LVE_DUO_ADD_CHOU_HEN;
        public int KUANG_ZHAN_QIANG_ZHAN_ADD_CHOU_HEN;
        public int KUANG_ZHAN_DA_BAO_ADD_CHOU_HEN;
        public int CHOU_HEN_VALUE_MAX;
        public int TONG_MENG_KUANG_BUFF_VALUE;
        public int JU_DIAN_KUANG_AMOUNT;
        public int KUANG_BATTLE_COST_TI_LI;
        public int KUANG_BATTLE_ADD_EXP;
        public int KUANG_ZHAN_LING_TIME;
        /// <summary>
        /// Costs for the first and second extra time; nothing here requires the second to be
        /// higher.
        /// </summary>
        public int KUANG_MORE_TIME_1_COST_DIAMOND;
        public int KUANG_MORE_TIME_2_COST_DIAMOND;

        #endregion

        #region 劫夺狂系统配置
        public int KUANG_LVE_DUO_COST_TI_LI;
        public int ZHAN_YOU_DU_KUANG_LVE_DUO;
        public int KUANG_NO_BATTLE_TIME;
        public int BAO_KUANG_TIME;
        public int KUANG_LVE_DUO_ADD_EXP;
        public int KUANG_LVE_DUO_ADD_WEI_WANG;
        /// <summary>
        /// Recovery period; together with the maximum point value and the per-recovery amount
        /// below, it sets how fast points refill.
        /// </summary>
        public int KUANG_LVE_DUO_PERIOD_RECOVER_SECOND;
        public int KUANG_LVE_DUO_MAX_POINT;
        public int RECOVER_KUANG_LVE_DUO_POINT_EVERY_TIME;

        /// <summary>
        /// Sits inside the last region although its name does not match that region's other fields.
        /// </summary>
        public int JING_YING_JING_SAI_TIME_LENGTH;
        #endregion
    }
}
