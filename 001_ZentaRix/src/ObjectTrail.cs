/*
 * Builds a trail of MaxCopyObj faded clones of a model and steps them along behind it. Init clones
 * and fades the model. StartBlur records the start pose and end point. Update, called each frame
 * with the live object, acts every 0.1 s: each shown copy takes the transform of the one ahead,
 * the first takes the live object's, and one more copy appears at the start pose until all are
 * shown. Copies that come within 0.2 units of EndPos horizontally are hidden, and IsBeginBlur
 * follows the active state of the last copy checked.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectTrail
{
    int ShowCopyObj = 0;
    List<GameObject> CopyObjList = new List<GameObject>();
    Vector3 StartPos = Vector3.zero;
    Quaternion StartRotate = Quaternion.identity;
    Vector3 EndPos = Vector3.zero;
    int MaxCopyObj = 8;

    float DeltaTime = 0;
    public bool IsBeginBlur = false;

    public void Init(GameObject copyObj)
    {
        if (null == copyObj)
        {
            return;
        }

        float val = 0;
        if (MaxCopyObj == 0)
        {
            val = 0.1f;
        }
        else
        {
            // Alpha step per copy. With 8 copies, copy i loses i/8 alpha, so copy 0 keeps its
            // alpha and copy 7 loses 0.875.
            val = 1.0f / MaxCopyObj;
        }

        for (int i = 0; i < MaxCopyObj; i++)
        {
            GameObject obj = GameObject.Instantiate(copyObj) as GameObject;
            if (obj)
            {
                CopyObjList.Add(obj);
                SkinnedMeshRenderer[] rder = obj.GetComponentsInChildren<SkinnedMeshRenderer>();
                foreach (SkinnedMeshRenderer render in rder)
                {
                    foreach (Material m in render.materials)
                    {
                        // Renderer.materials returns per-renderer material instances, so each
                        // copy's shader and colour change only that copy.
                        m.shader = Shader.Find("Custom/Ray_Alpha(D)");
                        Color color = m.GetColor("_Color");
                        color.a -= val * i;
                        color.a = Mathf.Clamp(color.a, 0, 1);
                        m.SetColor("_Color", color);

                    }
                }
                obj.SetActive(false);  
            }
        }
    }


    void CopyObjTransform(GameObject fromObj, GameObject toObj)
    {
        if (null != toObj && null != fromObj)
        {
            toObj.transform.position = fromObj.transform.position;
            toObj.transform.rotation = fromObj.transform.rotation;

            Vector3 subPos = fromObj.transform.position - EndPos;
            subPos.y = 0;
            // 0.04 is 0.2 squared, so a copy within 0.2 units of EndPos on the XZ plane is hidden.
            if (subPos.sqrMagnitude < 0.04f)
            {
                toObj.SetActive(false);
            }
        }
    }

    void UpdatePos(int length, GameObject obj)
    {
        // Goes back to front, so each copy reads its predecessor's transform before the
        // predecessor itself moves.
        for (int i = length - 1; i >= 0; i--)
        {
            if (i == 0)
            {
                CopyObjTransform(obj, CopyObjList[i]);
            }
            else
            {
                CopyObjTransform(CopyObjList[i - 1], CopyObjList[i]);
            }
        }

        for (int i = 0; i < length; i++)
        {
            if (CopyObjList[i])
            {
                // Ends holding the active state of the last non-null copy in range, so the trail
                // stops once that copy is hidden.
                IsBeginBlur = CopyObjList[i].activeSelf;
            }
        }
    }

    public void Update(GameObject obj)
    {
        DeltaTime += Time.deltaTime;
        if (DeltaTime > 0.1f)
        {
            if (null == CopyObjList)
            {
                return;
            }

            if (IsBeginBlur == false)
            {
                return;
            }

            int count = CopyObjList.Count;
            // Skips updates when the start and end are the same, or when Init did not create the
            // full set of copies.
            if (StartPos == EndPos || count < 1 || count != MaxCopyObj)
            {
                return;
            }

            if (ShowCopyObj >= MaxCopyObj)
            {
                UpdatePos(count, obj);
            }
            else
            {
                // Shifts the copies already shown, then reveals the next one at the recorded start
                // pose.
                UpdatePos(ShowCopyObj, obj);

                CopyObjList[ShowCopyObj].SetActive(true);
                CopyObjList[ShowCopyObj].transform.position = StartPos;
                CopyObjList[ShowCopyObj].transform.rotation = StartRotate;
                CopyObjList[ShowCopyObj].animation.Play("attack01");
                CopyObjList[ShowCopyObj].animation["attack01"].wrapMode = WrapMode.Once;
                // Setting time to the clip length makes the copy jump to the end pose of attack01.
                CopyObjList[ShowCopyObj].animation["attack01"].time = CopyObjList[ShowCopyObj].animation["attack01"].length;
                
                ShowCopyObj++;
            }

            DeltaTime = 0;
        }
    }


    /// <summary>
    /// Resets the shown count and captures the start pose from obj as it is now.
    /// </summary>
    public void StartBlur(Vector3 endPos, GameObject obj)
    {
        IsBeginBlur = true;
        ShowCopyObj = 0;
        EndPos = endPos;
        StartPos = obj.transform.position;
        StartRotate = obj.transform.rotation;
    }
}
