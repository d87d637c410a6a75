/*
 * Wheel control that keeps the slot count given at Init, so StartTurn needs only the rounds and
 * the target index.
 */
namespace com.bribevex.Context.Game.Activity
{
    using com.bribevex.Context.Game.Idiom;
    using System;

    /// <summary>
    /// 抽奖转盘：格子数在 Init 时给出，转几圈后停在服务器给的格子上，然后回调
    /// </summary>
    public class LotteryControl : ZhuanPanControl
    {
        private int _count;

        public void Init(int count, Action<int> onTurnEnd)
        {
            _count = count;
            // Calling StartTurn before this Init passes a count of 0.
            Init(onTurnEnd);
        }

        public void StartTurn(int rounds, int targetIndex)
        {
            StartTurn(rounds, targetIndex, _count);
        }
    }
}
