/*
 * Keeps ordinary Unity renderers in step with the NGUI draw call this widget belongs to, copying
 * that draw call's render queue onto each renderer's materials whenever the queue changes. As its
 * own material, the widget reports an untextured "Unlit/Transparent Colored" material built on
 * demand from the first renderer. lastRenderQueue caches the last applied queue. Setting
 * renderers, disabling, UpdateRenderers and MarkAsChanged reset it to -1 so the next OnUpdate
 * writes the queue again, and most of them also destroy the cached material so it is rebuilt.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/NGUI DrawCall Container")]
public class UIDCContainer : UIWidget
{
    Material mMat;
    [SerializeField]
    Renderer[] mRenderers = new Renderer[1];
    [SerializeField]
    bool mUseSharedMaterial = true;
    private int lastRenderQueue = -1;

    public override Material material
    {
        get
        {
            if (mMat != null)
                return mMat;

            // Built only once the first renderer has a shared material; until then the getter
            // returns null on every call.
            if (mRenderers != null && mRenderers.Length > 0 && mRenderers[0] != null && mRenderers[0].sharedMaterial != null)
            {
                mMat = new Material(Shader.Find("Unlit/Transparent Colored"));
                mMat.mainTexture = null;
                mMat.name = "Fake " + mRenderers[0].sharedMaterial.name;
                mMat.hideFlags |= HideFlags.DontSave | HideFlags.NotEditable;
                return mMat;
            }
            return null;
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if(!Application.isPlaying && fillGeometry)
        {
            fillGeometry = false;
            MarkAsChanged();
        }

        if (drawCall != null && drawCall.renderQueue != lastRenderQueue)
        {
            foreach(Renderer ren in mRenderers)
            {
                if(ren != null)
                {
                    // In edit mode shared materials are always used, since Renderer.materials
                    // would create per-renderer copies there.
                    Material[] mats = mUseSharedMaterial || !Application.isPlaying ? ren.sharedMaterials : ren.materials;
                    foreach(Material mat in mats)
                    {
                        // An empty material slot is skipped.
                        if(mat == null)
                        {
                            continue;
                        }
                        mat.renderQueue = drawCall.renderQueue;
                        // Recorded only after a non-null material is written, so a renderer list
                        // with no materials is retried on every update.
                        lastRenderQueue = drawCall.renderQueue;
                    }
                }
            }
        }
    }
    public Renderer[] renderers
    {
        get
        {
            return mRenderers;
        }

        set
        {
            mRenderers = value;
            lastRenderQueue = -1;

            NGUITools.DestroyImmediate(mMat);
            mMat = null;
            MarkAsChanged();
        }
    }

    public void FindRenderer()
    {
        if (mRenderers != null && mRenderers.Length > 0)
        {
            mRenderers[0] = GetComponent<Renderer>();
        }
        NGUITools.DestroyImmediate(mMat);
        mMat = null;
        MarkAsChanged();
    }
    
    public void UpdateRenderers()
    {
        NGUITools.DestroyImmediate(mMat);
        mMat = null;
        lastRenderQueue = -1;
        MarkAsChanged();
    }

    protected override void Awake()
    {
        fillGeometry = false;
        // Only an empty first slot is filled from this GameObject's Renderer; an assigned one is
        // kept.
        if (mRenderers != null && mRenderers.Length > 0 && mRenderers[0] == null)
        {
            mRenderers[0] = GetComponent<Renderer>();
        }
    }

    void OnDestroy()
    {
        NGUITools.DestroyImmediate(mMat);
        mMat = null;
        mRenderers = null;
    }
    
    protected override void OnDisable()
    {
        lastRenderQueue = -1;
        NGUITools.DestroyImmediate(mMat);
        mMat = null;
        base.OnDisable();
    }

    public override void MarkAsChanged()
    {
        // Any change to the widget forces the render queue to be copied again on the next
        // OnUpdate.
        lastRenderQueue = -1;
        base.MarkAsChanged();
    }
}
