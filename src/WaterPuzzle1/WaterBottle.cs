/*
 * Drives a bottle material's four layer colour and height properties from a list of water layers.
 * It treats the mesh's bounding width and height as a rectangle whose area is the capacity.
 * Heights come from the pivot's current z rotation, and Update keeps refreshing them while this
 * bottle pours or another bottle pours into it. layers must be assigned before Start, which
 * fetches the renderer, the size and the shader property IDs and then pushes the first colours and
 * heights.
 */
using System.Collections.Generic;
using Unity.Mathematics;
using UnityEngine;

namespace WaterPuzzle1
{
    public class WaterBottle : MonoBehaviour
    {
        public Transform pivot;

        private Renderer rend;

        private float2 size;

        //water setting
        private int[] colorProperties = new int[4];

        private int[] heightProperties = new int[4];
        private static readonly int EdgeWidth = Shader.PropertyToID("_EdgeWidth");

        internal float3 originPos;

        internal List<WaterLayer> layers;
        public bool acting;
        /// <summary>
        /// Bottles currently pouring into this one; while the list is non-empty, Update keeps
        /// refreshing the heights.
        /// </summary>
        public List<WaterBottle> filling;

        public WaterLayer top
        {
            get => layers[layers.Count - 1];
            set => layers[layers.Count - 1] = value;
        }

        public bool isFull => math.abs(totalAmount - capacity) < 0.01f;
        public bool isEmpty => layers.Count == 0;

        public float totalAmount
        {
            get
            {
                var amount = 0f;
                for (var i = 0; i < layers.Count; i++)
                {
                    amount += layers[i].Amount;
                }

                return amount;
            }
        }

        public float capacity => size.x * size.y;

        private void Start()
        {
            rend = GetComponent<Renderer>();
            var bounds = GetComponent<MeshFilter>().mesh.bounds.size;
            size = new float2(bounds.x, bounds.y);
            for (var i = 0; i < 4; i++)
            {
                colorProperties[i] = Shader.PropertyToID("_Layer" + (i + 1).ToString() + "Color");
                heightProperties[i] = Shader.PropertyToID("_Layer" + (i + 1).ToString() + "Amount");
            }

            rend.material.SetFloat(EdgeWidth, 0.05f);

            UpdateMatColor();
            UpdateMatHeight();
        }

        private float GetRotation()
        {
            var amount = totalAmount;
            var angle = 0f;
            // Finds the tilt at which the water surface passes through the top corner. Above half
            // full, the empty triangle x² · tan(angle) / 2 equals the free area; otherwise, the
            // water triangle y² / (2 · tan(angle)) equals the amount. With x = 1 and y = 4, amount
            // 3 gives about 63.4° and amount 1 gives about 82.9°.
            if (amount * 2f > size.x * size.y)
            {
                angle = math.atan2(2f * (size.x * size.y - amount), size.x * size.x);
            }
            else
            {
                angle = math.atan2(size.y * size.y, 2f * amount);
            }

            return angle;
        }

        private void UpdateRotation()
        {
            var angle = GetRotation();
            var euler = pivot.rotation.eulerAngles;
            euler.z = math.degrees(angle);
            pivot.rotation = Quaternion.Euler(euler);
        }


        public void UpdateMatHeight()
        {
            var angle = math.radians(pivot.rotation.eulerAngles.z);
            var sina = math.sin(angle);
            var cosa = math.cos(angle);
            var tana = math.tan(angle);
            var fa = size.x;
            var fbx = fa * sina;
            float fby = fa / cosa;
            // Area of the corner triangle filled before the surface spans the full width. Below
            // it, the level is sqrt(2 · sin · cos · filled); above it, the level grows linearly.
            float area = fa * tana * fa / 2;

            var filled = 0f;
            // Half the vertical extent of the tilted rectangle; each stored value is middle minus
            // the level. At zero tilt with x = 1, y = 4 and layers of 1 and 2, the values are 2 −
            // 1 = 1 and 2 − 3 = −1.
            var middle = (size.x * sina + size.y * cosa) / 2;
            var height = middle;
            for (var i = 0; i < layers.Count; i++)
            {
                filled += layers[i].Amount;
                height = 0f;
                if (filled > area)
                {
                    height += fbx;
                    height += (filled - area) / fby;
                }
                else
                {
                    height += math.sqrt(sina * cosa * filled * 2f);
                }

                height = -height;
                height += middle;
                rend.material.SetFloat(heightProperties[i], height);
            }

            // Unused slots repeat the last value; with no layers, every slot gets middle.
            for (var i = layers.Count; i < 4; i++)
            {
                rend.material.SetFloat(heightProperties[i], height);
            }
        }

        public void UpdateMatColor()
        {
            for (var i = 0; i < layers.Count; i++)
            {
                rend.material.SetColor(colorProperties[i], layers[i].ColorIndex);
            }

            // Unused colour slots take the top colour; with no layers, no colour is set.
            if (layers.Count > 0)
            {
                for (var i = layers.Count; i < 4; i++)
                {
                    rend.material.SetColor(colorProperties[i], top.ColorIndex);
                }
            }
        }

        public void MoveWaterTo(WaterBottle to)
        {
            acting = true;
            to.filling.Add(this);
            GetRotation();

            var dpos = new float3(to.pivot.position) + new float3(size.x / 4, size.y / 2, 0f);
            // Pours at most the target's free space: a top layer of 1.5 poured into a target of
            // capacity 4 that already holds 3 moves 1.0.
            var amount = math.min(top.Amount, to.capacity - to.totalAmount);
            // An empty target takes the poured colour.
            var pourColor = to.isEmpty ? top : to.top;
            var intoColor = top;
        }

        private void Update()
        {
            if (acting || filling.Count > 0)
            {
                UpdateMatHeight();
            }
        }
    }
}
