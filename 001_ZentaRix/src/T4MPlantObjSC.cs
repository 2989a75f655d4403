/*
 * Unity component with no members; it only marks GameObjects.
 */
using UnityEngine;

public class T4MPlantObjSC : MonoBehaviour
{

}
