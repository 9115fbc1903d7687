using UnityEngine;

public class JardinClick : MonoBehaviour {
	private Jardin jardin;
	// Use this for initialization
	void Start () {
		// Needs a scene object named "Jardin" with a Jardin component, found once at Start.
		jardin = GameObject.Find ("Jardin").GetComponent<Jardin> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		jardin.accelerate (2);
	}
}
