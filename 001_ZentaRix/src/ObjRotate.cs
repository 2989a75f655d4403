/*
 * Rotates the object about its local up axis once more than 0.1 s has gathered, by that frame's
 * deltaTime times RotateScale degrees.
 */
using UnityEngine;

public class ObjRotate : MonoBehaviour
{
    public float RotateScale = 100;

    float DeltaTime = 0;

    void Update()
    {
        DeltaTime += Time.deltaTime;
        if (DeltaTime > 0.1)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * RotateScale);
            DeltaTime = 0;
        }
    }
}
