/*
 * Moves the camera horizontally to follow this object, clamped so the visible half-width,
 * orthographicSize times aspect, stays between minX and maxX.
 */
using UnityEngine;

public class FollowCam : MonoBehaviour {
	public Camera cam;
	public float minX;
	public float maxX;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x > minX + cam.orthographicSize * cam.aspect) {
			if (transform.position.x < maxX - cam.orthographicSize * cam.aspect) {
				cam.transform.position = new Vector3(transform.position.x, cam.transform.position.y,cam.transform.position.z);
			} else {
				cam.transform.position = new Vector3(maxX - cam.orthographicSize * cam.aspect, cam.transform.position.y,cam.transform.position.z);
			}
				
		} else {
			// Example: minX 0, orthographicSize 5 and aspect 2 give a half-width of 10, so the
			// camera never goes left of x 10.
			cam.transform.position = new Vector3(minX + cam.orthographicSize * cam.aspect, cam.transform.position.y,cam.transform.position.z);
		}
	}




}
