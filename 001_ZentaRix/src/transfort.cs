using UnityEngine;

public class transfort : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
        
    /// <summary>
    /// Draws each contact normal as a one-unit ray that lasts a single frame.
    /// </summary>
    void OnCollisionEnter(Collision collision) {
        foreach (ContactPoint contact in collision.contacts) {
            Debug.DrawRay(contact.point, contact.normal, Color.white);
        }
        // Sound plays only when the bodies meet faster than 2 units per second.
        if (collision.relativeVelocity.magnitude > 2)
            audio.Play();
    }

}
