using UnityEngine;

public class SmoothDamp : MonoBehaviour {

	// The target we are following
	public Transform target;
	public float smoothTime = 0.3f;

	/// <summary>
	/// Kept between frames because SmoothDamp reads and updates it each call.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

	// Update is called once per frame

	void  Update (){
		// The offset is in the target's local space, so following includes its rotation.
		Vector3 end = target.TransformPoint(new Vector3(0,5,-10));

		transform.position = Vector3.SmoothDamp(transform.position, end, ref velocity, smoothTime);


	}
}
