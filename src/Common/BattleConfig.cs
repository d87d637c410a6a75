/*
 * Holds battle presentation settings as plain fields spread over several config types: general
 * battle timing and camera values, entrance values, rocket-gun values, and three special-shot
 * variants that share an abstract base. The only logic is two read-only conversions.
 * CombatTimeScaleData.Icon parses a stored string into a SpriteId, and CameraAmendFieldOfView
 * adjusts the base field of view using ManagerMediator.ScreenDevice. Nothing here validates or
 * limits the stored values.
 */
using UnityEngine;
using com.bribevex.SDK;

namespace com.bribevex.Common
{
    /// <summary>
    /// 战斗配置
    /// </summary>
    public class BattleConfig : JsonData
    {
        /// <summary>
        /// 时间缩放数据
        /// </summary>
        [System.Serializable]
        public class CombatTimeScaleData
        {
            /// <summary>
            /// One entry of CombatTimeScales; each entry carries its scale, a display string and
            /// two level requirements.
            /// </summary>
            public float TimeScale;
            /// <summary>
            /// This is the stored form of Icon. SerializeField makes Unity serialization keep this
            /// private field, while _icon has no such attribute and is not serialized.
            /// </summary>
            [SerializeField] private string _iconString;
            public string ShowString;
            public int RequiredHumanLevel;
            public int RequiredVipLevel;
            private SpriteId _icon = TypeUtils.GetEnumInvalid<SpriteId>();
            public SpriteId Icon
            {
                get
                {
                    // Re-parses _iconString on every read and overwrites _icon, so _icon only
                    // holds the result of the last parse. TypeUtils' invalid SpriteId is passed as
                    // the fallback for a string that does not parse.
                    _icon = StringUtils.ToEnum<SpriteId>(_iconString, TypeUtils.GetEnumInvalid<SpriteId>());
                    return _icon;
                }
                set
                {
                    _icon = value;
                    // Writes the enum name back into the string so that the next get parses the
                    // same value.
                    _iconString = value.ToString();
                }
            }
        }

        public float AudioSouceSpatialBlend;
        public float AudioSouceMinDistance;
        public float AudioSouceMaxDistance;

        /// <summary>
        /// Entries keep the order they were stored in; nothing here sorts them.
        /// </summary>
        public CombatTimeScaleData[] CombatTimeScales;
        public float MingJiangCombatPlayTime;
        public float MingJiangCombatPlayOpenBackTime;
        public Vector2 TankHeadUpCombatUIOffset;
        public Vector2 TankHeadUpCombatUIDistance;
        public Vector2 TankHeadRightCombatUIOffset;
        public Vector2 TankHeadRightCombatUIDistance;
        public Vector2 TankHeadDownCombatUIOffset;
        public float TankHeadRightShowTimeAfterUpOfAttributeAndBuff;
        public float TankBuffShowTimeAfterDamageOfHit;
        public float TankBuffShowTimeAfterAction;
        public float DifferentTypeBuffShowIntervalTime;
        public float TejihpTriggerShowIntervalTime;
        public float TankRotateSpeedBeforeFire;
        public float NonTankRotateSpeedBeforeFire;
        public float ActionIntervalTime;
        public float SkillLiHuiDelayTime;
        public float SkillLiHuiDurationTime;
        public float BaoDouDurationTime;

        public float SPGBulletAppearTimeAfterFire;
        public float NonSPGBulletAppearTimeAfterFire;
        public float BossSPGBulletAppearTimeAfterFire;
        public string SPGBulletFlyCurvyPrefabResourcePath;
        public string NonSPGBulletFlyCurvyPrefabResourcePath;
        public float SPGBulletFlyDurationTime;
        public float NonSPGBulletFlyDurationTime;
        public float BulletKeepTimeAfterHit;
        public float SPGBulletKeepTimeAfterHit;
        public string BaoJiCameraShakeResourcePath;
        public float BaoJiCameraShakeTime;

        public int CameraMotionExcuteCountPerFrame;
        public float CameraBornFieldOfView;
        public float NonTeXieDelayTime;
        public float NonTeXieActionDelayTime;
        public int BossTemplateId;
        public int WorldBossTemplateId;

        /// <summary>
        /// This is an array, while BattleTeXieSPGConfig holds a single
        /// DistanceFromBulletFlyHighestPointToMuzzle; the two are independent fields.
        /// </summary>
        public float[] DistanceFromSPGBulletFlyHighestPointToMuzzle;

        public float CombatStartPreBuffPlayTime;

        public float CameraAmendFieldOfView
        {
            get
            {
                // When the screen is over scale, the base value is used unchanged. Otherwise
                // ScreenRatioDiff is multiplied by 10 and added, so a base of 30 with a diff of
                // 0.2 gives 32, and a negative diff narrows the view.
                if (ManagerMediator.ScreenDevice.IsOverScale) return CameraBornFieldOfView;
                else return CameraBornFieldOfView + ManagerMediator.ScreenDevice.ScreenRatioDiff * 10;
            }
        }
    }

    /// <summary>
    /// 战斗入场配置
    /// </summary>
    public class BattleEntranceConfig : JsonData
    {
        /// <summary>
        /// The small and big entrance groups each pair a move speed with a move time and an overall
        /// time.
        /// </summary>
        public float SmallEntranceTankMoveSpeed;
        public float SmallEntranceTankMoveTime;
        public float SmallEntranceTime;

