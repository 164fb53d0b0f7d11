using UnityEngine;

/// <summary>
/// Plays the default Animation clip while A is held.
/// </summary>
public class TestWarriors : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey("a"))
		{
			GetComponent<Animation>().Play();
		}
	}
}
