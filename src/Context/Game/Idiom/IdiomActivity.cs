/*
 * Holds the player's progress in two idiom puzzle modes, TiaoZhan and XiuLian, and the DianGu
 * character collection, and answers grid queries about the puzzle currently shown. LoadData copies
 * counters from the role record, applies time-based rollovers, writes them back with SaveData and
 * starts fetching level data. Level JSON is downloaded asynchronously into TiaoZhanIdiomDatas and
 * XiuLianIdiomDatas, and a caller's Action runs only after CurrentIdiomData or
 * CurrentIdiomXiuLianData has been set from the cache. The grid helpers all read CurrentIdiomData
 * and the board sizes that LoadData fills, so a level must be selected before they are used. The
 * reward pickers draw weighted random template ids from data tables, and the DianGu setters edit
 * the role record's dictionary and save the game record after each change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.bribevex.SDK;
using com.bribevex.Common;

namespace com.bribevex.Context.Game.Idiom
{
    /// <summary>
    /// The persisted copy of these counters lives on the Role of the UnitySDKManager game record,
    /// and changes made to the fields here are stored only when SaveData runs.
    /// </summary>
    public class IdiomActivity
    {
        public int TiaoZhanLevel = 0;//等级
        public long PreTiaoZhanTime = 0;//上次重置时间
        public long TiaoZhanUseTime = 0;//挑战花费时间
        public int TiaoZhanTimes = 0;//挑战次数
        public int TiaoZhanTiShiTimes = 0;//提示次数

        /// <summary>
        /// Left unset until LoadData, which raises a stored 0 to 1; values above
        /// MaxXiuLianLevelCount switch the XiuLian page over to RandomLevel.
        /// </summary>
        public int XiuLianLevel;//等级
        public long PreXiuLianTime = 0;//上次重置时间
        public int XiuLianTimes = 0;//修炼次数
        public int XiuLianUseTime = 0;//修炼花费时间

        /// <summary>
        /// Assigned in LoadData, but the DianGu setters below fetch the dictionary from the role
        /// record on every call instead of reading this field.
        /// </summary>
        public IdiomDianGuCollectionSerializableDictionary IdiomDianGuDictionary;//成语点谷

        /// <summary>
        /// Keyed by each entry's own Level, in the range 1..MaxTiaoZhanLevelCount that DataLevel
        /// produces; whole CDN files are added at once and this class never removes entries, so
        /// downloaded levels stay cached.
        /// </summary>
        public Dictionary<int, IdiomData> TiaoZhanIdiomDatas = new Dictionary<int, IdiomData>();
        /// <summary>
        /// Keyed by XiuLian level; there is one CDN file per level, so each download adds at most
        /// one entry.
        /// </summary>
        public Dictionary<int, IdiomXiuLianLevelData> XiuLianIdiomDatas = new Dictionary<int, IdiomXiuLianLevelData>();

        /// <summary>
        /// Set only when a level is selected with a non-null action; every grid query below indexes
        /// into it.
        /// </summary>
        public IdiomData CurrentIdiomData;
        public bool IsActivityBackOpen = true;
        public IdiomXiuLianLevelData CurrentIdiomXiuLianData;
        /// <summary>
        /// Board side length copied from IdiomModel in LoadData; valid coordinates run from 0 to
        /// WordMaxLengthOfSide-1 on both axes.
        /// </summary>
        public int WordMaxLengthOfSide;
        /// <summary>
        /// Characters per idiom; the neighbour scans below never look more than IdiomWordCount-1
        /// cells away from the starting cell.
        /// </summary>
        public int IdiomWordCount;
        public int XiuLianTotal = 150;
        public long TiaoZhanUseTimeXianShi;
        public const int IdiomDianGuWordItemId = 7; //< 点谷箱子开出的字对应的道具ID

        /// <summary>
        /// XiuLian level used once XiuLianLevel has passed the configured maximum; it is loaded
        /// with a floor of 1 and saved with the other counters.
        /// </summary>
        public int RandomLevel;
        /// <summary>
        /// Written by IsAllFull: false while any answer cell is unused, true once none is.
        /// </summary>
        public bool IsAllSign;
        public bool IsHaveBox;
        public bool IsGetWord;

        /// <summary>
        /// Maps the ever-growing TiaoZhanLevel onto 1..MaxTiaoZhanLevelCount so that levels repeat;
        /// with a count of 100, TiaoZhanLevel 0 gives 1, 99 gives 100, and 100 wraps back to 1.
        /// </summary>
        public int DataLevel
        {
            get { return (TiaoZhanLevel % ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTiaoZhanLevelCount) + 1; }
        }

        /// <summary>
        /// The level whose data the XiuLian page shows: XiuLianLevel while it is within range,
        /// RandomLevel after the range has been passed.
        /// </summary>
        public int XiuLianDataLevel
        {
            get
            {
                if (IsMaxXiuLianLevel)
                {
                    return RandomLevel;
                }
                else
                {
                    return XiuLianLevel;
                }
            }
        }

        /// <summary>
        /// Strictly greater than, so the last configured level is still played in order, and random
        /// levels begin only on the level after it.
        /// </summary>
        public bool IsMaxXiuLianLevel
        {
            get
            {
                return XiuLianLevel > ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxXiuLianLevelCount;
            }
        }

        /// <summary>
        /// Must run before the grid helpers because it fills WordMaxLengthOfSide and
        /// IdiomWordCount; it then restores counters, applies the rollovers, saves, and starts the
        /// downloads.
        /// </summary>
        public void LoadData()
        {
            WordMaxLengthOfSide = Singleton<IdiomModel>.Instance.WordMaxLengthOfSide;
            IdiomWordCount = Singleton<IdiomModel>.Instance.IdiomWordCount;

            var roleSetting = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;

            TiaoZhanLevel = roleSetting.TiaoZhanLevel;
            PreTiaoZhanTime = roleSetting.PreTiaoZhanTime;
            TiaoZhanUseTime = roleSetting.TiaoZhanUseTime;
            TiaoZhanTimes = roleSetting.TiaoZhanTimes;
            TiaoZhanTiShiTimes = roleSetting.TiaoZhanTiShiTimes;

            // A fresh record stores 0, which is raised to 1 so the first XiuLian level is 1;
            // RandomLevel gets the same floor.
            XiuLianLevel = Mathf.Max(1, roleSetting.XiuLianLevel);
            PreXiuLianTime = roleSetting.PreXiuLianTime;
            XiuLianTimes = roleSetting.XiuLianTimes;
            XiuLianUseTime = roleSetting.XiuLianUseTime;
            IdiomDianGuDictionary = roleSetting.IdiomDianGuDictionary;
            RandomLevel = Math.Max(1, roleSetting.XiuLianRandomLevel);
            // When IsMaxSecondTime reports true for PreTiaoZhanTime and time had been spent, the
            // level advances by one and the spent time is cleared; requiring both values to be
            // non-zero stops an untouched record from advancing.
            if (TiaoZhanUseTime != 0 && PreTiaoZhanTime != 0 && ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreTiaoZhanTime))
            {
                TiaoZhanUseTime = 0;
                TiaoZhanLevel++;
            }

            // Runs after the advance check because it overwrites PreTiaoZhanTime, which that check
            // reads; it clears the hint and attempt counts and restarts the period at ServerTime
            // even when no time was spent.
            if (ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreTiaoZhanTime))
            {
                TiaoZhanTiShiTimes = 0;
                TiaoZhanTimes = 0;
                PreTiaoZhanTime = ManagerMediator.SystemTimeManager.ServerTime;
            }

            // The same rollover for XiuLian: advance XiuLianLevel and clear its used time, then
            // reset the count and timestamp below, as XiuLian has no hint counter.
            if (XiuLianUseTime != 0 && PreXiuLianTime != 0 && ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreXiuLianTime))
            {
                XiuLianUseTime = 0;
                XiuLianLevel++;
            }

            if (ManagerMediator.SystemTimeManager.IsMaxSecondTime(PreXiuLianTime))
            {
                XiuLianTimes = 0;
                PreXiuLianTime = ManagerMediator.SystemTimeManager.ServerTime;
            }
            // Saves the rolled-over values before any download starts, so they are kept even if
            // the level files never arrive.
            SaveData();

            // Both preloads pass no action, so they only fill the caches; the current data fields
            // stay unset until a later call supplies an action.
            PreloadIdiomData(DataLevel);
            PreloadIdiomXiuLianData(XiuLianDataLevel);
        }

        /// <summary>
        /// Copies the TiaoZhan and XiuLian counters and RandomLevel into the role record and saves
        /// the whole game record; the DianGu dictionary is not written here, because its own
        /// setters save it.
        /// </summary>
        public void SaveData() 
        {
            var roleSetting = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role;
            roleSetting.TiaoZhanLevel = TiaoZhanLevel;
            roleSetting.PreTiaoZhanTime = PreTiaoZhanTime;
            roleSetting.TiaoZhanUseTime = TiaoZhanUseTime;
            roleSetting.TiaoZhanTiShiTimes = TiaoZhanTiShiTimes;
            roleSetting.TiaoZhanTimes = TiaoZhanTimes;

            roleSetting.XiuLianLevel = XiuLianLevel;
            roleSetting.PreXiuLianTime = PreXiuLianTime;
            roleSetting.XiuLianTimes = XiuLianTimes;
            roleSetting.XiuLianUseTime = XiuLianUseTime;
            roleSetting.XiuLianRandomLevel = RandomLevel;

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();
        }

        /// <summary>
        /// Cache-only fetch: with a null action the level's file is downloaded if missing and its
        /// explanation requested, but nothing becomes current.
        /// </summary>
        public void PreloadIdiomData(int level)
        {
            SetIdiomDataByTiaoZhanLevel(level, null);
        }

        /// <summary>
        /// Prefetches the next level's file, then selects the current one. The next level is
        /// DataLevel % Max + 1, so with a Max of 100 level 57 prefetches 58 and level 100 wraps to
        /// 1.
        /// </summary>
        public void CurrentLevel(Action action = null)
        {
            if (!TiaoZhanIdiomDatas.ContainsKey(DataLevel % ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTiaoZhanLevelCount + 1))
                PreloadIdiomData(DataLevel % ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxTiaoZhanLevelCount + 1);
            SetIdiomDataByTiaoZhanLevel(DataLevel, action);
        }
      

        /// <summary>
        /// Selects a TiaoZhan level, downloading its file first when it is not cached; the action
        /// runs right away for a cached level, or inside the download callback otherwise, and
        /// always after CurrentIdiomData is set.
        /// </summary>
        public void SetIdiomDataByTiaoZhanLevel(int level, Action action)
        {
            if (TiaoZhanIdiomDatas.ContainsKey(level))
            {
                if(action != null)
                {
                    CurrentIdiomData = TiaoZhanIdiomDatas[level];
                    action();
                } 
                // The explanation is requested even without an action, so preloads fetch it too.
                SetIdiomExplain(level);
            }
            else
            {
                // Each CDN file holds EachFileLevelCount consecutive levels; with 20 per file,
                // levels 1–20 map to file 1, and level 21 gives (21-1)/20+1 = 2.
                int fileIndex = ((level - 1) / ManagerMediator.ConfigManager.IdiomConstantsConfig.EachFileLevelCount) + 1;
                var url = string.Format(PathUtils.IdiomTiaoZhanCDNFilePath, fileIndex);
                // Every level in the downloaded file is cached, not just the requested one, so the
                // other levels from the same file are later served without a download.
                ManagerMediator.HttpManager.DownloadFile(url, (text) =>
                {
                    IdiomLevelData data = JsonUtility.FromJson<IdiomLevelData>(text);
                    for (int i = 0; i < data.IdiomDatas.Count; i++)
                    {
                        // An entry that is already cached, for example from an earlier download of
                        // the same file, is kept; the new copy is logged and skipped without Init.
                        if (TiaoZhanIdiomDatas.ContainsKey(data.IdiomDatas[i].Level))
                        {
                            LogManager.LogError("IdiomDatas already exist key: ", data.IdiomDatas[i].Level);
                            continue;
                        }
                        else
                        {
                            data.IdiomDatas[i].Init();
                            TiaoZhanIdiomDatas.Add(data.IdiomDatas[i].Level, data.IdiomDatas[i]);
                        }
                    }

                    // If the file does not contain the requested level, the error is logged and
                    // the action is never called.
                    if (!TiaoZhanIdiomDatas.ContainsKey(level))
                    {
                        LogManager.LogError("IdiomDatas don`t Level : ", level);
                        return;
                    }
                    else
                    {
                        if (action != null)
                        {
                            CurrentIdiomData = TiaoZhanIdiomDatas[level];
                            action();
                        }
                        SetIdiomExplain(level);
                    }
                });
            }
        }

        /// <summary>
        /// Fetches a cached level's explanation file once; it returns early when the level is
        /// missing or already has explanation data, and the parsed result is attached to the cached
        /// entry when the download completes.
        /// </summary>
        public void SetIdiomExplain(int level)
        {
            if (!TiaoZhanIdiomDatas.ContainsKey(level))
            {
                return;
            }
            if (TiaoZhanIdiomDatas[level].IdiomExplainLevelData != null)
            {
                return;
            }
            var url = string.Format(PathUtils.IdiomTiaoZhanExplainCDNFilePath, level);
            ManagerMediator.HttpManager.DownloadFile(url, (text) =>
            {
                TiaoZhanIdiomDatas[level].IdiomExplainLevelData = JsonUtility.FromJson<IdiomExplainLevelData>(text);
            });
        }

        /// <summary>
        /// Picks the cell to fill next. Each index of the given line is passed to
        /// GetFirstAnswerIndex in order, and the first hit is returned; otherwise all answers are
        /// scanned for an unfinished cell nearest the top-left.
        /// </summary>
        public int GetNextAnswerIndex(List<int> indexs)// v or h
        {
            int firstIndex = -1;
            if (indexs != null)
            {
                for (int i = 0; i < indexs.Count; i++)
                {
                    var v = CurrentIdiomData.IdiomWords[indexs[i]];
                    firstIndex = GetFirstAnswerIndex(v.X, v.Y);
                    if (firstIndex != -1)
                    {
                        break;
                    }
                }
            }
            // The fallback runs when no line was given or none of its cells led to an answer cell;
            // it returns -1 if every answer is done or missing.
            if (indexs == null || firstIndex == -1)//横竖没一个在答案中
            {
                // cx equal to the side length means that nothing has been chosen yet, because real
                // X values stop at side-1; the first unfinished answer is therefore always taken.
                var cx = WordMaxLengthOfSide;
                var cy = WordMaxLengthOfSide;
                for (int i = 0; i < CurrentIdiomData.Answers.Count; i++)//从答案中找x+y最小的未完成字
                {
                    var index = CurrentIdiomData.Answers[i];
                    var word = CurrentIdiomData.GetIdiomWord(index);
                    if (word == null || word.IsDone) continue;
                    // A later answer replaces the choice if it is not a sign word and has a
                    // smaller X+Y, or if the current choice is a sign word and it is not. With
                    // (2,3) as a sign word, then (1,1) and (0,4), the pick is (2,3), then (1,1)
                    // because 2 < 5; (0,4) does not replace it because 4 is not below 2.
                    if (cx == WordMaxLengthOfSide || (word.X + word.Y < (cx + cy) && !word.IsSignWord) || (CurrentIdiomData.IdiomWords[firstIndex].IsSignWord && !word.IsSignWord))
                    {
                        cx = word.X;
                        cy = word.Y;
                        firstIndex = index;
                    }
                }
            }
            return firstIndex;
        }

        /// <summary>
        /// True when every answer cell that exists has IsUsed set, and null words are ignored;
        /// IsAllSign is cleared first, so it stays false after an early return.
        /// </summary>
        public bool IsAllFull()
        {
            IsAllSign = false;
            for (int i = 0; i < CurrentIdiomData.Answers.Count; i++)
            {
                var index = CurrentIdiomData.Answers[i];
                var word = CurrentIdiomData.GetIdiomWord(index);
                if (word != null && !word.IsUsed)
                {
                    return false;
                }
            }
            IsAllSign = true;
            return true;
        }

        /// <summary>
        /// True when every answer cell is either done or marked right; unlike IsAllFull, it indexes
        /// IdiomWords directly, so every answer index must be in range.
        /// </summary>
        public bool IsAllRight()
        {
            for (int i = 0; i < CurrentIdiomData.Answers.Count; i++)
            {
                var wordData = CurrentIdiomData.IdiomWords[CurrentIdiomData.Answers[i]];
                if (wordData.IsDone == false && wordData.IsRight == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 找出横竖左右上下得和点击index相交的singleWord的index，下一个为此
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int GetFirstAnswerIndex(int x, int y)
        {
            // Leftward scan from x-1 toward x-(IdiomWordCount-1), stopping at the first empty
            // cell; each non-sign answer cell overwrites hindex, so the farthest one in the run
            // wins, and done cells are not excluded on this side.
            int hindex = -1;
            if (x > 0)
            {
                int minx = Math.Max(0, x - (IdiomWordCount - 1));
                for (int cx = x - 1; cx >= minx; cx--)
                {
                    var cindex = GetIdiomWordIndexByCoordinate(cx, y);
                    if (cindex == -1)
                    {
                        break;
                    }
                    var cword = CurrentIdiomData.IdiomWords[cindex];
                    if (CurrentIdiomData.IsAnswer(cindex) && !cword.IsSignWord)
                    {
                        hindex = cindex;
                    }
                }
            }
            // The rightward scan runs only if nothing was found on the left; it keeps the nearest
            // non-sign answer cell that is not done, and the hindex == -1 test stops later matches
            // from replacing it.
            if (hindex == -1)
            {
                int maxx = Math.Min(WordMaxLengthOfSide - 1, x + (IdiomWordCount - 1));
                for (int cx = x + 1; cx <= maxx; cx++)
                {
                    var cindex = GetIdiomWordIndexByCoordinate(cx, y);
                    if (cindex == -1)
                    {
                        break;
                    }
                    var cword = CurrentIdiomData.IdiomWords[cindex];
                    if (!cword.IsSignWord && CurrentIdiomData.IsAnswer(cindex) && !cword.IsDone && hindex == -1)
                    {
                        hindex = cindex;
                    }
                }
            }
            // The vertical scans mirror the horizontal ones along y: upward keeps the farthest
            // hit, downward the nearest unfinished one.
            int vindex = -1;
            if (y > 0 && vindex == -1)
            {
                int miny = Math.Max(0, y - (IdiomWordCount - 1));
                for (int cy = y - 1; cy >= miny; cy--)
                {
                    var cindex = GetIdiomWordIndexByCoordinate(x, cy);
                    if (cindex == -1)
                    {
                        break;
                    }
                    var cword = CurrentIdiomData.IdiomWords[cindex];
                    if (CurrentIdiomData.IsAnswer(cindex) && !cword.IsSignWord)
                    {
                        vindex = cindex;
                    }
                }
            }
            if (vindex == -1)
            {
                int maxy = Math.Min(WordMaxLengthOfSide - 1, y + (IdiomWordCount - 1));
                for (int cy = y + 1; cy <= maxy; cy++)
                {
                    var cindex = GetIdiomWordIndexByCoordinate(x, cy);
                    if (cindex == -1)
                    {
                        break;
                    }
                    var cword = CurrentIdiomData.IdiomWords[cindex];
                    if (!cword.IsSignWord && CurrentIdiomData.IsAnswer(cindex) && !cword.IsDone && vindex == -1)
                    {
                        vindex = cindex;
                    }
                }
            }
            // When both scans found a cell, the two found indexes are compared with the
            // coordinates themselves; at (3,2) with hindex 1 and vindex 7, 1 <= 3 and 7 >= 2, so 7
            // is returned.
            if (vindex != -1 && hindex != -1)
            {
                if (hindex <= x && vindex >= y)
                {
                    return vindex;
                }
                else
                {
                    return hindex;
                }
            }
            else if (hindex == -1)
            {
                // Only the vertical scan succeeded, or neither did, which gives -1.
                return vindex;
            }
            // Only the horizontal scan succeeded.
            return hindex;
        }

        /// <summary>
        /// Collects one idiom's cells through the given cell along a row or column, in this order:
        /// the cell itself, then its left or upper neighbours nearest first, then those to the
        /// right or below. With IdiomWordCount 4 and cells at x=0..3, starting at x=2 gives
        /// [2,1,0,3] by x. Returns null for an unknown index.
        /// </summary>
        public List<int> GetIdiomIndexs(int index, bool isHorizontal = true)
        {
            var word = CurrentIdiomData.GetIdiomWord(index);
            if (word == null)
            {
                return null;
            }
            List<int> res = new List<int>();
            res.Add(index);
            int x = word.X;
            int y = word.Y;
            if (isHorizontal)
            {
                if (x > 0)
                {
                    int minx = Math.Max(0, x - (IdiomWordCount - 1));
                    for (int cx = x - 1; cx >= minx; cx--)
                    {
                        var cindex = GetIdiomWordIndexByCoordinate(cx, y);
                        if (cindex == -1)
                        {
                            break;
                        }
                        res.Add(cindex);
                    }
                }
                // The forward scan is bounded by IdiomWordCount-1 cells rather than by the count
                // still missing, so a run longer than an idiom collects too many cells and is
                // rejected by the count check below.
                if (res.Count < IdiomWordCount)
                {
                    int maxx = Math.Min(WordMaxLengthOfSide - 1, x + (IdiomWordCount - 1));
                    for (int cx = x + 1; cx <= maxx; cx++)
                    {
                        var cindex = GetIdiomWordIndexByCoordinate(cx, y);
                        if (cindex == -1)
                        {
                            break;
                        }
                        res.Add(cindex);
                    }
                }
            }
            else
            {
                if (y > 0)
                {
                    int miny = Math.Max(0, y - (IdiomWordCount - 1));
                    for (int cy = y - 1; cy >= miny; cy--)
                    {
                        var cindex = GetIdiomWordIndexByCoordinate(x, cy);
                        if (cindex == -1)
                        {
                            break;
                        }
                        res.Add(cindex);
                    }
                }
                if (res.Count < IdiomWordCount)
                {
                    int maxy = Math.Min(WordMaxLengthOfSide - 1, y + (IdiomWordCount - 1));
                    for (int cy = y + 1; cy <= maxy; cy++)
                    {
                        var cindex = GetIdiomWordIndexByCoordinate(x, cy);
                        if (cindex == -1)
                        {
                            break;
                        }
                        res.Add(cindex);
                    }
                }
            }

            // Only a run of exactly IdiomWordCount cells is treated as an idiom; shorter or longer
            // runs return null.
            if (res.Count != IdiomWordCount)
            {
                return null;
            }
            return res;
        }

        /// <summary>
        /// Linear search of IdiomWords for the cell at (x,y). Off-board coordinates are logged and,
        /// like empty cells, return -1, which the scans above treat as the end of a run.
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
                if (CurrentIdiomData.IdiomWords[i].X == x && CurrentIdiomData.IdiomWords[i].Y == y)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Groups word indexes by anti-diagonal X+Y, from 0 up to 2*(side-1), and drops empty
        /// diagonals, giving top-left to bottom-right waves: (0,0) forms the first group, and (1,0)
        /// and (0,1), if present, share the next. Within a group the order is IdiomWords order.
        /// </summary>
        public List<List<int>> GetSortIndexsLeftUpToRightDown()
        {
            List<List<int>> ascendingIndexDatas = new List<List<int>>();
            var total = 0;
            for (int i = 0; i <= (WordMaxLengthOfSide - 1) * 2; i++)
            {
                List<int> idiomWordIndex = new List<int>();
                for (int j = 0; j < CurrentIdiomData.IdiomWords.Count; j++)
                {
                    var word = CurrentIdiomData.IdiomWords[j];
                    if (word.X + word.Y == i)
                    {
                        idiomWordIndex.Add(j);
                        total++;
                    }
                }
                if (idiomWordIndex.Count > 0)
                {
                    ascendingIndexDatas.Add(idiomWordIndex);
                }
            }
            return ascendingIndexDatas;
        }

        /// <summary>
        /// Uses the same diagonal grouping but leaves out cells with IsHint set, so diagonals
        /// holding only hints produce no group.
        /// </summary>
        public List<List<int>> GetSortNotHintIndexsLeftUpToRightDown()
        {
            List<List<int>> ascendingIndexDatas = new List<List<int>>();
            var total = 0;
            for (int i = 0; i <= (WordMaxLengthOfSide - 1) * 2; i++)
            {
                List<int> idiomWordIndex = new List<int>();
                for (int j = 0; j < CurrentIdiomData.IdiomWords.Count; j++)
                {
                    var word = CurrentIdiomData.IdiomWords[j];
                    if (!word.IsHint && word.X + word.Y == i)
                    {
                        idiomWordIndex.Add(j);
                        total++;
                    }
                }
                if (idiomWordIndex.Count > 0)
                {
                    ascendingIndexDatas.Add(idiomWordIndex);
                }
            }
            return ascendingIndexDatas;
        }

        /// <summary>
        /// Folds a line's cells into one IdiomState, where only answer cells not yet done can clear
        /// its flags: a non-sign cell clears IsDone, and a cell that is not right clears IsRight.
        /// The starting flag values come from IdiomState itself.
        /// </summary>
        public IdiomState GetIdiomState(List<int> indexs)
        {
            IdiomState state = new IdiomState();
            for (int i = 0; i < indexs.Count; i++)
            {
                var word = CurrentIdiomData.GetIdiomWord(indexs[i]);
                if (CurrentIdiomData.IsAnswer(indexs[i]) && !word.IsDone)
                {
                    if (!word.IsSignWord)
                    {
                        state.IsDone = false;
                    }
                    if (!word.IsRight)
                    {
                        state.IsRight = false;
                    }
                }
            }
            return state;
        }

       
        /// <summary>
        /// Weighted draw over TableTemplateTiaoZhan: a number in [0, WeightTotal) is compared with
        /// the running sum of positive weights, and the first row whose sum exceeds it wins. With
        /// weights 5, 0 and 3 and a draw of 6, the sums are 5 and then 8, so the third row is
        /// chosen.
        /// </summary>
        public int GetTiaoZhanRewardTemplateId()
        {
            var id = -1;
       
            var totalWeight = TableTemplateTiaoZhan.WeightTotal;
            // Repeats while no row was chosen, which happens when the draw is at or beyond the sum
            // of positive weights, or while the chosen row has no weight.
            while (id == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateTiaoZhan>(id).Weight <= 0)
            {
                int random = UnityEngine.Random.Range(0, totalWeight);
                var wight = 0;
                var isDone = false;
                // The foreach cannot stop early, so isDone keeps the first match while later rows
                // still add to the sum.
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateTiaoZhan>((tableRow) =>
                {
                    if (tableRow.Weight <= 0)
                    {
                        return;
                    }
                    wight += tableRow.Weight;
                    if (!isDone && wight > random)
                    {
                        id = tableRow.TemplateId;
                        isDone = true;
                    }
                });
            }

            return id;
        }

        /// <summary>
        /// Uniform pick from IdiomDianGuList; the list must not be empty.
        /// </summary>
        public TableTemplateDianGuWord GetRandomIdiomDianGuWord()
        {
           
            var wordDatas = TableTemplateDianGuWord.IdiomDianGuList;
            int random = UnityEngine.Random.Range(0, wordDatas.Count);
            return wordDatas[random];
        }

        /// <summary>
        /// Records one more copy of the character at position index of the template's idiom, so
        /// index must lie within 0..Idiom.Length-1. A template seen for the first time is added
        /// with one zero count per character.
        /// </summary>
        public void SetIdiomDianGuDictionary(TableTemplateDianGuWord template, int index)
        {

            var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
            var templateId = template.TemplateId;
            
            if (!dic.ContainsKey(templateId))
            {
                List<int> wordNums = new List<int>();
                for (int i = 0; i < template.Idiom.Length; i++)
                {
                    wordNums.Add(0);
                }
                dic.Add(templateId, new RoleSetting.IdiomDianGuData(wordNums, true, false, true));
            }

            dic[templateId].WordNums[index] += 1;

            // IsCollected is set once every count is above zero and is never recomputed after
            // that; counts of [1,0,2,1] followed by a gain at index 1 become [1,1,2,1], which is
            // collected.
            if (!dic[templateId].IsCollected)
            {
                bool isCollected = true;
                foreach (var item in dic[templateId].WordNums)
                {
                    if (item <= 0)
                    {
                        isCollected = false;
                        break;
                    }
                }
                dic[templateId].IsCollected = isCollected;
            }

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;

            // Saves the whole game record immediately, so each gained character is persisted on
            // its own.
            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();


        }

        /// <summary>
        /// Clears IsFirstGet for a template already in the dictionary and saves; unknown templates
        /// return without saving.
        /// </summary>
        public void SetIdiomDianGuDictionaryFirstGet(TableTemplateDianGuWord template)
        {

            var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
            var templateId = template.TemplateId;

            if (!dic.ContainsKey(templateId))
            {
                return;
            }

            dic[templateId].IsFirstGet = false;

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();


        }


        /// <summary>
        /// Clears IsFirstReward in the same way, and again only for templates already present.
        /// </summary>
        public void SetIdiomDianGuDictionaryFirstGetReward(TableTemplateDianGuWord template)
        {

            var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
            var templateId = template.TemplateId;

            if (!dic.ContainsKey(templateId))
            {
                return;
            }

            dic[templateId].IsFirstReward = false;

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();

        }


        /// <summary>
        /// Lowers every character count of the template by one and saves; IsCollected is not
        /// changed here.
        /// </summary>
        public void SetIdiomDianGuDictionaryWordNum(TableTemplateDianGuWord template)
        {

            var dic = UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary;
            var templateId = template.TemplateId;

            if (!dic.ContainsKey(templateId))
            {
                return;
            }

            for (int i = 0; i < dic[templateId].WordNums.Count; i++)
            {
                dic[templateId].WordNums[i]-=1;
            }

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Role.IdiomDianGuDictionary = dic;

            UnitySingletonPersistent<UnitySDKManager>.Instance.GameRecord.Save();

        }

        /// <summary>
        /// The same weighted draw as the TiaoZhan picker, over TableTemplateXiuLian rows.
        /// </summary>
        public int GetXiuLianRewardTemplateId()
        {
            var id = -1;
         
            var totalWeight = TableTemplateXiuLian.WeightTotal;
            while (id == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateXiuLian>(id).Weight <= 0)
            {
                int random = UnityEngine.Random.Range(0, totalWeight);
                var wight = 0;
                var isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateXiuLian>((tableRow) =>
                {
                    if (tableRow.Weight <= 0)
                    {
                        return;
                    }
                    wight += tableRow.Weight;
                    if (!isDone && wight > random)
                    {
                        id = tableRow.TemplateId;
                        isDone = true;
                    }
                });
            }

            return id;
        }
        
        /// <summary>
        /// Cache-only XiuLian fetch; with no action, CurrentIdiomXiuLianData is not changed.
        /// </summary>
        public void PreloadIdiomXiuLianData(int level)
        {
            SetIdiomDataByXiuLianLevel(level, null);
        }

        /// <summary>
        /// Selects the XiuLian level to show and prefetches the one after it, then saves. Past the
        /// maximum, RandomLevel is shown and the prefetch targets the RandomLevel held after the
        /// optional redraw below; within range, XiuLianLevel+1 is prefetched and XiuLianLevel
        /// shown.
        /// </summary>
        public void CurrentXiuLianLevel(Action action = null)
        {
            if (IsMaxXiuLianLevel)
            {
                // The selection starts before any redraw, so it uses the old RandomLevel; a
                // pending download reads only the level passed here.
                SetIdiomDataByXiuLianLevel(XiuLianDataLevel, action);

                // With an action, RandomLevel is kept, so the shown level and the saved
                // RandomLevel match; without one, a new level is drawn and saved.
                if (action == null)
                {
                    RandomLevel = GetRandomLevel();
                }
                SaveData();

                if (!XiuLianIdiomDatas.ContainsKey(RandomLevel))
                    PreloadIdiomXiuLianData(RandomLevel);
                
            }
            else
            {
                if (!XiuLianIdiomDatas.ContainsKey(XiuLianLevel + 1))
                    PreloadIdiomXiuLianData(XiuLianLevel + 1);
                
                SetIdiomDataByXiuLianLevel(XiuLianDataLevel, action);
                SaveData();
            }

           
        }

        /// <summary>
        /// Draws a level in 1..MaxXiuLianLevelCount (the int overload of Random.Range excludes its
        /// upper bound, hence the +1), redrawing while it equals the current RandomLevel so the
        /// same level does not come twice in a row; with a maximum of 1 the repeat is allowed,
        /// which stops the loop.
        /// </summary>
        public int GetRandomLevel()
        {
            int totalWeight = ManagerMediator.ConfigManager.IdiomConstantsConfig.MaxXiuLianLevelCount;
            int level = UnityEngine.Random.Range(1, totalWeight+1);
            while (level == RandomLevel && totalWeight > 1)
            {
                level = UnityEngine.Random.Range(1, totalWeight+1);
            }
            RandomLevel = level;
            return RandomLevel;
        }

        #region 修炼页面
        /// <summary>
        /// Selects a XiuLian level, downloading its file when it is not cached; the action runs
        /// only after CurrentIdiomXiuLianData is set.
        /// </summary>
        public void SetIdiomDataByXiuLianLevel(int level, Action action)
        {
            if (XiuLianIdiomDatas.ContainsKey(level))
            {
                if (action != null)
                {
                    CurrentIdiomXiuLianData = XiuLianIdiomDatas[level];
                    action();
                }
            }
            else
            {
                var url = string.Format(PathUtils.IdiomXiuLianCDNFilePath, level);
                ManagerMediator.HttpManager.DownloadFile(url, (text) =>
                {
                    IdiomXiuLianLevelData data = JsonUtility.FromJson<IdiomXiuLianLevelData>(text);
                    for (int i = 0; i < data.IdiomDatas.Count; i++)
                    {
                        data.IdiomDatas[i].Init();
                        // Past the maximum, each entry also gets InitId and the list is sorted by
                        // Id; IsMaxXiuLianLevel is read when the download completes, not when it
                        // was requested.
                        if (IsMaxXiuLianLevel)
                        {
                            data.IdiomDatas[i].InitId();
                        }
                    }

                    if (IsMaxXiuLianLevel)
                    {
                        data.IdiomDatas.Sort((a,b)=> { return a.Id.CompareTo(b.Id); });
                    }

                    // Stored under data.Level but checked and read with the requested level, so
                    // the file's Level must equal the requested one for the action to find the
                    // entry.
                    if (!XiuLianIdiomDatas.ContainsKey(level))
                        XiuLianIdiomDatas.Add(data.Level, data);

                    if (action != null)
                    {
                        CurrentIdiomXiuLianData = XiuLianIdiomDatas[level];
                        action();
                    }

                });
                     
            }
        }

        #region Icon

        /// <summary>
        /// Icon tiers step every three levels: levels 0–2 give Lv1 and 3–5 give Lv2, so level 7
        /// gives 7/3+1 = Lv3.
        /// </summary>
        public string LevelGuangIcon(int level)
        {
            return string.Format("Image_XiuLian_GuangHuan_Lv{0}", level / 3 + 1);
        }
        public string LevelBodyIcon(int level)
        {
            return string.Format("Image_XiuLian_Body_Lv{0}", level / 3 + 1);
        }

        public string LevelHeadIcon(int level)
        {
            return string.Format("Image_XiuLian_Head_Lv{0}", level / 3 + 1);
        }

        public string LevelHeadBiaoQing(string biaoQing)
        {
            return string.Format("Image_XiuLian_BiaoQing_{0}", biaoQing);
        }

        #endregion

        #endregion

        #region 点谷

        /// <summary>
        /// 获取点谷文字Icon名称
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="index">-1为小图集</param>
        /// <returns></returns>
        public string DianGuIcon(string icon, int index = -1)
        {
            // -1 selects the small-image name; any other index is appended straight after icon, so
            // icon "A" with index 2 gives "Image_ShouJi_DaTu_A2".
            if (index == -1)
            {
                return string.Format("Image_ShouJi_XiaoTu_{0}", icon);
            }
            else
            {
                return string.Format("Image_ShouJi_DaTu_{0}{1}", icon, index);
            }
        }

        /// <summary>
        /// The same weighted draw as the TiaoZhan picker, over TableTemplateDianGu rows.
        /// </summary>
        public int GetDianGuRewardTemplateId()
        {
            var id = -1;
          
            var totalWeight = TableTemplateDianGu.WeightTotal;

            while (id == -1 || ManagerMediator.DataManager.GetTableData<TableTemplateDianGu>(id).Weight <= 0)
            {
                int random = UnityEngine.Random.Range(0, totalWeight);
                var wight = 0;
                var isDone = false;
                ManagerMediator.DataManager.TableTemplatesForeach<TableTemplateDianGu>((tableRow) =>
                {
                    if (tableRow.Weight <= 0)
                    {
                        return;
                    }
                    wight += tableRow.Weight;
                    if (!isDone && wight > random)
                    {
                        id = tableRow.TemplateId;
                        isDone = true;
                    }
                });
            }

            return id;
        }

        #endregion 

    }
}
