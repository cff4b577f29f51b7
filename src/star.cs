using UnityEngine;

/// <summary>
/// Spins at 60 degrees per second around the vertical axis. When "gladiator" enters, it spawns par
/// in its place and destroys itself.
/// </summary>
public class star : MonoBehaviour {
	public GameObject par;
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround (transform.position, Vector3.up, Time.deltaTime * 60);

	}

	void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.name.Equals("gladiator"))
			{
			Instantiate(par,transform.position,Quaternion.identity);
				Destroy(this.gameObject);
		
			}


		}
}
