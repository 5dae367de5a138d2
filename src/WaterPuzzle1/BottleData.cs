/*
 * Serializable records of a bottle's contents: a list of water layers, each holding an amount and
 * a color.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

namespace WaterPuzzle1
{
    [Serializable]
    public struct WaterLayer
    {
        public float Amount;
        /// <summary>
        /// Holds a full Color value, not a number.
        /// </summary>
        public Color ColorIndex;
    }
    
    [Serializable]
    public struct BottleData
    {
        /// <summary>
        /// Lets Unity data serialized under the old field name "layers" load into this list.
        /// </summary>
        [FormerlySerializedAs("layers")] [SerializeField]
        public List<WaterLayer> WaterLayers;
    }
}
