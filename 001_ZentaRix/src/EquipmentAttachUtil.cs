/*
 * Attaches an equipment model to a named node of a character hierarchy or bone array. The model is
 * turned and moved so that its own named attach point lands on the node's origin with the node's
 * orientation. Both public overloads first detach the model while keeping its local scale value,
 * then gather the candidate node transforms and pass them to one shared private routine. That
 * routine can first destroy whatever already hangs under the target node. A separate helper looks
 * up the world position of a named descendant.
 */
using UnityEngine;

public class EquipmentAttachUtil {

    /// <summary>
    /// Looks at the nodes in array order. The return value reports whether a child was destroyed
    /// during cleaning, not whether the attach worked, so a successful attach with isClean false
    /// returns false. If a matching node lacks the attach point, the scan goes on to later nodes
    /// with the same name and may clean those as well.
    /// </summary>
    private static bool AttackObjectTo(Transform[] transforms, string attachNodeName, GameObject attachmentModel, string attachPointName, bool isClean) {
        bool isCleanOk = false;

        for (int i = 0; i < transforms.Length; i++) {
            Transform nodeTransform = transforms[i];

            if (nodeTransform.name == attachNodeName) {
                if (isClean) {
                    // Object.Destroy is deferred until the end of the frame, so childCount and the
                    // GetChild indices stay stable while this loop runs.
                    for (int j = 0, iLength = nodeTransform.childCount; j < iLength; ++j) {
                        Transform childTransform = nodeTransform.GetChild(j);

                        if (null == childTransform.gameObject)
                            continue;
                            
                        MeshRenderer mr = childTransform.gameObject.GetComponent<MeshRenderer>();
                        if (mr != null) {
                            mr.enabled = false;
                            Object.Destroy(mr.gameObject);
                            isCleanOk = true;
                        } else {
                            // If the model is already a direct child of the node, cleaning stops
                            // right away and reports false, so the model is not destroyed.
                            if (childTransform.gameObject == attachmentModel) {
                                return false;
                            }
                            Object.Destroy(childTransform.gameObject);
                            isCleanOk = true;
                        }
                    }
                }

                // This check comes after cleaning, so with a null model and isClean true the
                // node's children are still destroyed.
                if (attachmentModel == null) return false;

                // Setting the model to the world origin with identity rotation means that the
                // attach point's world rotation, read below, equals its rotation relative to the
                // model root.
                attachmentModel.transform.position = Vector3.zero;
                attachmentModel.transform.rotation = Quaternion.identity;

                // The true argument includes inactive descendants, so an attach point under a
                // disabled object is still found.
                Transform[] childTransforms = attachmentModel.GetComponentsInChildren<Transform>(true);

                foreach (Transform childTransform in childTransforms) {

                    if (childTransform.name == attachPointName) {
						// This overwrites the host node's own local scale.
						nodeTransform.transform.localScale = Vector3.one;
						                        
                        attachmentModel.SetActive( true );
                        
                        //get the origin local scale
                        Vector3 oldWorldScale = attachmentModel.transform.localScale;
                        
                        // Assigning parent keeps the world transform, so the model's world
                        // rotation is still identity when the attach point is read below.
                        attachmentModel.transform.parent = nodeTransform;
						attachmentModel.transform.localPosition = Vector3.zero;
                        
                        //get the inverse of the attach point's world rotation
                        Quaternion inverseRotation = Quaternion.Inverse(childTransform.rotation);
                        
                        // With attach rotation R relative to the model, the model becomes
                        // node*R⁻¹, so the attach point's world rotation is node*R⁻¹*R = node.
                        attachmentModel.transform.rotation = nodeTransform.rotation * inverseRotation;
                        
                        //restore the local scale after reparenting
                        attachmentModel.transform.localScale = oldWorldScale;

                        //get the docker point offest 
                        Vector3 childLocalPosition = nodeTransform.transform.InverseTransformPoint(childTransform.transform.position);

                        // The model's local position is zero at this step, so moving it by the
                        // attach point's offset in node space, negated, brings that point onto the
                        // node origin. For example, an offset of (0, 0.5, 0) gives a model local
                        // position of (0, -0.5, 0).
                        attachmentModel.transform.localPosition = -childLocalPosition;

                        return isCleanOk;
                    }


                }
            }
        }

        return false;
    }
    /// <summary>
    /// get the world position from the name of the node point
    /// </summary>
    /// <param name="obj">obj.</param>
    /// <param name="name">Name.</param>
    public static Vector3 GetObjPointWorldPos(GameObject obj, string name) {
        if (obj == null) {
            return Vector3.zero;
        }
        Transform[] nodeTrans = obj.GetComponentsInChildren<Transform>();
        foreach (Transform trans in nodeTrans) {
            if (trans.name == name) {
                return trans.transform.position;
            }
        }
        // Vector3.zero is also returned for a null object or an unmatched name, which cannot be
        // told apart from a point that is really at the origin.
        return Vector3.zero;
    }

    public static bool AttachObjectTo(GameObject obj, string attachNodeName, GameObject attachmentModel, string attachPointName, bool isClean = false) {

        if (attachNodeName == null) return false;
        if (obj == null) return false;

        // Detaching before gathering transforms keeps the model's own hierarchy out of the
        // candidates when it was a child of obj. Restoring the local scale undoes the world-scale
        // correction that Unity applies when the parent is cleared.
        if (attachmentModel != null) {
            Transform attachmentTrans = attachmentModel.transform;
            if (attachmentTrans != null && attachmentTrans.parent != null) {
                Vector3 oldLocalScale = attachmentModel.transform.localScale;

                attachmentModel.transform.parent = null;
                attachmentModel.transform.localScale = oldLocalScale;
            }
        }

        Transform[] nodeTransforms = obj.GetComponentsInChildren<Transform>(true);

        return AttackObjectTo(nodeTransforms, attachNodeName, attachmentModel, attachPointName, isClean);
    }

    /// <summary>
    /// Same as the GameObject overload, except that the candidate nodes come from the instance's
    /// Bones array instead of a hierarchy search.
    /// </summary>
    public static bool AttachObjectTo(global::T3GameClient.Instance instance, string attachNodeName, GameObject attachmentModel, string attachPointName, bool isClean = false) {

        if (attachNodeName == null) return false;
        if (instance == null) return false;

        if (attachmentModel != null) {
            Transform attachmentTrans = attachmentModel.transform;
            if (attachmentTrans != null && attachmentTrans.parent != null) {
                Vector3 oldLocalScale = attachmentModel.transform.localScale;

                attachmentModel.transform.parent = null;
                attachmentModel.transform.localScale = oldLocalScale;
            }
        }

        Transform[] nodeTransforms = instance.Bones;

        return AttackObjectTo(nodeTransforms, attachNodeName, attachmentModel, attachPointName, isClean);
    }
}
