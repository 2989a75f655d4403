/*
 * Renders a character prefab into a picture file. Init caches a disabled camera, the panel, its
 * char_root, background widget and name label. GeneratePicture starts genPic, which places the
 * prefab under char_root on the panel's layer and waits for the UI to draw. It then renders the
 * camera once into a transparent render texture sized to the background, encodes the pixels as JPG
 * or PNG by file extension and writes the file. onFinish gets the saved path, or null when setup
 * failed.
 */
using System.Collections;
using System.IO;
using UnityEngine;

public class SharePicRenderer : MonoBehaviour
{
    private Camera mCam;
    private UIPanel mPanel;
    private Transform mCharRoot;
    private UIWidget mBackground;
    private UILabel mLabelName;
    private bool mInited = false;

    void Awake()
    {
        Init();
    }

    void Init()
    {
        if (mInited)
        {
            return;
        }
        // Set before the lookups, so a failed lookup is not retried on later calls.
        mInited = true;

        // camera
        GameObject go = ObjectCommon.GetChild(gameObject, "Camera");
        if (go != null)
        {
            mCam = go.GetComponent<Camera>();
            if (mCam != null)
            {
                // Kept disabled so the camera renders only when genPic calls Render.
                mCam.enabled = false;
            }
        }

        // panel
        GameObject panelGo = ObjectCommon.GetChild(gameObject, "Panel");
        if (panelGo == null)
        {
            Debug.LogError("[WX Share] panel not found");
            return;
        }
        mPanel = panelGo.GetComponent<UIPanel>();

        // role root
        go = ObjectCommon.GetChild(panelGo, "char_root");
        if (go == null)
        {
            Debug.LogError("[WX Share] 'char_root' not found");
            return;
        }
        mCharRoot = go.transform;

        // background
        mBackground = ObjectCommon.GetChildComponent<UIWidget>(panelGo, "Background");

        // name label
        mLabelName = ObjectCommon.GetChildUILabel(panelGo, "char_name");
        if (mLabelName != null)
        {
            mLabelName.text = string.Empty;
        }
    }
    
    public void GeneratePicture(GameObject prefab, float height, string roleName, string picSavePath, System.Action<string> onFinish)
    {
        StartCoroutine(genPic(prefab, height, roleName, picSavePath, onFinish));
    }

    IEnumerator genPic(GameObject prefab, float height, string roleName, string picSavePath, System.Action<string> onFinish)
    {
        // Defers all work by one frame after the call.
        yield return null;

        Init();

        string error = null;
        // The background and char_root are required, but the name label is optional. On failure
        // the coroutine waits one more frame, logs, and reports null to onFinish.
        if (mCam == null || mPanel == null || mBackground == null || mCharRoot == null)
        {
            error = "init error";
        }
        else if (prefab == null)
        {
            error = "prefab is null";
        }
        if (error != null)
        {
            yield return null;
            Debug.LogError("[WX Share] " + error);
            if (onFinish != null)
            {
                onFinish(null);
            }
            yield break;
        }

        // name
        if (mLabelName != null)
        {
            mLabelName.text = roleName;
        }

        // instantiate prefab
        GameObject go = Instantiate(prefab) as GameObject;
        go.transform.parent = mCharRoot;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        // Scales the model by 0.75/height: a height of 2 gives 0.375 on every axis. height must
        // not be 0.
        go.transform.localScale = Vector3.one * 0.75f / height;
        // The argument true includes inactive children, so the whole hierarchy moves to the
        // panel's layer.
        Transform[] ts = go.GetComponentsInChildren<Transform>(true);
        int i = 0, imax = ts.Length;
        for (; i < imax; ++i)
        {
            ts[i].gameObject.layer = mPanel.gameObject.layer;
        }

        // 等待1帧，让场景中所有UI全部初始化
        yield return new WaitForEndOfFrame();
        yield return null;
        yield return new WaitForEndOfFrame();  // 待UI绘制完成，再执行截图
        
        // create texture
        Texture2D tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        tex.SetPixel(0, 0, Color.clear);
        tex.SetPixel(0, 1, Color.clear);
        tex.SetPixel(1, 0, Color.clear);
        tex.SetPixel(1, 1, Color.clear);
        tex.Apply();

        // create render texture
        RenderTexture rt = new RenderTexture(mBackground.width, mBackground.height, 16, RenderTextureFormat.ARGB32);
        rt.Create();
        rt.DiscardContents(false, true);

        // 以透明像素clear rt
        Graphics.Blit(tex, rt);
        Destroy(tex);

        // render
        mCam.enabled = true;
        mCam.targetTexture = rt;
        // A single manual render, after which the camera is disabled and detached again.
        mCam.Render();
        mCam.enabled = false;
        mCam.targetTexture = null;
        Destroy(go);

        // read pixels from render texture
        RenderTexture previousActive = RenderTexture.active;
        RenderTexture.active = rt;
        tex = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
        tex.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        tex.Apply();
        RenderTexture.active = previousActive;

        // Destroyed after a 0.5-second delay rather than at once.
        Destroy(rt, 0.5f);

        // GetExtension keeps the dot and the value is lowercased, so "a.JPG" is encoded as JPG.
        // Any other extension, ".jpeg" included, gives PNG.
        string ext = Path.GetExtension(picSavePath).ToLower();
        byte[] bytes = ext == "jpg" || ext == ".jpg" ? tex.EncodeToJPG() : tex.EncodeToPNG();
        Destroy(tex);

        // save picture
        string dir = Path.GetDirectoryName(picSavePath);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        FileStream fs = File.OpenWrite(picSavePath);
        fs.Write(bytes, 0, bytes.Length);
        // OpenWrite does not truncate an existing file, so trimming to the written length removes
        // leftover bytes when replacing a larger picture.
        fs.SetLength(fs.Position);
        fs.Flush();
        fs.Close();
        fs.Dispose();

        // callback
        if (onFinish != null)
        {
            onFinish(picSavePath);
        }
    }
}
