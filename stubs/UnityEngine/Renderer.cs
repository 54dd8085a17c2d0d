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

        /// <summary>
        /// The material as it is, or null when there is none; it is the renderer's only one.
        /// </summary>
        public Material sharedMaterial
        {
            get
            {
                return m_Material;
            }
        }

        public Material[] sharedMaterials
        {
            get
            {
                return m_Material == null ? new Material[0] : new[] { m_Material };
            }
        }

        public Material[] materials
        {
            get
            {
                return new[] { material };
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }
}
