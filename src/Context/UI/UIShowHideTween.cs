/*
 * Declares empty show and hide tween types that inherit all their behaviour from TweenBase.
 */
using com.bribevex.SDK;
using DG.Tweening;

namespace com.bribevex.Context.UI
{
    public class UIShowTween:TweenBase
    {
    }

    public class UIHideTween : TweenBase
    {
    }
}
