/*
 * Every third rendered frame, casts a ray from the main camera to this object and marks each
 * collider in between that carries either package tag by giving it a RayObject set to update and
 * not reverse.
 */
using UnityEngine;

public class CameraRayUser : MonoBehaviour
{
    public CameraRayUser()
    {
    }

    private void Update()
    {
        // Only frames whose rendered count divides by 3 (0, 3, 6…) do the raycast; all others
        // return at once.
        if ((Time.renderedFrameCount % 3) != 0)
        {
            return;
        }

        // With no camera tagged MainCamera there is no ray origin, so the frame is skipped.
        if (Camera.main == null)
        {
            return;
        }

        var camPos = Camera.main.transform.position;
        var myPos = this.gameObject.transform.position;
        var dir = (camPos - myPos).normalized;

        // The ray runs from the camera toward this object and stops at it, so every collider
        // between the two is returned.
        var rays = Physics.RaycastAll(camPos, -dir, Vector3.Distance(camPos, myPos));

        for( int i = 0; i < rays.Length; i++ )
        {
            var col = rays[i].collider;
            if (col == null)
            {
                continue;
            }

            if (rays[i].collider.gameObject.tag == PkgSetting.PkgRayObject || 
                rays[i].collider.gameObject.tag == PkgSetting.PkgIgnoreCollider )
            {
                var obj = rays[i].collider.gameObject;
                if (obj)
                {
                    var cameraray = obj.GetComponent<RayObject>();
                    // An existing RayObject is reused, so repeated hits never stack components.
                    if (cameraray == null)
                    {
                        cameraray = obj.AddComponent<RayObject>();
                    }
                    // These flags are set again on each hit frame; nothing here clears them.
                    cameraray.IsUpdate = true;
                    cameraray.IsReverse = false;
                }
            }
        }
    }
}
