// Stand-in for Unity's runtime (UnityEngine): Transform hierarchy, Camera, physics raycast, renderers, sprites, materials, particles, Animator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [SerializeField] internal Vector3 lp;
        [SerializeField] internal Quaternion lr = Quaternion.identity;
        [SerializeField] internal Vector3 ls = Vector3.one;
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Transform parent { get => parentT; set => SetParent(value); }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = lr * Vector3.Scale(ls, p) + lp;
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT != null) p = parentT.InverseTransformPoint(p);
            return Cloner.Div(Quaternion.Inverse(lr) * (p - lp), ls);
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT)) return;
            for (Transform a = p; a != null; a = a.parentT)
                if (ReferenceEquals(a, this)) { Debug.LogError("Cannot make a transform a child of itself"); return; }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                ls = p == null ? ws : Cloner.Div(ws, p.lossyScale);
            }
            if (gameObject != null) GameObject.Sync(gameObject);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform { }

    public class Camera : Behaviour
    {
        [SerializeField] float m_OrthographicSize = 5f, m_NearClipPlane = 0.3f;

        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        public float nearClipPlane { get => m_NearClipPlane; set => m_NearClipPlane = value; }
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>
        /// Returns the first enabled camera on an active object, whatever its tag, unlike Unity,
        /// which looks for an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.behaviours.OfType<Camera>().FirstOrDefault(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy);

        /// <summary>
        /// Always maps as an orthographic camera, unlike Unity, which projects in perspective when
        /// the camera is not orthographic.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographicSize, w = h * aspect;
            return transform.position + transform.rotation * new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = orthographicSize, w = h * aspect;
            return new Vector3((l.x / w + 1f) * 0.5f * Screen.width, (l.y / h + 1f) * 0.5f * Screen.height, l.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.forward);
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Size = Vector3.one;
        public Vector3 size { get => m_Size; set => m_Size = value; }

        // Axis-aligned in world space: the object's position and lossy scale, rotation ignored.
        public Bounds bounds
        {
            get
            {
                Vector3 sz = Vector3.Scale(m_Size, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(sz.x), Math.Abs(sz.y), Math.Abs(sz.z)));
            }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        // The nearest enabled BoxCollider of an active object that the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            bool found = false;
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    // Only box colliders can be hit, with no layer mask, unlike Unity, whose
                    // raycast tests every collider type.
                    if (!(c is BoxCollider box) || !box.enabled || c.destroyed) continue;
                    Bounds b = box.bounds;
                    float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                    float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
                    // near starts at zero, so a ray that begins inside a box hits it at distance
                    // 0, unlike Unity, where a raycast does not detect a collider it starts
                    // inside.
                    float near = 0f, far = maxDistance;
                    for (int i = 0; i < 3 && near <= far; i++)
                    {
                        if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < min[i] || o[i] > max[i]) far = -1f; continue; }
                        float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                    }
                    if (near > far || (found && near >= hitInfo.distance)) continue;
                    found = true;
                    hitInfo = new RaycastHit { point = ray.GetPoint(near), distance = near, collider = box };
                }
            }
            return found;
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        public static int PropertyToID(string name) => ids.TryGetValue(name, out int id) ? id : ids[name] = ids.Count + 1;
    }

    public class Material : Object
    {
        // Nothing is drawn and nothing reads a property back, so the values are not kept.
        public void SetColor(int id, Color value) { }
        public void SetFloat(int id, float value) { }
    }

    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        Material m_Material;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }

        // The renderer's own material, made on first use (copies of a renderer never share it).
        public Material material => m_Material ??= new Material();

        /// <summary>
        /// The base renderer reports a zero-size box at the object's position, while Unity's bounds
        /// come from the rendered geometry.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }

        // A sprite is a 1x1 quad; the bounds enclose it as placed in the world.
        public override Bounds bounds
        {
            get
            {
                if (m_Sprite == null) return base.bounds;
                Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
                foreach (Vector3 corner in new[] { new Vector3(-.5f, -.5f), new Vector3(.5f, -.5f), new Vector3(-.5f, .5f), new Vector3(.5f, .5f) })
                {
                    Vector3 p = transform.TransformPoint(corner);
                    min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                    max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public class SpriteMask : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    }

    public class Mesh : Object
    {
        public Bounds bounds { get; set; }
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        public Mesh mesh { get => m_Mesh ??= new Mesh(); set => m_Mesh = value; }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// These bodies are empty, so no particles are emitted or simulated, unlike Unity's
        /// ParticleSystem.
        /// </summary>
        public void Play(bool withChildren = true) { }
        public void Stop(bool withChildren = true) { }
        public void Clear(bool withChildren = true) { }
    }

    // In place of an animator controller: per trigger, a clip length and the event sent to the object when it ends.
    public class Animator : Behaviour
    {
        [Serializable]
        class Clip
        {
            public string trigger, endEvent;
            public float length;
        }

        [SerializeField] List<Clip> clips = new List<Clip>();
        Clip playing;
        float time;

        public void AddClip(string trigger, float length, string endEvent)
            => clips.Add(new Clip { trigger = trigger, length = length, endEvent = endEvent });

        public void SetTrigger(string name)
        {
            Clip clip = clips.Find(c => c.trigger == name);
            if (clip != null) { playing = clip; time = 0f; }
        }

        public void Update(float deltaTime)
        {
            if (playing == null) return;
            time += deltaTime;
            if (time < playing.length) return;
            Clip ended = playing;
            playing = null;
            if (!string.IsNullOrEmpty(ended.endEvent)) gameObject.SendMessage(ended.endEvent);
        }
    }
}
