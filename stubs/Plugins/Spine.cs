// Replacement for the Spine runtime (Spine.Unity): a skeleton graphic holds its data asset; nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject { }

    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public bool IsValid { get; private set; }
        public void Initialize(bool overwrite) { IsValid = skeletonDataAsset != null; }
    }
}
