/*
 * Keeps the idiom puzzle player's state in one singleton: stamina (TiLi) with its recovery
 * deadline, gold, hints, level progress, turntable counts, owned god friends and reward flags.
 * LoadData copies these from the persistent Role record and SaveData writes them back, and most
 * mutators call SaveData right after changing a value. Level data is downloaded from the CDN in
 * files of several levels, decrypted, parsed and cached in IdiomDatas. The grid helpers then
 * answer questions about CurrentIdiomData: which cells form an idiom run, where barriers sit and
 * which answer cell to hint next. Init must run first, because it creates IdiomActivity, loads the
 * record and preloads the current level.
 */
namespace com.bribevex.Context.Game.Idiom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using com.bribevex.SDK;
    using Common;
    using nativecode;
    using com.bribevex.Context.UI;
    using static com.bribevex.Context.UI.OpenUICommand;
    using UnityEngine;
    using UnityEngine.UI;
    using ChannelSDK;
    using SDK.Audio;
    using SDK.RedPacket;
    using Spine.Unity;

    public class IdiomModel : Singleton<IdiomModel>, IModelSingleton
    {
        /// <summary>
        /// Player's progress level, at least 1 after LoadData. Once it exceeds MaxLevelCount,
        /// DataLevel switches play to RandomLevel.
        /// </summary>
        public int Level;
        /// <summary>
        /// Level whose data is played after Level passes MaxLevelCount. LoadData raises it to at
        /// least 2, and GetRandomLevel redraws it from 100 up to MaxLevelCount minus 1.
        /// </summary>
        public int RandomLevel;
        /// <summary>
        /// Server time in milliseconds at which stamina will be full again. 0 means stamina is full
        /// and no recovery is running.
        /// </summary>
        public long RecoverTiLiEndTime;
        /// <summary>
        /// Reward objects created by CheckRandomReward, one per location. They are kept so the
        /// prefab is not created twice, and HideRandomReward destroys them.
        /// </summary>
        Transform randomRewardMainViewTrans;
        Transform randomRewardGameViewTrans;
        public bool HasRandomReward;
        /// <summary>
        /// Template id in TableTemplateRandomReward. A value of 0 or less means no reward has been
        /// drawn yet, and CheckRandomReward draws one when it builds the reward object.
        /// </summary>
        public int RandomRewardItemId;
        /// <summary>
        /// Counts stamina spends made by SetTiLi. CheckRandomReward needs at least 3 of them to
        /// show a new reward, then resets the count to 0. It is not written to the record.
        /// </summary>
        public int ConsumePhysicPower;

        /// <summary>
        /// Number of cells on each side of the square word grid. Cell numbers are row-major: x + y
        /// * this value.
        /// </summary>
        public int WordMaxLengthOfSide
        {
            get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.WordMaxLengthOfSide; }
        }

        public int WordSize
        {
            get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.WordSize; }
        }

        public int WordInterval
        {
            get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.WordInterval; }
        }

        /// <summary>
        /// Number of characters in one idiom. GetIdiomIndexs only accepts a run of exactly this
        /// length.
        /// </summary>
        public int IdiomWordCount
        {
            get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.IdiomWordCount; }
        }

        /// <summary>
        /// Read from app config on first use and cached in tiliCount, which starts at -1 to mean
        /// "not read yet". A config value below 0 would therefore be read again on every access.
        /// </summary>
        public int MaxTiLiCount
        {
            get
            {
                if (tiliCount < 0)
                    tiliCount = ConfigManager.AppInfoConfig.GetAppMaxTiliCount();
                return tiliCount;
            }
        }

        public int LookVideoGetTiLiCount
        {
            get { return ManagerMediator.ConfigManager.IdiomConstantsConfig.LookVideoGetTiLiCount; }
        }

        /// <summary>
        /// Seconds needed to recover one stamina point, cached lazily like MaxTiLiCount. SetTiLi
        /// multiplies it by 1000L to get milliseconds.
        /// </summary>
        public int EveryoneTiLiRecoverTime
        {
            get
            {
                if (tiliTime < 0)
                    tiliTime = ConfigManager.AppInfoConfig.GetAppTiliTime();
                return tiliTime;
            }
        }

        /// <summary>
        /// Level whose data is shown. For example, with MaxLevelCount 500, Level 501 plays
        /// RandomLevel while Level 500 plays level 500.
        /// </summary>
        public int DataLevel
        {
            get
            {
                if (Level > ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount)
                    return RandomLevel;
                else
                    return Level;
            }
        }

        /// <summary>
        /// Time left until stamina is full, minus 1, in the unit returned by
        /// GetCurrentTimeToTargetTime. SetTiLiAndStartRecoverTime divides it by
        /// EveryoneTiLiRecoverTime to count the missing points.
        /// </summary>
        public long RemainRecoverTiLiTime
        {
            get
            {
                return ManagerMediator.SystemTimeManager.GetCurrentTimeToTargetTime(RecoverTiLiEndTime) - 1;
            }
        }

        /// <summary>
        /// Turns the time left until full into the time left until the next single point. It
        /// subtracts the time for every missing point after that one. Example: max 5, TiLi 2, 300
        /// per point and lefttime 800 give 800 - (5-2-1)*300 = 200.
        /// </summary>
        public int RemainRecoverOneTiLiTime(int lefttime)
        {
            return lefttime - (MaxTiLiCount - TiLi - 1) * EveryoneTiLiRecoverTime;
        }

        public bool IsMaxTiLi
        {
            get { return TiLi >= MaxTiLiCount; }
        }

        /// <summary>
        /// Cache of level data keyed by level number. Downloads add whole files of levels at a
        /// time, and this code never removes an entry.
        /// </summary>
        public Dictionary<int, IdiomData> IdiomDatas = new Dictionary<int, IdiomData>();

        public IdiomActivity IdiomActivity;

        /// <summary>
        /// LoadData must come before PreloadIdiomData, because DataLevel depends on the Level and
        /// RandomLevel it restores. The midnight observer refills the daily turntable count and
        /// saves it.
        /// </summary>
        public void Init()
        {
            IdiomActivity = new IdiomActivity();

            LoadData();
            PreloadIdiomData(DataLevel);

            ManagerMediator.DailyRefreshTimeManager.AddZeroObserver(() =>
            {
                RemainTimesTurntable = ManagerMediator.ConfigManager.IdiomConstantsConfig
                    .MaxTimesTurntableEveryDay;
                SaveData();
            }, int.MaxValue);

            // The six clips are triggered while the Short channel is muted, so they play without
            // being heard. The channel is then unmuted.
            ManagerMediator.AudioManager.SetMute(AudioManager.AudioSetType.Short, true);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Button);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Close);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Word);
            ManagerMediator.AudioManager.PlayAudio(AudioId.WordSign);
            ManagerMediator.AudioManager.PlayAudio(AudioId.LevelUp);
            ManagerMediator.AudioManager.PlayAudio(AudioId.Gold);
            ManagerMediator.AudioManager.SetMute(AudioManager.AudioSetType.Short, false);
            IdiomActivity.LoadData();
        }

        /// <summary>
        /// This lifecycle hook and the ones below it have empty bodies. All setup happens in Init
        /// and LoadData.
        /// </summary>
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

        /// <summary>
        /// Copies the saved Role into fields and clamps Level, RandomLevel, RoleLevel, HomeLevel
        /// and XunXianTimes to their minimums. The TiLi read here is only kept in LastTiLi.
        /// SetTiLiAndStartRecoverTime then recomputes TiLi from RecoverTiLiEndTime.
        /// </summary>
        public void LoadData()
        {
            var role = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
            TiLi = role.TiLi;
            LastTiLi = TiLi;
            Gold = role.Gold;
            HintCount = role.HintCount;
            DeblockingCount = role.DeblockingCount;
            Level = Math.Max(1, role.Level);
            RandomLevel = Math.Max(2, role.RandomLevel);
            RecoverTiLiEndTime = role.RecoverTiLiEndTime;
            LastLevelIsPass = role.LastLevelIsPass;
            RoleLevel = Math.Max(1, role.RoleLevel);
            HomeLevel = Math.Max(1, role.HomeLevel);
            XunXianTimes = Math.Max(0, role.XunXianTimes);
            // When IsNextVersion is true, GodFriends is replaced by the fixed ids 1 to 10 instead
            // of the saved list. SaveData later writes this list back to the record.
            GodFriends = ConfigManager.AppInfoConfig.IsNextVersion() ? new List<int>()
            {
                1,
                2, 
                3,
                4,
                5,
                6,
                7,
                8,
                9,
                10
            } : role.GodFriends;
            FirstRedPacketIsGet = role.FirstRedPacketIsGet;
            LastTimeTurntable = role.LastTimeTurntable;
            PromotePopupId = role.PromotePopupId;

            HasRandomReward = role.HasRandomReward;
            RandomRewardItemId = role.RandomRewardItemId;
            // An unset stamp (0 or less) is replaced by the current server time, so the
            // interstitial interval counts from this load.
            LastShowInterstitialAdTime = role.LastShowInterstitialAdTime > 0 ? role.LastShowInterstitialAdTime :  ManagerMediator.SystemTimeManager.ServerTime;

            SetTiLiAndStartRecoverTime();
            InitTurntableTimes();
        }

        /// <summary>
        /// Writes every persisted field to the Role and then saves the record. TiLi is not written,
        /// because LoadData rebuilds it from RecoverTiLiEndTime.
        /// </summary>
        public void SaveData()
        {
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.Gold = Gold;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.HintCount = HintCount;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.DeblockingCount = DeblockingCount;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.Level = Level;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.RandomLevel = RandomLevel;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.RecoverTiLiEndTime = RecoverTiLiEndTime;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.LastLevelIsPass = LastLevelIsPass;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.RoleLevel = RoleLevel;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.HomeLevel = HomeLevel;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.XunXianTimes = XunXianTimes;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.GodFriends = GodFriends;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.FirstRedPacketIsGet =
                FirstRedPacketIsGet;
            // Saves the current server time, not the LastTimeTurntable field. InitTurntableTimes
            // later uses this stamp to tell whether the remaining count belongs to today.
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.LastTimeTurntable =
                ManagerMediator.SystemTimeManager.ServerTime;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.RemainTimesTurntable =
                RemainTimesTurntable;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.PromotePopupId = PromotePopupId;

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.HasRandomReward =
                HasRandomReward;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.RandomRewardItemId =
                RandomRewardItemId;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.LastShowInterstitialAdTime = LastShowInterstitialAdTime;
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
        }

        /// <summary>
        /// Starts a new day's allowance when the saved stamp is not today. Otherwise it keeps the
        /// remaining count stored in the record. It then stamps the current time so later saves
        /// stay on today.
        /// </summary>
        public void InitTurntableTimes()
        {
            if (ManagerMediator.SystemTimeManager.IsToday(LastTimeTurntable) == false)
                RemainTimesTurntable = ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTimesTurntableEveryDay;
            else
                RemainTimesTurntable = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.RemainTimesTurntable;

            LastTimeTurntable = ManagerMediator.SystemTimeManager.ServerTime;
        }

        /// <summary>
        /// Changes stamina by changeCount and keeps the recovery deadline consistent. A spend
        /// (negative change) is ignored unless LastLevelIsPass is true, and a spend clears that
        /// flag, so a second spend is blocked until the flag is set again.
        /// </summary>
        public void SetTiLi(int changeCount)
        {
            if (!LastLevelIsPass && changeCount < 0)
                return;

            // Gains are capped at MaxTiLiCount. Spends only reach this line when LastLevelIsPass
            // allowed them.
            TiLi = Math.Min(TiLi + changeCount, MaxTiLiCount);
            if (changeCount < 0)
            {
                ConsumePhysicPower++;
                LastLevelIsPass = false;
            }

            if (TiLi >= MaxTiLiCount)
            {
                RecoverTiLiEndTime = 0;
            }
            else
            {
                // An active countdown is shifted by the change: a gain moves the deadline earlier
                // and a spend moves it later. The result is capped at now plus the missing points.
                // Example: 300 s per point, max 5, TiLi 3, deadline now+600000; a spend gives TiLi
                // 2 and newTime now+900000, which equals the cap.
                if (RecoverTiLiEndTime > 0)
                {
                    var newTime = RecoverTiLiEndTime - changeCount * EveryoneTiLiRecoverTime * 1000L;
                    var tempTime = ManagerMediator.SystemTimeManager.ServerTime +
                                   (MaxTiLiCount - TiLi) * EveryoneTiLiRecoverTime * 1000L;
                    if (newTime > tempTime)
                        newTime = tempTime;

                    RecoverTiLiEndTime = newTime;
                }
                else
                {
                    // With no countdown running, a new one starts from now for every missing
                    // point. Example: max 5, TiLi 4, 300 s per point gives now + 300000 ms.
                    RecoverTiLiEndTime = ManagerMediator.SystemTimeManager.ServerTime +
                                         (MaxTiLiCount - TiLi) * EveryoneTiLiRecoverTime * 1000L;
                }
            }

            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.Dispatch();
            SaveData();
        }

        /// <summary>
        /// Rebuilds TiLi from the saved deadline. A deadline that is 0, past, or within 1000 ms of
        /// now counts as full stamina.
        /// </summary>
        public void SetTiLiAndStartRecoverTime()
        {
            if (RecoverTiLiEndTime - ManagerMediator.SystemTimeManager.ServerTime <= 1000)
            {
                TiLi = MaxTiLiCount;
                RecoverTiLiEndTime = 0;

            }
            else
            {
                // Missing points are the remaining time divided by the per-point time, rounded up.
                // Example: remaining 450, 300 per point gives ceil(1.5) = 2, so TiLi is the
                // maximum minus 2.
                var addTLCount = (int)Math.Ceiling((float)RemainRecoverTiLiTime / (float)EveryoneTiLiRecoverTime);
                TiLi = MaxTiLiCount - addTLCount;
                if (TiLi >= MaxTiLiCount)
                {
                    TiLi = MaxTiLiCount;
                    RecoverTiLiEndTime = 0;
                }
            }
        }

        /// <summary>
        /// Loads the data for the level now being played. When action is given, it runs once that
        /// data is available, which can be after a download finishes. Next-level data is preloaded
        /// so the following level is likely cached.
        /// </summary>
        public void CurrentLevel(Action action)
        {
            if (Level > ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount)
            {
                // DataLevel is read here, before GetRandomLevel changes RandomLevel. The callback
                // therefore gets the current random level, and a new one is only chosen for next
                // time when no action is passed.
                SetIdiomDataByLevel(DataLevel, action);
                if (action == null)
                    RandomLevel = GetRandomLevel();
                SaveData();

                if (!IdiomDatas.ContainsKey(RandomLevel))
                    PreloadIdiomData(RandomLevel);
            }
            else
            {
                if (!IdiomDatas.ContainsKey(Level + 1))
                    PreloadIdiomData(Level + 1);
                SetIdiomDataByLevel(DataLevel, action);
                SaveData();
            }
        }

        /// <summary>
        /// UnityEngine.Random.Range with int arguments excludes the upper bound, so levels 100 to
        /// MaxLevelCount minus 1 can be drawn. The loop redraws until the result differs from the
        /// current RandomLevel.
        /// </summary>
        public int GetRandomLevel()
        {
            var newLevel = UnityEngine.Random.Range(100, ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount);
            while (newLevel == RandomLevel)
            {
                newLevel = UnityEngine.Random.Range(100, ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxLevelCount);
            }
            RandomLevel = newLevel;
            return RandomLevel;
        }


        /// <summary>
        /// Level data used by every grid helper below. Only SetIdiomDataByLevel assigns it, and
        /// only when a callback is passed, so it must be set before those helpers run.
        /// </summary>
        public IdiomData CurrentIdiomData;

        public bool IsOpenBeginner;
        public long LastGetRedPacketTime;

        /// <summary>
        /// Passing a null action caches the level without changing CurrentIdiomData.
        /// </summary>
        public void PreloadIdiomData(int level)
        {
            SetIdiomDataByLevel(level, null);
        }

        /// <summary>
        /// Returns at once from the cache if the level is there. Otherwise it downloads the file
        /// that holds the level and adds every level in that file to the cache. The action runs
        /// only after CurrentIdiomData has been set. In both cases the level's explanation is then
        /// fetched.
        /// </summary>
        public void SetIdiomDataByLevel(int level, Action action)
        {
            if (IdiomDatas.ContainsKey(level))
            {
                if (action != null)
                {
                    CurrentIdiomData = IdiomDatas[level];
                    action.Invoke();
                }
                SetIdiomExplain(level);
                return;
            }

            // Levels are stored EachFileLevelCount per file, numbered from 1. Example: with 50 per
            // file, level 50 is in file 1 and level 51 is in file 2.
            var order = (level - 1) / ManagerMediator.ConfigManager.IdiomConstantsConfig.EachFileLevelCount + 1;

            var path = string.Format(PathUtils.IdiomCDNFilePath, order);
            ManagerMediator.HttpManager.DownloadFile(path, (str) =>
            {
                var data = JsonUtility.FromJson<IdiomLevelData>(EncryptDecipherTool_Decrypt.OnDecrypt(str));
                for (int i = 0; i < data.IdiomDatas.Count; i++)
                {
                    // A level that is already cached is logged and skipped, so the first copy
                    // loaded stays. Only new entries get Init before they are stored.
                    if (IdiomDatas.ContainsKey(data.IdiomDatas[i].Level))
                    {
                        LogManager.LogError("IdiomDatas already exist key: ", data.IdiomDatas[i].Level);
                    }
                    else
                    {
                        data.IdiomDatas[i].Init();
                        IdiomDatas.Add(data.IdiomDatas[i].Level, data.IdiomDatas[i]);
                    }
                }

                // If the file lacks the requested level, the error is logged and neither the
                // action nor the explanation fetch runs.
                if (!IdiomDatas.ContainsKey(level))
                {
                    LogManager.LogError("IdiomDatas don`t Level : ", level);
                    return;
                }

                if (action != null)
                {
                    CurrentIdiomData = IdiomDatas[level];
                    action.Invoke();
                }

                SetIdiomExplain(level);
            });
        }

        /// <summary>
        /// Downloads one level's explanation once. It does nothing when the level is not cached yet
        /// or its explanation is already present.
        /// </summary>
        public void SetIdiomExplain(int level)
        {
            if (!IdiomDatas.ContainsKey(level))
                return;
            if (IdiomDatas[level].IdiomExplainLevelData != null)
                return;

            var path = string.Format(PathUtils.IdiomExplainCDNFilePath, level);
            ManagerMediator.HttpManager.DownloadFile(path, (str) =>
            {
                IdiomDatas[level].IdiomExplainLevelData =
                    JsonUtility.FromJson<IdiomExplainLevelData>(EncryptDecipherTool_Decrypt.OnDecrypt(str));
            });
        }

        /// <summary>
        /// Gives the row-major grid cell number. Example: side 9, (2,3) gives 2 + 3*9 = 29. This is
        /// a different numbering from GetIdiomWordIndexByCoordinate, which returns a position in
        /// IdiomWords.
        /// </summary>
        public int CoordinateToIndex(int x, int y)
        {
            return x + y * WordMaxLengthOfSide;
        }

        /// <summary>
        /// Splits a row-major cell number into x and y, using the answer area's side or the word
        /// grid's side. Example: side 9, index 29 gives x 2, y 3.
        /// </summary>
        public void SetIdiomWordPosition(RectTransform go, int index, bool isAnswar = false)
        {
            int xIndex, yIndex;
            if (isAnswar)
            {
                xIndex = index % ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarMaxLengthOfSide;
                yIndex = index / ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarMaxLengthOfSide;
            }
            else
            {
                xIndex = index % WordMaxLengthOfSide;
                yIndex = index / WordMaxLengthOfSide;
            }
            SetIdiomWordPosition(go, xIndex, yIndex, isAnswar);
        }

        /// <summary>
        /// Places a cell with x growing to the right and y growing downward (negative local y). The
        /// step is size plus interval. Example: size 80, interval 10, (2,3) gives (180, -270).
        /// </summary>
        public void SetIdiomWordPosition(RectTransform go, int x, int y, bool isAnswar)
        {
            if (isAnswar)
            {
                var answarOffset = ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarSize +
                                   ManagerMediator.ConfigManager.IdiomConstantsConfig.AnswarInterval;
                go.localPosition = new Vector3(x * answarOffset, -y * answarOffset);
            }
            else
            {
                go.localPosition = new Vector3(x * (WordSize + WordInterval), -y * (WordSize + WordInterval));
            }
        }

        /// <summary>
        /// Finds the idiom run that holds the word at this IdiomWords position. It walks left (or
        /// up) through neighbouring words, nearest first, then right (or down) if the run is still
        /// short. A missing cell ends a walk. The list starts with index itself and then has the
        /// cells in walk order.
        /// </summary>
        public List<int> GetIdiomIndexs(int index, bool isHorizontal)
        {
            var word = CurrentIdiomData.GetIdiomWord(index);
            if (word == null)
                return null;
            var indexs = new List<int>();
            indexs.Add(index);
            var x = word.X;
            var y = word.Y;

            if (isHorizontal)
            {
                if (x > 0)
                {
                    var minX = Math.Max(0, x - (IdiomWordCount - 1));
                    for (int i = x - 1; i >= minX; i--)
                    {
                        var index_j = GetIdiomWordIndexByCoordinate(i, y);
                        if (index_j == -1)
                            break;
                        indexs.Add(index_j);
                    }
                }

                if (indexs.Count < IdiomWordCount)
                {
                    // The forward walk does not stop once enough cells are found. A contiguous run
                    // longer than IdiomWordCount within reach therefore fails the exact-count test
                    // below and yields null.
                    var maxX = Math.Min(WordMaxLengthOfSide - 1, x + IdiomWordCount - 1);
                    for (int i = x + 1; i <= maxX; i++)
                    {
                        var index_j = GetIdiomWordIndexByCoordinate(i, y);
                        if (index_j == -1)
                            break;
                        indexs.Add(index_j);

                    }
                }
            }
            else
            {
                if (y > 0)
                {
                    var minY = Math.Max(0, y - (IdiomWordCount - 1));
                    for (int j = y - 1; j >= minY; j--)
                    {
                        var index_j = GetIdiomWordIndexByCoordinate(x, j);
                        if (index_j == -1)
                            break;
                        indexs.Add(index_j);
                    }
                }

                if (indexs.Count < IdiomWordCount)
                {
                    var maxY = Math.Min(WordMaxLengthOfSide - 1, y + IdiomWordCount - 1);
                    for (int j = y + 1; j <= maxY; j++)
                    {
                        var index_j = GetIdiomWordIndexByCoordinate(x, j);
                        if (index_j == -1)
                            break;
                        indexs.Add(index_j);
                    }
                }
            }

            if (indexs.Count != IdiomWordCount)
            {
                return null;
            }

            return indexs;
        }

        /// <summary>
        /// True when any word in the run is unfinished and sits on a barrier that is not ignored.
        /// Finished words never block.
        /// </summary>
        public bool IsExistBarrier(List<int> indexs)
        {
            if (indexs == null)
            {
                LogManager.LogError("indexs == null");
                return false;
            }

            for (int index = 0; index < indexs.Count; index++)
            {
                var word = CurrentIdiomData.GetIdiomWord(indexs[index]);
                if (word != null && !word.IsDone && CurrentIdiomData.IsBarrier(indexs[index]) && !word.IsIgnoreBarrier)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Picks the answer cell to hint next. It first searches around each cell of the given run,
        /// and the first hit wins. It returns -1 when no candidate exists.
        /// </summary>
        public int GetNextAnswerIndex(List<int> indexs)
        {
            var index = -1;

            if(indexs != null)
            {
                for (int i = 0; i < indexs.Count; i++)
                {
                    // Here IdiomWords is indexed directly, so every entry in indexs must be a
                    // valid list position.
                    var word = CurrentIdiomData.IdiomWords[indexs[i]];
                    index = GetFirstAnswerIndex(word.X, word.Y);
                    if (index != -1)
                        break;
                }
            }

            // Fallback search over all answers. A candidate must be unfinished and not blocked
            // itself, and at least one of its horizontal or vertical runs must exist and be free
            // of barriers.
            if (indexs == null || index == -1)
            {
                var minx = WordMaxLengthOfSide;
                var miny = WordMaxLengthOfSide;

                for (int i = 0; i < CurrentIdiomData.Answers.Count; i++)
                {
                    var answerIndex = CurrentIdiomData.Answers[i];
                    var word = CurrentIdiomData.GetIdiomWord(answerIndex);

                    if (word == null || word.IsDone)
                        continue;

                    if (CurrentIdiomData.IsBarrier(answerIndex) && !word.IsIgnoreBarrier)
                        continue;

                    var barry_h = true;
                    var barry_v = true;

                    var indexs_h = GetIdiomIndexs(answerIndex, true);
                    var indexs_v = GetIdiomIndexs(answerIndex, false);

                    if (indexs_h != null)
                        barry_h = IsExistBarrier(indexs_h);

                    if (indexs_v != null)
                        barry_v = IsExistBarrier(indexs_v);

                    if (barry_h && barry_v)
                        continue;

                    // minx equal to WordMaxLengthOfSide means nothing has been chosen yet, so the
                    // first valid answer is always taken. Later ones replace it only if their x+y
                    // is strictly smaller and they are not sign words, which prefers the cell
                    // nearest the top-left.
                    if ((minx != WordMaxLengthOfSide) && (word.X + word.Y >= minx + miny || word.IsSignWord))
                        continue;
                    
                    minx = word.X;
                    miny = word.Y;
                    index = answerIndex;
                }
            }
            return index;
        }

        /// <summary>
        /// Looks for an answer cell within IdiomWordCount-1 cells of (x,y), first along the row and
        /// then along the column. It returns a position in IdiomWords, or -1 when none is found.
        /// </summary>
        public int GetFirstAnswerIndex(int x, int y)
        {
            var returnIndex = -1;
            var isEncounterBarrier = false;

            // Walking left, each answer that is not a sign word overwrites the result, so the
            // farthest one before a gap is kept. A barrier cancels the result and also stops the
            // right-hand search.
            if (x > 0)
            {
                for (int i = x - 1; i >= Math.Max(0, x - (IdiomWordCount - 1)); i--)
                {
                    var index = GetIdiomWordIndexByCoordinate(i, y);
                    if (index == -1)
                        break;
                    var word = CurrentIdiomData.IdiomWords[index];
                    if (CurrentIdiomData.IsBarrier(index) && !word.IsIgnoreBarrier)
                    {
                        isEncounterBarrier = true;
                        break;
                    }
                    else if (CurrentIdiomData.IsAnswer(index))
                    {
                        if(!word.IsSignWord)
                            returnIndex = index;
                    }
                }
                if (isEncounterBarrier)
                    returnIndex = -1;
            }

            // The right-hand walk runs only when the left found nothing and met no barrier. It
            // keeps the nearest answer that is unfinished and not a sign word, and a barrier
            // further along still cancels it.
            if (!isEncounterBarrier && returnIndex == -1)
            {
                for (int i = x + 1; i <= Math.Min(WordMaxLengthOfSide - 1, x + IdiomWordCount - 1); i++)
                {
                    var index = GetIdiomWordIndexByCoordinate(i, y);
                    if (index == -1)
                        break;
                    var word = CurrentIdiomData.IdiomWords[index];
                    if (CurrentIdiomData.IsBarrier(index)  && !word.IsIgnoreBarrier)
                    {
                        isEncounterBarrier = true;
                        break;
                    }
                    else if (!word.IsSignWord && !word.IsDone &&  CurrentIdiomData.IsAnswer(index))
                    {
                        if (returnIndex == -1)
                            returnIndex = index;
                    }
                }
                if (isEncounterBarrier)
                    returnIndex = -1;
            }

            // The vertical search repeats the same two-direction rules from scratch, upward first
            // and then downward.
            var returnIndexY = -1;
            isEncounterBarrier = false;

            if (y > 0 && returnIndexY == -1)
            {
                for (int i = y - 1; i >= Math.Max(0, y - (IdiomWordCount - 1)); i--)
                {
                    var index = GetIdiomWordIndexByCoordinate(x, i);
                    if (index == -1)
                        break;
                    var word = CurrentIdiomData.IdiomWords[index];
                    if (CurrentIdiomData.IsBarrier(index) && !word.IsIgnoreBarrier)
                    {
                        isEncounterBarrier = true;
                        break;
                    }
                    else if (CurrentIdiomData.IsAnswer(index))
                    {
                        if(!word.IsSignWord)
                            returnIndexY = index;
                    }
                }
                if (isEncounterBarrier)
                    returnIndexY = -1;
            }

            if (!isEncounterBarrier && returnIndexY == -1)
            {
                for (int i = y + 1; i <= Math.Min(WordMaxLengthOfSide - 1, y + IdiomWordCount - 1); i++)
                {
                    var index = GetIdiomWordIndexByCoordinate(x, i);
                    if (index == -1)
                        break;
                    var word = CurrentIdiomData.IdiomWords[index];
                    if (CurrentIdiomData.IsBarrier(index)  && !word.IsIgnoreBarrier)
                    {
                        isEncounterBarrier = true;
                        break;
                    }
                    else if (!word.IsSignWord && CurrentIdiomData.IsAnswer(index) && !word.IsDone)
                    {
                        if (returnIndexY == -1)
                            returnIndexY = index;
                    }
                }
                if (isEncounterBarrier)
                    returnIndexY = -1;
            }

            // When both directions found a cell, the vertical one wins if returnIndex <= x and
            // returnIndexY >= y. Otherwise the horizontal one wins. When only one direction found
            // a cell, that one is returned.
            if (returnIndexY != -1 && returnIndex != -1)
            {
                if (returnIndex <= x && returnIndexY >= y)
                {
                    return returnIndexY;
                }
                else
                {
                    return returnIndex;
                }

            }
            else if (returnIndex == -1)
            {
                return returnIndexY;
            }
            else
            {
                return returnIndex;
            }
        }

        /// <summary>
        /// Linear search of IdiomWords for the word at (x,y), returning its list position. An
        /// off-grid coordinate is logged and gives -1. An empty cell gives -1 without logging.
        /// </summary>
        public int GetIdiomWordIndexByCoordinate(int x, int y)
        {
            if (x < 0 || x >= WordMaxLengthOfSide || y < 0 || y >= WordMaxLengthOfSide)
            {
                LogManager.LogErrorFormat("Coordinate out rang: x:{0} y:{1}", x, y);
                return -1;
            }

            for (int i = 0; i < CurrentIdiomData.IdiomWords.Count; i++)
            {
                if (CurrentIdiomData.IdiomWords[i].X == x &&
                    CurrentIdiomData.IdiomWords[i].Y == y)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Collects, for each given cell, the barrier cells that are not ignored in its run in one
        /// direction. When several input cells share a run, the same barrier is added more than
        /// once.
        /// </summary>
        public List<int> GetClearBarrierIndexs(List<int> indexs, bool isHorizontal)
        {
            var barrierIndexs = new List<int>();

            for (int i = 0; i < indexs.Count; i++)
            {
                var list = GetIdiomIndexs(indexs[i], isHorizontal);
                if (list != null)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        var word = CurrentIdiomData.GetIdiomWord(list[j]);
                        if (word != null && CurrentIdiomData.IsBarrier(list[j]) && !word.IsIgnoreBarrier)
                            barrierIndexs.Add(list[j]);
                    }
                }
            }
            return barrierIndexs;
        }

        /// <summary>
        /// Starts from IdiomState's defaults, and this method only ever clears its flags. A barrier
        /// that is not ignored clears both flags and stops the scan. Unfinished answers clear
        /// IsDone unless they are sign words, and clear IsRight unless they are right.
        /// </summary>
        public IdiomState GetIdiomState(List<int> indexs)
        {
            var state = new IdiomState();
            for (int i = 0; i < indexs.Count; i++)
            {
                var word = CurrentIdiomData.GetIdiomWord(indexs[i]);
                if (CurrentIdiomData.IsBarrier(indexs[i]) && !word.IsIgnoreBarrier)
                {
                    state.IsDone = false;
                    state.IsRight = false;
                    break;
                }

                if (CurrentIdiomData.IsAnswer(indexs[i]) && !word.IsDone)
                {
                    if (!word.IsSignWord)
                        state.IsDone = false;
                    if (!word.IsRight)
                        state.IsRight = false;
                }
            }
            return state;
        }
        
        /// <summary>
        /// Weighted draw over the turntable rows. It returns TemplateId minus 1, a zero-based slot.
        /// Example: weights 10, 0, 30 and a random value of 25 give running sums 10 and 40, so
        /// template 3 is chosen and 2 is returned. The loop repeats until a row with positive
        /// weight is picked.
        /// </summary>
        public int GetTurntableIndex()
        {
            if (true)
            {
                var index = -1;
                while (index == -1 ||
                       ManagerMediator.DataManager.GetTableData<TableTemplateZhuanPan>(index + 1).Weight <= 0)
                {
                    var random = UnityEngine.Random.Range(0, TableTemplateZhuanPan.WeightTotal);
                    var wight = 0;
                    var isDone = false;
                    ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateZhuanPan>(
                        tableRow =>
                        {
                            if (tableRow.Weight <= 0)
                                return;
                            wight += tableRow.Weight;
                            if (!isDone && wight > random)
                            {
                                index = tableRow.TemplateId - 1;
                                isDone = true;
                            }
                        });
                }

                return index;
            }
        }

        /// <summary>
        /// God friend template ids the player does not own yet and whose "JianYing" image exists
        /// according to IsKaiFangIdiomXianYou.
        /// </summary>
        public List<int> CanChouXianYouTemplateIds()
        {
            var ids = new List<int>();

            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateGodFriends>((tableRow) =>
            {
                if (GodFriends.Contains(tableRow.TemplateId))
                    return;
                if (!IsKaiFangIdiomXianYou(tableRow.Type, tableRow.RenWu))
                    return;
                ids.Add(tableRow.TemplateId);
            });

            return ids;
        }

        /// <summary>
        /// While XunXianTimes is below 3 and any friend is available, the draw gives the row whose
        /// ItemId is XianYouItemId (the last such row met), or -1 if none exists. Later draws are
        /// weighted. XunXianTimes is incremented either way, but this method does not save it.
        /// </summary>
        public int GetChouXianYouTemplateId()
        {
            var ids = CanChouXianYouTemplateIds();
            var isCanChouXianYou = ids.Count > 0;
            var templateId = -1;
            if (XunXianTimes < 3 && isCanChouXianYou)
            {
                XunXianTimes++;

                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateChouXianYou>((tableRow) =>
                {
                    if (tableRow.ItemId == XianYouItemId)
                    {
                        templateId = tableRow.TemplateId;
                    }
                });

                return templateId;
            }
            XunXianTimes++;

            // When no friend is available, rows that give XianYouItemId are left out of both the
            // total and the draw, so this draw never offers a friend that cannot be given.
            var weightTotle = 0;
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateChouXianYou>((tableRow) =>
            {
                if (tableRow.Weight <= 0)
                    return;
                if (tableRow.ItemId == XianYouItemId && !isCanChouXianYou)
                    return;
                weightTotle += tableRow.Weight;
            });

            while (templateId == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateChouXianYou>(templateId).Weight <= 0)
            {
                var random = UnityEngine.Random.Range(0, weightTotle);
                var wight = 0;
                var isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateChouXianYou>(
                    (tableRow) =>
                    {
                        if (tableRow.Weight <= 0)
                            return;
                        if (tableRow.ItemId == XianYouItemId && !isCanChouXianYou)
                            return;

                        wight += tableRow.Weight;
                        if (!isDone && wight > random)
                        {
                            templateId = tableRow.TemplateId;
                            isDone = true;
                        }
                    });
            }

            return templateId;
        }

        /// <summary>
        /// Picks uniformly among the friends that can still be obtained. It logs and returns -1
        /// when there are none.
        /// </summary>
        public int GetGodFriendId()
        {
            var ids = CanChouXianYouTemplateIds();
            if (ids.Count <= 0)
            {
                LogManager.LogError("canChouXianYouTemplateIds.Count <= 0");
                return -1;
            }

            var randomNum = UnityEngine.Random.Range(0, ids.Count);
            return ids[randomNum];
        }
        /// <summary>
        /// Applies a reward. Ids 1, 3 and 5 add to counters, id 4 goes through SetTiLi, and
        /// XianYouItemId adds a new friend template. Any other id changes nothing but still saves
        /// and refreshes. The float count is cast to int, which truncates, so 2.9 becomes 2.
        /// </summary>
        public void AddItem(int id, float count, int templateId = -1)
        {
            switch (id)
            {
                case 1:
                    Gold += (int)count;
                    break;
                case 3:
                    DeblockingCount += (int)count;
                    break;
                case 4:
                    // SetTiLi saves and refreshes on its own and applies its own spend rule. A
                    // negative count here can therefore be ignored.
                    SetTiLi((int)count);
                    break;
                case 5:
                    HintCount += (int)count;
                    break;
                case XianYouItemId:
                    if(templateId > 0 && !GodFriends.Contains(templateId))
                        GodFriends.Add(templateId);
                    break;
            }

            SaveData();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomMainUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankUIRefreshSignal.Dispatch();
            Singleton<IdiomSignalManager>.Instance.ViewSignalManager.IdiomFillInTheBlankSuccessUIRefreshSignal.Dispatch();
        }

        public int LevelYuanBao;

        public long LastClickRedOpenTime = 0;

        /// <summary>
        /// When true, RedPacketInit returns before setting up the red packet manager.
        /// </summary>
        public bool IsHaveADNoRed;

        /// <summary>
        /// Sets up the red packet manager and shows it. It does nothing when IsNextVersion is true,
        /// IsHaveADNoRed is set, or no manager instance exists. All settings are applied before
        /// Init, and the tips and Show come after it.
        /// </summary>
        public void RedPacketInit()
        {
            if (ConfigManager.AppInfoConfig.IsNextVersion() || IsHaveADNoRed)
            {
                return;
            }

            if (RedPacketManager.Instance == null)
            {
                return;
            }
            RedPacketManager.Instance.SetWaitOpenTriggerInterval(10f);
            var maxRedValue = IdiomSDKManager.GetRedValue();
            RedPacketManager.Instance.SetMaxCashLimit(maxRedValue);
            RedPacketManager.Instance.IsOpenLog(NativeCodeGlobalInterface.IsDebug());
            var redPacketName = IdiomSDKManager.GetRedPackageName();
            LogManager.LogWarning("RedName:" + redPacketName);
            RedPacketManager.Instance.SetFakerPackName(redPacketName);
            RedPacketManager.Instance.Init(new RedPacketListenerCustom(),
                ConfigManager.AppInfoConfig.GetAppRedTime(), 10f);
            RedPacketManager.Instance.SetGetRedPacketTips(ManagerMediator.TextDict.GetString(TextDictType
                .GetRedPacketCondition));
            RedPacketManager.Instance.Show();
        }

        /// <summary>
        /// Asks the red packet manager to check once enough answers are in. It returns when
        /// CurrentIdiomData has no unfinished words left.
        /// </summary>
        public void CheckRedPackage()
        {
            if (RedPacketManager.Instance == null)
                return;

            int doneCount = 0;
            for (int i = 0; i < CurrentIdiomData.IdiomWords.Count; i++)
            {
                if (CurrentIdiomData.IdiomWords[i].IsDone)
                    doneCount++;
            }

            if (CurrentIdiomData.IdiomWords.Count - doneCount <= 0)
                return;

            // && binds tighter than ||, so this reads (Level 1 and at least two words done) or
            // TotalRightIdiomCount of at least 2. The counter is reset before the check so it can
            // build up again.
            if ((Level == 1 && doneCount >= 2 || TotalRightIdiomCount >= 2))
            {
                TotalRightIdiomCount = 0;
                RedPacketManager.Instance.CheckRedPacket();
            }
        }

        public int CurrentLevelRedPacketCount;

        /// <summary>
        /// This method and the three after it have empty bodies, so calling them has no effect.
        /// </summary>
        public void RestartCheckRedPackageTime()
        {
        }

        public void StopCheckRedPackage()
        {

        }

        public void CheckRedPackageByTime()
        {

        }

        private void Request()
        {

        }

        public void OpenRedPacket()
        {
        }

        /// <summary>
        /// Groups IdiomWords positions by anti-diagonal x+y, from 0 up to 2*(side-1), for example 0
        /// to 16 on a 9-wide grid. Diagonals with no words are skipped, so the groups run from the
        /// top-left corner to the bottom-right.
        /// </summary>
        public List<List<int>> GetSortIndexsLeftUpToRightDown()
        {
            var result = new List<List<int>>();

            var sum = 0;

            for (int i = 0; i <= (WordMaxLengthOfSide - 1) * 2; i++)
            {
                var indexList = new List<int>();
                for (int j = 0; j < CurrentIdiomData.IdiomWords.Count; j++)
                {
                    var word = CurrentIdiomData.IdiomWords[j];
                    if (word.X + word.Y == i)
                    {
                        indexList.Add(j);
                        sum++;
                    }
                }

                if (indexList.Count > 0)
                    result.Add(indexList);

            }

            return result;
        }

        /// <summary>
        /// Returns a role row whose FinishLevel exceeds level, or null if none does. The second
        /// delegate passed to the loop becomes true once a row has been found.
        /// </summary>
        public TableTemplateRole GetNextLevelTemplateRole(int level)
        {
            TableTemplateRole role = null;
            ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateRole>(tableRow =>
            {
                if (tableRow.FinishLevel > level)
                {
                    role = tableRow;
                }
            }, tableRow => role != null);

            return role;
        }

        /// <summary>
        /// Builds the sprite name, for example ("A", "B", 3) gives "Image_A_B_Lv3".
        /// </summary>
        public string GetYangChengIconName(string yangCheng, string buWei, int level)
        {
            return $"Image_{yangCheng}_{buWei}_Lv{level}";
        }

        /// <summary>
        /// If the sprite for the requested level cannot be set, it tries each lower level down to 1
        /// and stops at the first that works. Example: level 4 missing, level 3 missing, level 2
        /// found. A level of 1 or less gets a single try.
        /// </summary>
        public void SetYangChengIcon(Image image, string yangCheng, string buWei, int level)
        {
            var tempLevel = level;
            var isOk = RSpriteLoader.SetSprite(image, GetYangChengIconName(yangCheng, buWei, level), true);
            while (!isOk && tempLevel > 1)
            {
                tempLevel = tempLevel <= 2 ? 1 : tempLevel - 1;
                isOk = RSpriteLoader.SetSprite(image, GetYangChengIconName(yangCheng, buWei, tempLevel), true);
            }
        }

        public void SetYangChengSpine(SkeletonGraphic spine, int level)
        {
            var path = PathUtils.CombinePath("Player", $"Q{level}", $"Q{level}_SkeletonData");
            RSkeletonDataAssetLoader.SetSkeletonDataAsset(spine, path);
        }

        public void SetIdiomXianYouSpine(SkeletonGraphic spine, string name)
        {
            var path = PathUtils.CombinePath("DaXia", name, $"{name}_SkeletonData");
            RSkeletonDataAssetLoader.SetSkeletonDataAsset(spine, path);
        }

        public void SetIdiomXianYouIcon(Image image, string type, string name, string buWei)
        {
            var assetName = $"Image_{type}_{name}_{buWei}";
            RSpriteLoader.SetSprite(image, assetName, true);
        }

        /// <summary>
        /// A friend counts as available only when its "JianYing" sprite name exists in the sprite
        /// table.
        /// </summary>
        public bool IsKaiFangIdiomXianYou(string type, string name)
        {
            var buWei = "JianYing";
            return TableTemplateSprite.IsExist($"Image_{type}_{name}_{buWei}");
        }

        /// <summary>
        /// Walks the finish-level thresholds in the dictionary's enumeration order; its Keys and
        /// Values lists follow the same order. For each threshold below Level, it returns the
        /// template whose growth track (player, home or card draws) has not yet reached the
        /// template's level. The first threshold at or above Level ends the search with null.
        /// </summary>
        public TableTemplateRole GetYangChengTemplate()
        {
            var dicts = TableTemplateRole.RoleFinishLevelTemplates;
            var levels = dicts.Keys.ToList();
            var templates = dicts.Values.ToList();

            for (int i = 0; i < levels.Count; i++)
            {
                if (Level > levels[i])
                {
                    var role = templates[i];
                    if (role.Type == IdiomYangChengType.PLAYER && RoleLevel < role.Level ||
                        role.Type == IdiomYangChengType.HOME && HomeLevel < role.Level ||
                        role.Type == IdiomYangChengType.TANKE_CARD && XunXianTimes < role.Level)
                    {
                        return role;
                    }
                }
                else
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Level 1 always gets the first template. Otherwise it finds the step where levels[i] &lt;
        /// Level &lt;= levels[i+1] and returns templates[i+1] if that track has not reached it yet.
        /// At the last entry the result is null.
        /// </summary>
        public TableTemplateRole GetNextYangChengTemplate()
        {
            var dicts = TableTemplateRole.RoleFinishLevelTemplates;
            var levels = dicts.Keys.ToList();
            var templates = dicts.Values.ToList();

            if (Level == 1)
                return templates[0];

            for (int i = 0; i < levels.Count; i++)
            {
                if (i == levels.Count - 1)
                    return null;
                if (Level > levels[i] && Level <= levels[i + 1])
                {
                    var role = templates[i + 1];
                    if (role.Type == IdiomYangChengType.PLAYER && RoleLevel < role.Level ||
                    role.Type == IdiomYangChengType.HOME && HomeLevel < role.Level ||
                    role.Type == IdiomYangChengType.TANKE_CARD && XunXianTimes < role.Level)
                    {
                        return role;
                    }
                }
            }

            return null;
        }

        private int randomRewardID = -1;
        /// <summary>
        /// -1 marks these caches as not yet read from app config. See MaxTiLiCount and
        /// EveryoneTiLiRecoverTime.
        /// </summary>
        private int tiliCount = -1;
        private int tiliTime = -1;

        /// <summary>
        /// Silent while IsTurnGetRed is set.
        /// </summary>
        public void PlayHongBaoLaiLe()
        {
            if (IsTurnGetRed)
                return;
            ManagerMediator.AudioManager.PlayAudio(AudioId.HongBaoLaiLa);
        }

        /// <summary>
        /// Stamina as it was stored in the record when LoadData ran, before it was recomputed from
        /// the recovery deadline.
        /// </summary>
        public int LastTiLi;
        /// <summary>
        /// Current stamina. SaveData does not store it; it is rebuilt from RecoverTiLiEndTime.
        /// </summary>
        public int TiLi;

        public int Gold;
        public int HintCount;
        public int DeblockingCount;

        public int TurntableCount;

        public bool LastLevelIsPass;
        public bool FirstRedPacketIsGet;

        public long LastTimeTurntable;
        public int RemainTimesTurntable;

        public int TurntableTimes;

        public bool IsTurnGetRed = false;

        public int RoleLevel;

        public int HomeLevel;

        public int XunXianTimes;

        /// <summary>
        /// Template ids of owned god friends. AddItem appends to it and CanChouXianYouTemplateIds
        /// leaves them out.
        /// </summary>
        public List<int> GodFriends;

        public const int EveryLevelMaxRedPacketCount = 2;
        /// <summary>
        /// Item id that stands for a god friend, used by AddItem and by the friend draw.
        /// </summary>
        public const int XianYouItemId = 6;

        /// <summary>
        /// CheckRedPackage resets it to 0 whenever it has reached 2 and a red packet check is
        /// triggered.
        /// </summary>
        public int TotalRightIdiomCount;
        public int PromotePopupId;
        public long LastOperationTime;
        public bool IsNeedShowNative = false;
        public bool IsPopupBigRedPacket;

        /// <summary>
        /// Skipped when IsNextVersion is true or in debug builds. IsNeedShowNative is set first, so
        /// if the ad must be loaded, it is only shown when the flag is still true once loading
        /// finishes. Clearing the flag meanwhile cancels the show.
        /// </summary>
        public void ShowNative(int posy = 300)
        {
            if (ConfigManager.AppInfoConfig.IsNextVersion() || NativeCodeGlobalInterface.IsDebug())
                return;
            IsNeedShowNative = true;
            if (IdiomSDKManager.readyNative())
            {
                IdiomSDKManager.isShowNative = true;
                IdiomSDKManager.showNative(posy);
            }
            else
            {
                IdiomSDKManager.loadNative(() =>
                {
                    if (IsNeedShowNative)
                    {
                        IdiomSDKManager.isShowNative = true;
                        IdiomSDKManager.showNative(posy);
                    }
                });
            }
        }

        /// <summary>
        /// Shows the floating random reward at a location. With no reward pending and fewer than 3
        /// spends it returns. Otherwise it marks a reward pending, saves and resets the spend
        /// count, even when the reward object already exists.
        /// </summary>
        public void CheckRandomReward(Transform parent, RandomRewardTransLocation location)
        {
            if (ConfigManager.AppInfoConfig.IsNextVersion())
                return;
            Transform RandomRewardObject;
            if (location == RandomRewardTransLocation.MAINVIEW)
            {
                RandomRewardObject = randomRewardMainViewTrans;
            }
            else
            {
                RandomRewardObject = randomRewardGameViewTrans;
            }
            if (!HasRandomReward && ConsumePhysicPower < 3)
                return;

            // The prefab is created only once per location. In the callback the object is cached,
            // named, given an item (drawn if none yet), an icon (the gold sprite for item 1, the
            // other sprite otherwise) and a click that opens the reward window.
            if (RandomRewardObject == null)
            {
                RInstancePrefabLoader.Load(PathUtils.IdiomRewardResourcePath, true, parent, (isOk, obj) =>
                {
                    if (isOk)
                    {
                        if (location == RandomRewardTransLocation.MAINVIEW)
                        {
                            randomRewardMainViewTrans = ((GameObject)obj).transform;
                            RandomRewardObject = randomRewardMainViewTrans;
                        }
                        else
                        {
                            randomRewardGameViewTrans = ((GameObject)obj).transform;
                            RandomRewardObject = randomRewardGameViewTrans;
                        }

                        obj.name = "IdiomReward";

                        // The item id is drawn here, inside the load callback. If the load
                        // finishes after this method returns, the SaveData below has already run,
                        // so the id reaches the record only on a later save.
                        if (RandomRewardItemId <= 0)
                        {
                            RandomRewardItemId = GetRandomRewardID();
                        }
                        var itemID = ManagerMediator.DataManager.GetTableData<TableTemplateRandomReward>(RandomRewardItemId).ItemId;
                        var count = ManagerMediator.DataManager.GetTableData<TableTemplateRandomReward>(RandomRewardItemId).Count;
                        RSpriteLoader.SetSprite(
                            RandomRewardObject.Find("Reward").Find("Icon").GetComponent<Image>(),
                            itemID == 1 ? SpriteId.IMAGE_JINBI64 : SpriteId.IMAGE_LIZHI64, false);

                        RandomRewardObject.Find("Reward").GetComponent<Button>().onClick.AddListener(() =>
                        {

                            OpenReward(itemID, (int)count);
                        });
                    }
                }, false);
            }

            HasRandomReward = true;
            SaveData();
            ConsumePhysicPower = 0;
        }

        /// <summary>
        /// Destroys both reward objects but leaves the fields set. Once destruction completes,
        /// Unity's overloaded == makes them compare equal to null, so CheckRandomReward creates
        /// them again.
        /// </summary>
        public void HideRandomReward()
        {
            if (randomRewardMainViewTrans != null)
                UnityEngine.Object.Destroy(randomRewardMainViewTrans.gameObject);
            if (randomRewardGameViewTrans != null)
                UnityEngine.Object.Destroy(randomRewardGameViewTrans.gameObject);
        }

        /// <summary>
        /// Weighted draw over random reward rows, like GetTurntableIndex, but it returns the
        /// TemplateId itself and not TemplateId minus 1. It repeats until a row with positive
        /// weight is picked.
        /// </summary>
        private int GetRandomRewardID()
        {
            var index = -1;
            while (index == -1 ||
                   ManagerMediator.DataManager.GetTableData<TableTemplateRandomReward>(index)
                       .Weight <= 0)
            {
                var random = UnityEngine.Random.Range(0, TableTemplateRandomReward.WeightTotal);
                var wight = 0;
                var isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateRandomReward>(
                    tableRow =>
                    {
                        if (tableRow.Weight <= 0)
                            return;
                        wight += tableRow.Weight;
                        if (!isDone && wight > random)
                        {
                            index = tableRow.TemplateId;
                            isDone = true;
                        }
                    });
            }

            return index;
        }

        /// <summary>
        /// Opens the reward window and passes the item id and count as show parameters.
        /// </summary>
        private void OpenReward(int id, int count)
        {
            Singleton<UISignalManager>.Instance.OpenUISignal.Dispatch(new CommandParam()
            {
                UIName = UIDefine.Name.IdiomReward,
                ShowParams = new object[] {id, count}
            });
        }

        /// <summary>
        /// Server time of the last interstitial ad. LoadData sets it to the current time when the
        /// record has none.
        /// </summary>
        public long LastShowInterstitialAdTime;

        /// <summary>
        /// True only when the installed package name equals this fixed string.
        /// </summary>
        public bool IsYYB()
        {
            return NativeCodeGlobalInterface.GetPackageName().Equals("cn.pic.idiom.yyb");
        }

        public bool CurrentLevelIsUsedReadyRedPacket = false;
    }
}
