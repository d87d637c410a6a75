/*
 * Holds tank speeds, timings, spawn points and drop-display values for the stage mode named in its
 * summary, as plain fields with no logic. Positions of tanks and the boss use PointData, while
 * drop and bonus effects use Vector2.
 */
using UnityEngine;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// 缴费关卡配置
    /// </summary>
    public class JiaoFeiConfig : JsonData
    {
        public float ZhuiJiHengFuTime;
        public float OneKeyJiaoFeiIntervalTime; //一键缴费间隔时间
        public float QiYuBoxEffectLifeTime; //奇遇宝箱出现特效存活时间
        public float CameraFieldOfView;
        public float AttackerTankSpeed;
        public float DefenderTankSpeed;
        public float BossSpeed;
        public float AttackerTankEntranceTime;
        public float BossEntranceTime;
        public float TankRefreshDelayTime;
        public float TankFireIntervalTime;
        /// <summary>
        /// These level requirements are stored as float rather than int.
        /// </summary>
        public float AutoZhuiJiNeedLevel; // 自动追击矿工等级
        public float AutoZhuiJiNeedVIPLevel; // 自动追击矿工Vip等级
        public float AutoZhuiJiFireIntervalTime; // 自动追击矿工自动开火时间
        public float BulletFlyDurationTime; // 子弹飞行时间
        public float BossAlarmTime; // boss警报时间
        public float BackgroundMoveSpeed; // 背景移动速度

        public int DefaultTankTemplateId;
        public PointData AttackerBornPoint;
        public PointData AttackerPoint; //矿工攻击者点
        public PointData DefenderPoint; //矿工防守者点
        public PointData BossDefenderPoint; //boss防守者点
        public PointData BossBornPoint; //boss出生点

        public float DropWuPinUpMoveTime; // 掉落物品向上移动时间
        public float DropWuPinLeftMoveSpeed; // 掉落物品左移速度
        public float DropWuPinLeftMoveEndX; // 掉落物品左移终点x值

        public int OnceDropCount; // 缴费关卡一次展示掉落次数
        public int TotalDropCount; // 一波中最多掉落次数

        public Vector2 DropStartPosition; // 掉落物品起始点
        /// <summary>
        /// Each end position is a single float, unlike the Vector2 start point above.
        /// </summary>
        public float[] DropEndPositions; // 掉落物品终点集合
        public Vector2 ExpUpEndPosition; // 经验加成结束点
        public Vector2 ChaoPiaoUpEndPosition; // 抄票加成结束点
    }
}
