/*
 * Compares the screen's height-to-width ratio with the ratio of the configured logical resolution.
 */
using com.bribevex.Common;
using UnityEngine;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 屏幕比例：与 ClientConfig.DatumResolution 逻辑分辨率比较
    /// </summary>
    public class ScreenDevice : Singleton<ScreenDevice>
    {
        /// <summary>
        /// 屏幕高宽比与逻辑分辨率高宽比之差
        /// </summary>
        public float ScreenRatioDiff
        {
            get
            {
                var datum = ManagerMediator.ConfigManager.ClientConfig.DatumResolution;
                // Example: a 1080x2340 screen against a 720x1280 datum gives 2.1667 − 1.7778 ≈
                // 0.389, so the screen is taller.
                return (float)Screen.height / Screen.width - MathUtils.SafeDivideFloat(datum.y, datum.x);
            }
        }

        /// <summary>
        /// 屏幕比逻辑分辨率更宽
        /// </summary>
        public bool IsOverScale
        {
            // A negative value means the screen is relatively wider, such as a 4:3 tablet against
            // a 16:9 portrait datum.
            get { return ScreenRatioDiff < 0; }
        }
    }
}
