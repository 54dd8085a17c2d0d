// Stand-in for the Unity engine (not here): what draws a model. Nothing is drawn, so a renderer
// only keeps its shadow settings and its material.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Material m_Material;

        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;

        public bool receiveShadows { get; set; } = true;

        /// <summary>
        /// The renderer's own material, made on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material();
                }

                return m_Material;
            }
            set
            {
                m_Material = value;
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
