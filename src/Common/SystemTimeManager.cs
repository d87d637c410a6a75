/*
 * Server clock in Unix milliseconds, seeded from the device UTC clock, overwritable through
 * ServerTime and advanced by Tick with frame seconds; it also converts to local dates for day
 * checks and formats second counts as text.
 */
using System;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 服务器时间（毫秒）：登录时由服务器设置，之后随游戏时间前进
    /// </summary>
    public class SystemTimeManager
    {
        /// <summary>
        /// A double keeps the fractional milliseconds of small frame deltas instead of losing them
        /// on each Tick.
        /// </summary>
        private double _serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();

        public long ServerTime
        {
            get { return (long)_serverTime; }
            set { _serverTime = value; }
        }

        /// <summary>
        /// 游戏启动时的服务器时间
        /// </summary>
        public long StartTime { get; private set; }

        public SystemTimeManager()
        {
            // Captured once from the device clock at construction; setting ServerTime later does
            // not change it.
            StartTime = ServerTime;
        }

        public void Tick(float deltaTimeInSecond)
        {
            // A 0.016 s frame adds 16 ms.
            _serverTime += deltaTimeInSecond * 1000.0;
        }

        public static DateTime ToLocalTime(long milliseconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).ToLocalTime().DateTime;
        }

        public DateTime Now
        {
            get { return ToLocalTime(ServerTime); }
        }

        public bool IsToday(long milliseconds)
        {
            return ToLocalTime(milliseconds).Date == Now.Date;
        }

        /// <summary>
        /// 当前时间是否已经超过给定时间那一天的最后一秒（跨天）
        /// </summary>
        public bool IsMaxSecondTime(long milliseconds)
        {
            return Now.Date > ToLocalTime(milliseconds).Date;
        }

        /// <summary>
        /// 距离目标时间的秒数
        /// </summary>
        public long GetCurrentTimeToTargetTime(long targetMilliseconds)
        {
            // Rounds up, so 1500 ms left gives 2 and 1500 ms past gives -1.
            return (long)Math.Ceiling((targetMilliseconds - _serverTime) / 1000.0);
        }

        /// <summary>
        /// 游戏运行的秒数
        /// </summary>
        public long GetCurrentRunTimeBySeconds()
        {
            return (long)Time.realtimeSinceStartup;
        }

        public static string GetTimeHourMinuteSecondFormat(long seconds)
        {
            seconds = Math.Max(0, seconds);
            // Hours do not wrap at 24; 3725 gives 01:02:05, and negatives show 00:00:00.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }

        public static string GetTimeSecondFormat(long seconds)
        {
            seconds = Math.Max(0, seconds);
            // Minutes are not capped, so 3725 gives 62:05.
            return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
        }
    }

    /// <summary>
    /// 中心服务器时间：没有单独的中心服务器，与服务器时间相同的计时
    /// </summary>
    public class CentreServerSystemTimeManager : SystemTimeManager
    {
    }
}
