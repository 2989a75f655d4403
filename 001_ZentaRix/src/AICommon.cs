/*
 * Base component that keeps a list of its GameObject's direct children and can later destroy each
 * object in that list.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class AICommon : MonoBehaviour 
{
    public List<GameObject> allChildren;

    protected void GetAllChildren()
    {
        allChildren = new List<GameObject>();
        // Only direct children are collected. Grandchildren are left out, and the list is rebuilt
        // from scratch on each call.
        for (int i = 0; i < gameObject.transform.childCount; ++i)
        {
            allChildren.Add(gameObject.transform.GetChild(i).gameObject);
        }
    }

    protected void DestroyAllChildren()
    {
        if (null != allChildren && 0 != allChildren.Count)
        {
            foreach (GameObject obj in allChildren)
            {
                GameObject.Destroy(obj);
            }
        }
    }
}
