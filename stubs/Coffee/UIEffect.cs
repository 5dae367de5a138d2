// Stand-in for the Coffee UIEffect plug-in's UIEffect component: holds its effect factor (0 = no effect, 1 = full); nothing is drawn.
using UnityEngine;

namespace Coffee.UIEffects
{
    public class UIEffect : MonoBehaviour
    {
        [SerializeField] private float m_EffectFactor = 1;

        public float effectFactor
        {
            get { return m_EffectFactor; }
            set { m_EffectFactor = Mathf.Clamp01(value); }
        }
    }
}
