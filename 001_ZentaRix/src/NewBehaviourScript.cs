using UnityEngine;

/// <summary>
/// Unity behaviour with empty Start and Update methods.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
