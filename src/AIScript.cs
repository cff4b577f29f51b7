using UnityEngine;

/// <summary>
/// Sits on the player; runs it round the ring's waypoints.
/// </summary>
public class AIScript : MonoBehaviour {
	public Transform[] points;
	public float speed;
	static public int index = 0;
	bool running = true;
	
	// Update is called once per frame
	void Update () {
		if (!running)
			return;
		transform.position = Vector3.MoveTowards (transform.position, points[index].position, speed * Time.deltaTime);
		// After the last waypoint comes the first.
		if (transform.position == points[index].position)
			index = (index + 1) % points.Length;
	}
	void Stop () {
		running = false;
	}
	// Back to the waypoint saved at the last regen point.
	void abc () {
		index = death_collider.regen_index;
	}
	void death () {
		running = true;
	}
}
