/*
 * Shows a two-part scene background: the given sprite goes to the left image and the next SpriteId
 * value goes to the right one.
 */
using com.bribevex.Common;
using com.bribevex.SDK;
using com.bribevex.SDK.UI;
using JetBrains.Annotations;
using UnityEngine.UI;

namespace com.bribevex.Context.UI
{
    public class SceneBackgroundElementView : AutoInjectUI
    {
        #region 节点

			[AutoUIInject]
			public Image BackgroundLeft;

			[AutoUIInject]
			public Image BackgroundRight;

        #endregion
			
		public void SetBackground(SpriteId spriteId)
		{
			SpriteId spriteIdLeft = spriteId;
			// The right half is always the next enum value, so id 40 gives 41. An id that is not a
			// defined member leaves its image unchanged.
			SpriteId spriteIdRight = spriteId + 1;
			
			if (TypeUtils.IsEnumDefined(spriteIdLeft))
			{
				RSpriteLoader.SetSprite(BackgroundLeft, spriteIdLeft);
			}
			if (TypeUtils.IsEnumDefined(spriteIdRight))
			{
				RSpriteLoader.SetSprite(BackgroundRight, spriteIdRight);
			}
		}
    }
}
