/*
 * Holds the battle timing, bullet and boundary settings for the team-battle mode as plain fields
 * with no logic.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 团战配置
    /// </summary>
    public class TuanWarConfig : JsonData
    {
        public float TankEntranceTime;
        public float TankMoveTime;
        public float TankStopMoveSmokeDurationTime;
        public float TankDeathDurationTime;
        public float SPGHitDurationTime;
        public float LianShengDurationTime;
        public float LianShengTankDestroyTime;
        public float ShangHaiFuZiDurationTime;
        public float BulletAppearTimeAfterFire;
        /// <summary>
        /// The only field here with an initializer: a newly constructed instance starts at 1, which
        /// stays unless loaded data overwrites it.
        /// </summary>
        public float BulletFlyDurationTime = 1;

        public int BulletModelId;
        public float BulletUpFlyTime;
        /// <summary>
        /// Bullet speed is a single value here, whereas JiXianTiaoZhanConfig splits it into SPG and
        /// non-SPG speeds.
        /// </summary>
        public float BulletFlySpeed;
        public float AttackerBulletFlyAngle;
        public float DefenderBulletFlyAngle;

        public Vector2 BoundaryPositionUp;
        public Vector2 BoundaryPositionDown;
        public float BulletApFlyTime;
        public float ShangHaiFuZiSartShowTime;
    }
}
