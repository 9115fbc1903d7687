using UnityEngine;

public class DamageText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Hides the whole parent object one second later. It is deactivated, not destroyed.
	/// </summary>
	public void progDelete()
	{
		Invoke("delete", 1);
	}

	private void delete()
	{
		transform.parent.gameObject.active = false;
	}
}
