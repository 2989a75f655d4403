/*
 * Holds serializable data for a named script: plain members, object arrays and method bindings.
 * Each entry carries a type tag and a name set by its constructor. The MonoBehaviour only stores
 * these arrays for other code to read.
 */
using UnityEngine;

public class ReflectionScript : MonoBehaviour {
	public string scriptName;
	public Members[] members;
	public ObjArray[] objArray;
	public MethodDel[] methodDel;
	public bool autoDestory=true;
}
[System.Serializable]
public class Members
{
	public string varName;
	public string valuestr;
	public MonoBehaviour valueMono;
	public GameObject valueObject;
	public MEMBERTYPE varType;
	public string hits = string.Empty;

	public Members(MEMBERTYPE type,string n)
	{
		varName = n;
		varType = type;
	}
}

[System.Serializable]
public class ObjArray
{
	public string varName;
	public MEMBERTYPE varType;
	public MonoBehaviour[] varMono;
	public GameObject[] varObj;
	public string hits = string.Empty;

	public ObjArray(MEMBERTYPE type, string n)
	{
		varType = type;
		varName = n;
		// Arrays start empty rather than null, so code that reads a new entry can loop over them
		// without a null check.
		varObj = new GameObject[0];
		varMono = new MonoBehaviour[0];
	}
}

[System.Serializable]
public class MethodDel
{
	public GameObject valueObject;
	public MonoBehaviour valMono;
	public string valmethod;
	public BUTTONTYPE valType;

	public MethodDel(BUTTONTYPE t, string n)
	{
		valmethod = n;
		valType = t;
	}
}
