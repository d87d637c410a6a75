/*
 * Holds two flags for a red packet button: whether its animation may play, and whether the button
 * should refresh.
 */
using com.bribevex.Common;
using com.bribevex.Context.UI;
using DG.Tweening;
using UnityEngine;

namespace com.bribevex.Context.Game.Idiom
{
    public class RedPacketButtonParameter
    {
        public bool IsCanPlayRedPacketAnimation;

        public bool IsRefreshButton;
    }
}
