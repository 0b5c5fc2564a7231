/*
 * On start, changes the orthographic size in steps of 0.0001 until leftObj's viewport x lies
 * between 0.998 and 1.
 */
using UnityEngine;

public class CameraSetting : MonoBehaviour {
	public Transform leftObj;
	public float fWidth = 5.2f;
	// Use this for initialization
	void Start () {
		Camera cam = GetComponent<Camera> ();
		Vector3 pos = cam.WorldToViewportPoint (leftObj.position);
		while(pos.x>1f||pos.x<0.998f)
		{
			if(pos.x>1f)
			{
				cam.orthographicSize+=0.0001f;
			}
			else
			{
				cam.orthographicSize-=0.0001f;
			}
			pos = cam.WorldToViewportPoint (leftObj.position);
		}
	}
}
