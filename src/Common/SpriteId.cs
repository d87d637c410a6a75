/*
 * Enum of 33 sprite names with explicit values 1 to 33, assigned in ordinal (case-sensitive) order
 * of the names.
 */
namespace com.bribevex.Common
{
    /// <summary>
    /// 图片 Id：值是 TableTemplateSprite 的模板 Id，名字是图片名
    /// </summary>
    public enum SpriteId
    {
        /// <summary>
        /// Numbering starts at 1, so default(SpriteId), which is 0, names no sprite. Values are
        /// explicit, so inserting a name at its sorted position does not renumber the others; a new
        /// member needs its own Id.
        /// </summary>
        Button_Normal_03 = 1,
        Button_Normal_04 = 2,
        IMAGE_JINBI64 = 3,
        IMAGE_LIZHI64 = 4,
        IdiomDianGuEnd0 = 5,
        IdiomDianGuEnd1 = 6,
        IdiomDianGuWord0 = 7,
        IdiomDianGuWord1 = 8,
        Image_DaBaoXiang_Guan = 9,
        Image_DaBaoXiang_Kai = 10,
        Image_JieSuan_FangShengJi = 11,
        Image_JieSuan_RenShengJi = 12,
        Image_JieSuan_TiShi_JinSheng = 13,
        Image_JieSuan_TiShi_TiSheng = 14,
        Image_JieSuan_TiShi_XianYou = 15,
        Image_JieSuan_XunXian = 16,
        Image_XiuLian_WenZiDi_CuoWu = 17,
        Image_XiuLian_WenZiDi_MoRen = 18,
        Image_XiuLian_WenZiDi_ZhengQue = 19,
        Image_ZhuanPan_DaHongBao = 20,
        Image_turntable_start = 21,
        Image_turntable_start_disable = 22,
        Panel_ChengYu_DaiPanDuan = 23,
        Panel_ChengYu_DengYu = 24,
        Panel_ChengYu_GuDing = 25,
        Panel_ChengYu_Kong = 26,
        Panel_ChengYu_TiShi = 27,
        Panel_ChengYu_TuoDong = 28,
        Panel_ChengYu_XuanZe = 29,
        Panel_ChengYu_ZhengQue = 30,
        Panel_JieShi_TianZiGe = 31,
        Panel_XunXianChengGong_ChengGongJieMu_HuoDeDaoJu = 32,
        Panel_XunXianChengGong_ChengGongJieMu_XianYouChuXian = 33,
    }
}
