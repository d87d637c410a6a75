/*
 * Holds the player's activity state for the phone and red-packet chip features in one singleton
 * and mirrors part of it to the saved game record. LoadData restores the counters from the role
 * record, resetting them when the last draw time is not today. SetChouJiangNums then derives the
 * remaining draw chances from those counters and the config caps. SaveData and SetHaveSub write
 * changes back and save the record, while AddItem updates the chip totals and InitMessage sends
 * the phone init message with the current idiom level.
 */
namespace com.bribevex.Context.Game.Activity
{
    using com.bribevex.Common;
    using com.bribevex.Context.Game.Idiom;
    using com.bribevex.SDK;
    using strange.extensions.context.api;
    using System;
    using UnityEngine;

    public class ActivityModel : Singleton<ActivityModel>, IModelSingleton
    {
        public int phoneSignDay;
        public long phoneSignMs;
        public int PhoneChip;
        public int RedChip;
        public int phoneDrawCount;
        public int ShowVideoCount;
        public int OpenRedPacketCount;
        public long LastGetChouJiangTime;
        public int HaveChouJiangTimes;
        public bool IsHaveSub;

        public void Init()
        {
        }

        public void LoadData()
        {
            RoleSetting role = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
            this.LastGetChouJiangTime = role.LastGetChouJiangTime;
            this.IsHaveSub = role.IsHaveSub;
            // A stored time from an earlier day starts a fresh day: both counters go to 0 and only
            // the free chances remain. This reset stays in memory until SaveData runs.
            if (!ManagerMediator.SystemTimeManager.IsToday(this.LastGetChouJiangTime))
            {
                this.ShowVideoCount = 0;
                this.OpenRedPacketCount = 0;
                this.HaveChouJiangTimes = ManagerMediator.ConfigManager.GameConstantsConfig.PHONE_EVERYDAY_FREE_CHANCE_NUM;
            }
            else
            {
                this.ShowVideoCount = role.ShowVideoCount;
                this.OpenRedPacketCount = role.OpenRedPacketCount;
                this.SetChouJiangNums();
            }
        }

        public void SetHaveSub()
        {
            this.IsHaveSub = true;
            // Written straight to the role record and saved at once, since SaveData does not copy
            // IsHaveSub.
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IsHaveSub = this.IsHaveSub;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
        }

        public void SetChouJiangNums()
        {
            GameConstantsConfig gameConstantsConfig = ManagerMediator.ConfigManager.GameConstantsConfig;
            // Chances = capped videos + capped (red packets opened / packets per chance, integer
            // division) + free - draws used. For example, 5 videos capped at 3 gives 3; 7 packets
            // at 3 each, capped at 5, gives 2; adding 1 free and subtracting 2 draws gives 4. The
            // packets-per-chance value must be nonzero or the division throws.
            this.HaveChouJiangTimes = ((Math.Min(this.ShowVideoCount, gameConstantsConfig.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX) + Math.Min(this.OpenRedPacketCount / gameConstantsConfig.PHONE_EVERYDAY_OPEN_RED_PACKET_NUM, gameConstantsConfig.PHONE_UP_EVERYDAY_GAIN_CHANCE_NUM_MAX)) + gameConstantsConfig.PHONE_EVERYDAY_FREE_CHANCE_NUM) - this.phoneDrawCount;
        }

        public bool IsHaveVideoCount()
        {
            return (this.ShowVideoCount < ManagerMediator.ConfigManager.GameConstantsConfig.PHONE_EVERYDAY_VIDEO_CHANCE_NUM_MAX);
        }

        public void SaveData()
        {
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.LastGetChouJiangTime = this.LastGetChouJiangTime;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.ShowVideoCount = this.ShowVideoCount;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.OpenRedPacketCount = this.OpenRedPacketCount;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
        }

        public void Clear()
        {
        }

        public void OnLoadData()
        {
        }

        public void OnHumanLoginBefore()
        {
        }

        public void OnHumanLogin()
        {
        }

        public void OnHumanLoginAfter()
        {
        }

        public void AfterEnterHallScene()
        {
        }

        public void Tick(float deltaTimeInSecond)
        {
        }

        public void AddItem(ItemType type, int count)
        {
            // Other item types are ignored.
            switch (type)
            {
                case ItemType.PHONE_CHIP:
                    this.PhoneChip += count;
                    break;

                case ItemType.RED_PACK_CHIP:
                    this.RedChip += count;
                    break;
            }
        }

        public void InitMessage()
        {
            ChipHandleMessage.SendPhoneInitMsg(Singleton<IdiomModel>.Instance.Level);
        }
    }
}
