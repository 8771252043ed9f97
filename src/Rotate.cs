using UnityEngine;

public class Rotate : MonoBehaviour {

	public float X;
	public float Y;
	public float Z;

	// Update is called once per frame
	void Update () {
		transform.Rotate (X, Y, Z);
	}
}
