/*
 * Holds the timing, bullet and boundary settings for the challenge mode named in its summary, as
 * plain fields with no logic.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 极限挑战配置
    /// </summary>
    public class JiXianTiaoZhanConfig : JsonData
    {
        public float TankEntranceTime;
        public float TankStopMoveSmokeDurationTime;
        public float BulletAppearTimeAfterFire;
        public float BulletCreateDelayTimeOfSecondHalf;
        public float ShangHaiFuZiDurationTime;
        public float HpChangeDelayTime;
        public float HpChangeTime;
        public float SPGHitDurationTime;
        public float TankDeathDurationTime;
        public float LianShengOrNianYaDurationTime;

        public int BulletModelId;
        /// <summary>
        /// Bullet speed is split into SPG and non-SPG values, and flight angle into attacker and
        /// defender values.
        /// </summary>
        public float NoSpgBulletFlySpeed;
        public float SpgBulletFlySpeed;
        public float AttackerBulletFlyAngle;
        public float DefenderBulletFlyAngle;

        public Vector2 BoundaryPositionUp;
        public Vector2 BoundaryPositionDown;
    }
}
