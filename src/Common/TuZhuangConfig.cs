/*
 * Serializable data holder with no logic, made of float and Vector2 tuning values. It covers
 * illumination factors and saturation amounts for the main and blend textures in default, died and
 * TuZhuang states, plus the power, interval, duration, speed, offset and tiling of a moving light.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    [System.Serializable]
    public class TuZhuangConfig : JsonData
    {
        public float TankDefaultIllumFactor;
        public float TankDiedIllumFactor;
        public float TankTuZhuangIllumFactor;

        public float MainTextureDefaultSaturationAmount;
        public float MainTextureDiedSaturationAmount;
        public float MainTextureTuZhuangSaturationAmount;

        public float BlendTextureDefaultSaturationAmount;
        public float BlendTextureDiedSaturationAmount;
        public float BlendTextureTuZhuangSaturationAmount;
        public Vector2 TankTuZhuangTextureTiling;

        public float LightPower;
        public float LightInterval;
        public float LightDurationTime;
        public float LightSpeedX;
        public float LightSpeedY;
        public Vector2 LightOffSet;
        public Vector2 LightTexTiling;
    }
}
