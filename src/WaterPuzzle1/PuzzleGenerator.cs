/*
 * Builds a shuffled pour puzzle. It starts from solved bottles, moves layers between them under
 * pour-like rules, and then converts each bottle's four slots into runs of WaterLayer. Each Bottle
 * is a fixed slot array filled from index 0 upward, where count is the number of filled slots and
 * -1 marks an empty slot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace WaterPuzzle1
{
    public class PuzzleGenerator : MonoBehaviour
    {
        private class Bottle
        {
            public int[] layers;
            public int count;
        }

        /// <summary>
        /// Requires at least two layers with the top two equal, so a layer is taken only from a
        /// pair of matching colours.
        /// </summary>
        private static bool CanSplit(Bottle bottle)
        {
            if (bottle.count < 2) return false;
            return bottle.layers[bottle.count - 1] == bottle.layers[bottle.count - 2];
        }

        /// <summary>
        /// Refuses full bottles and any bottle with two or more adjacent equal pairs. For example,
        /// {0,0,1} has one pair and is accepted, while {0,0,0} reaches two pairs and is refused.
        /// </summary>
        private static bool CanAccept(Bottle bottle)
        {
            if (bottle.count == 4) return false;
            var requiredNum = 0;
            for (var i = 1; i < bottle.count; i++)
            {
                if (bottle.layers[i] == bottle.layers[i - 1])
                {
                    requiredNum++;
                    if (requiredNum >= 2) return false;
                }
            }

            return true;
        }

        private static void Generate(int fullCount, int emptyCount)
        {
            var bottles = new Bottle[fullCount + emptyCount];
            for (var i = 0; i < fullCount; i++)
            {
                bottles[i] = new Bottle
                {
                    layers = new[] { i, i, i, i },
                    count = 4
                };
            }

            for (var i = 0; i < emptyCount; i++)
            {
                bottles[fullCount + i] = new Bottle
                {
                    layers = new[] { -1, -1, -1, -1 },
                    count = 0
                };
            }

            // A null result from FindRandom ends this loop, so shuffling stops once no bottle can
            // give a layer or none can take one.
            while (true)
            {
                var fromBottle = bottles.FindRandom(CanSplit);
                if (fromBottle == null) break;
                var toBottle = bottles.FindRandom(CanAccept);
                if (toBottle == null) break;

                toBottle.layers[toBottle.count++] = fromBottle.layers[--fromBottle.count];
                fromBottle.layers[fromBottle.count] = -1;
            }

            // The total stays at four layers per full bottle and no bottle exceeds four, so
            // topping up the first fullCount bottles from the trailing ones always finds a source
            // and leaves the trailing ones empty.
            for (var i = 0; i < fullCount; i++)
            {
                while (bottles[i].count < 4)
                {
                    var fromBottle = bottles.Skip(fullCount).FindRandom(bottle => bottle.count > 0);
                    var toBottle = bottles[i];
                    toBottle.layers[toBottle.count++] = fromBottle.layers[--fromBottle.count];
                    fromBottle.layers[fromBottle.count] = -1;
                }
            }

            // Slot values index this table, so a fullCount above its seven entries would go out of
            // range.
            var colors = new Color[]
            {
                Color.blue,
                Color.red,
                Color.yellow,
                Color.cyan,
                Color.gray,
                Color.green,
                Color.white
            };
            for (var i = 0; i < fullCount; i++)
            {
                var levelData = new BottleData
                {
                    WaterLayers = new List<WaterLayer>(4)
                };
                var fromIndex = 0;
                var layers = bottles[i].layers;
                // Run-length encodes the four slots at half a unit per slot: {2,2,5,2} gives 1.0
                // of colour 2, then 0.5 of colour 5, and the final 0.5 of colour 2 is added after
                // the loop.
                for (var j = 1; j < 4; j++)
                {
                    if (layers[j] != layers[fromIndex])
                    {
                        levelData.WaterLayers.Add(new WaterLayer
                        {
                            Amount = (j - fromIndex) * .5f,
                            ColorIndex = colors[layers[fromIndex]]
                        });
                        fromIndex = j;
                    }
                }

                levelData.WaterLayers.Add(new WaterLayer
                {
                    Amount = (4 - fromIndex) * .5f,
                    ColorIndex = colors[layers[3]]
                });
            }

            for (var i = 0; i < emptyCount; i++)
            {
                var levelData = new BottleData
                {
                    WaterLayers = new List<WaterLayer>(4)
                };
            }
        }
    }
}
