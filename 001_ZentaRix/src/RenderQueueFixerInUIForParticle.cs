/*
 * Keeps the particle systems under this object drawing in step with the NGUI panel above them. It
 * gives their materials the render queue of the deepest widget whose depth is at most mDepth.
 * LateUpdate tracks the parent UIPanel, hooks recalc to its onGeometryUpdated event, and reruns
 * recalc when the panel or its startingRenderQueue changes. recalc writes the chosen queue into
 * per-renderer material copies, which OnDestroy destroys.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class RenderQueueFixerInUIForParticle : MonoBehaviour {
    /// <summary>
    /// recalc only considers widgets whose depth is at most this value.
    /// </summary>
    [SerializeField][HideInInspector] private int mDepth = 0;

    public int depth { get { return mDepth; } set { mDepth = value; } }

    int mLastPanelRenderQueue = -1;
    UIPanel mPanel;
    private bool mAlreadDestroy = false;
    private List<Material> mCopies = new List<Material>();

    /// <summary>
    /// Reference-counted material copy with a fixed render queue, keyed by queue and source
    /// material hash. release destroys the copy when the count drops to zero and sets the count to
    /// int.MinValue, so that call and any later release return null.
    /// </summary>
    private class MaterialData {
        public MaterialData(Material mat, int renderQueue) {
            mMat = new Material(mat);
            mMat.renderQueue = renderQueue;
            mKey = getKey(mat, renderQueue);
            mMat.name = mat.name + "_" + renderQueue;
        }


        private Material mMat;
        private string mKey;
        private int mRefs;

        public Material material {
            get { return mMat; }
        }

        public string key {
            get { return mKey; }
        }

        public MaterialData retain() {
            mRefs++;
            return this;
        }

        public MaterialData release() {
            if(mRefs <= 0)
                return null;

            mRefs--;
            if(mRefs <= 0) {
                mRefs = int.MinValue;
                if(mMat != null) {
                    Object.DestroyImmediate(mMat);
                    return null;
                }
            }

            return this;
        }

        public static string getKey(Material mat, int renderQueue) {
            return renderQueue + "_" + mat.GetHashCode();
        }
    }

    public void recalculate() { }

    void OnEnable() {
        recalc();
    }

    void LateUpdate() {
        // Once OnDestroy has run, nothing is recalculated.
        if(mAlreadDestroy)
            return;

        bool recalc = false;
        UIPanel panel = NGUITools.FindInParents<UIPanel>(transform);
        // There are three cases. A lost panel unsubscribes from the old one. The same panel
        // triggers a rerun only when its startingRenderQueue differs from the recorded value,
        // which starts at -1. A new panel is subscribed to and its queue recorded.
        if(panel == null) {
            if(mPanel != null) {
                recalc = true;
                mPanel.onGeometryUpdated -= new UIPanel.OnGeometryUpdated(this.recalc);
            }
        }
        else if(mPanel == panel) {
            if(mLastPanelRenderQueue != mPanel.startingRenderQueue) {
                mLastPanelRenderQueue = mPanel.startingRenderQueue;
                recalc = true;
            }
        }
        else {
            recalc = true;

            panel.onGeometryUpdated += this.recalc;
            mLastPanelRenderQueue = panel.startingRenderQueue;
        }
        mPanel = panel;

        if(recalc)
            this.recalc();
    }


    Material getMaterial(Renderer r) {
        // Each renderer gets its own copy, so a queue change here applies to this renderer only.
        Material mat = r.sharedMaterial;
        if(mat == null || mCopies.Contains(mat))
            return mat;
        mat = new Material(mat);
        mCopies.Add(mat);
        r.sharedMaterial = mat;
        return mat;
    }

    void recalc() {
        if(mAlreadDestroy)
            return;

        if(mPanel == null)
            return;

        List<UIWidget> list = mPanel.widgets;
        List<UIWidget> rearWidget = new List<UIWidget>();
        for(int i = 0, imax = list.Count; i < imax; ++i) {
            UIWidget w = list[i];

            // Only widgets at or below mDepth are kept, and the sort below puts the highest depth
            // first. With mDepth 5 and widgets at 2, 7 and 5, the order is 5 then 2.
            if(w.depth > mDepth)
                continue;

            rearWidget.Add(w);
        }

        rearWidget.Sort(delegate (UIWidget w1, UIWidget w2) {
            if(w1.depth == w2.depth)
                return 0;
            if(w1.depth < w2.depth)
                return 1;
            return -1;
        });

        // The first candidate that has a draw call supplies the queue; if none has one, the
        // panel's startingRenderQueue is used.
        UIDrawCall drawCall = null;
        for(int i = 0, imax = rearWidget.Count; i < imax; ++i) {
            drawCall = mPanel.FindDrawCall(rearWidget[i]);
            if(drawCall != null) {
                break;
            }
        }

        int renderQueue = drawCall == null ? mPanel.startingRenderQueue : drawCall.renderQueue;
        // Inactive children are included, so hidden particle systems already carry the right queue
        // when they are shown.
        ParticleSystem[] pss = this.GetComponentsInChildren<ParticleSystem>(true);
        for(int i = 0, imax = pss.Length; i < imax; ++i) {
            ParticleSystem ps = pss[i];
            Renderer r = ps.renderer;
            Material mat = getMaterial(r);
            if(mat == null)
                continue;

            if(mat.renderQueue != renderQueue) {
                mat.renderQueue = renderQueue;
            }
        }
    }


    /// <summary>
    /// Destroying the GameObject also runs OnDestroy below, which frees the material copies.
    /// </summary>
    void OnReadyToDestroy() {
        Destroy(gameObject);
    }

    /// <summary>
    /// The flag makes any later recalc do nothing; every material copy made by getMaterial is then
    /// destroyed.
    /// </summary>
    void OnDestroy() {
        mAlreadDestroy = true;
        for(int i = 0, imax = mCopies.Count; i < imax; ++i)
            Object.DestroyImmediate(mCopies[i]);
        mCopies.Clear();
    }
}
