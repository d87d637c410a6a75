/*
 * Init copies the anchored positions of the given rect transforms into a serializable array,
 * skipping the first transform.
 */
using System;
using UnityEngine;

namespace com.bribevex.Common
{
    [System.Serializable]
    public class WorldMapBuildingPosConfig : JsonData
    {
        public Vector2[] WorldMapBuildingPositions;

        public void Init(RectTransform[] rects)
        {
            // Example: 4 rects give 3 positions, where element i-1 comes from rects[i]; a null or
            // empty array cannot be handled here.
            WorldMapBuildingPositions = new Vector2[rects.Length - 1];
            for (int i = 1; i < rects.Length; i++)
            {
                WorldMapBuildingPositions[i - 1] = rects[i].anchoredPosition;
            }
        }
    }
}