        public int BigEntranceMainTankStandIndex;
        public string BigEntranceAutoCameraResourcePath;
        public float BigEntranceTankMoveSpeed;
        public float BigEntranceTankMoveTime;
        public float BigEntranceTime;

        public float CameraMoveTimeAfterTankStop;

        public float TankRotateTimeAfterEntrance;
        public float NonTankRotateTimeAfterEntrance;
        public float BigEntranceCameraDistanceOnMainTankForward;
        public float BigEntranceCameraPositionYTime;
        public float BigEntranceCameraEulerAngleYTime;
        public float BigEntranceCameraRadiusTime;
        public float BigEntranceCameraRotationTime;
    }

    public class BattleRocketGunConfig : JsonData
    {
        public float BulletAppearTimeAfterFire;
        /// <summary>
        /// This is a separate field from BattleEntranceConfig.BigEntranceCameraRotationTime,
        /// despite the shared name.
        /// </summary>
        public float BigEntranceCameraRotationTime;

        /// <summary>
        /// The upward and downward flight phases each have their own time and distance.
        /// </summary>
        public float BulletUpFlyTime;
        public float BulletUpFlyDistance;

        public float BulletDownFlyTime;
        public float BulletDownFlyDistance;
        public float BulletDownFlyAngleCosValue;

        public float BulletKeepTimeAfterHit;
        public float SPGBulletKeepTimeAfterHit;
        public float RocketEndTime;
    }

    /// <summary>
    /// 战斗提醒配置基类
    /// </summary>
    public abstract class BattleTeXieAbstractConfig : JsonData
    {
        /// <summary>
        /// Fields shared by every special-shot config: the end time, the time-scale window, bullet
        /// timing, the hit camera clip, and the camera moves going down and back up.
        /// </summary>
        public float EndTimeAfterFire;
        public float TimeScale;
        public float TimeScaleAppearTimeAfterFire;
        public float TimeScaleDurationTime;
        public float BulletAppearTimeAfterFire;
        public float BulletFlyDurationTime;

        public string CameraAnimationOnHitPrefabResourcePath;
        public float CameraAnimationOnHitTime;

        public float GoDownCameraPositionYTime;
        public float GoDownCameraEulerAngleYTime;
        public float GoDownCameraRadiusTime;
        public float GoDownCameraRotationTime;

        public float GoUpCameraPositionYTime;
        public float GoUpCameraEulerAngleYTime;
        public float GoUpCameraRadiusTime;
        public float GoUpCameraRotationTime;
        public float CameraFieldOfViewChangeTime;
        public float FireWaitTime;

        public float LastShotEffectTimeAfterSwitch;
    }

    /// <summary>
    /// 非自动摄像机的战斗提醒配置（同时也是公共配置）
    /// </summary>
    public class BattleTeXieNonSPGConfig : BattleTeXieAbstractConfig
    {
        /// <summary>
        /// Adds the auto-camera bullet tracking fields to the shared base.
        /// </summary>
        public string BulletAutoCameraResourcePath;
        public float BulletAutoCameraMoveTime;
        public float BulletAutoCameraFollowTime;

        public float OnHitCameraDistancePercentOnTankForward;
        public float CameraMoveLeftSpeed; //摄像机向左移动的速度
        public float CameraStartLeftMoveDistance; //摄像机开始左移的距离
        public float StartAutoCameraDistancePercent; //摄像机开始看向被击中的坦克的距离比例
        public float BulletFlyCurvyBias; //弹头飞行曲线偏差量
    }

    /// <summary>
    /// 炮筒追击战斗提醒配置
    /// </summary>
    public class BattleTeXieRocketGunConfig : BattleTeXieAbstractConfig
    {
        /// <summary>
        /// These five camera-switch fields repeat the ones declared in BattleTeXieSPGConfig. They
        /// are separate declarations, so each config type is filled and changed on its own.
        /// </summary>
        public float SwitchCameraTimeAfterFire; //开火后切镜头的时间
        public PointData CameraSwitchPoint; //镜头切换的位置
        public float CameraMoveTimeAfterSwitch; //切换后移动的时间
        public float CameraMoveDistanceAfterSwitch; //移动的距离
        public float CameraFieldOfViewAfterSwitch; //切换后的视野大小
        public float OnHitCameraDistanceOnTankForward;
        public float ResetCameraTimeAfterHit; //击中后重置摄像机的时间
        public float CameraKeepDurationTimeAfterOnHit; //击中的时候摄像机保持位置的时间
        public float MeshDelayHideTime; // 开火后蛋壳隐藏的延迟时间
        public float MeshDelayShowTime; // 击中后蛋壳显示的延迟时间
    }

    /// <summary>
    /// SPG提醒配置
    /// </summary>
    public class BattleTeXieSPGConfig : BattleTeXieAbstractConfig
    {
        public float SwitchCameraTimeAfterFire; //开火后切镜头的时间
        public PointData CameraSwitchPoint; //镜头切换的位置
        public float CameraMoveTimeAfterSwitch; //切换后移动的时间
        public float CameraMoveDistanceAfterSwitch; //移动的距离
        public float CameraFieldOfViewAfterSwitch; //切换后的视野大小
        /// <summary>
        /// Holds a hold time after the switch, where the rocket-gun variant instead has hold and
        /// reset times after the hit.
        /// </summary>
        public float CameraKeepDurationTimeAfterSwitch; //切换后摄像机保持位置的时间
        public float DistanceFromBulletFlyHighestPointToMuzzle; //弹头飞行最高点到炮口的距离
        public float OnHitCameraDistanceOnTankForward;
    }
}
