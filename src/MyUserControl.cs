/*
 * Moves this object at 2 units per second along its own axes while the arrow keys or W/S are held.
 * It also offers ZoomIn and ZoomOut, which set the main camera's distance from the object. The
 * zoom methods keep the camera's rotation and put it mDistance behind the object along the
 * camera's own back axis. They use the camera transform cached in Start, so they must not be
 * called before Start.
 */
using UnityEngine;

public class MyUserControl : MonoBehaviour {
	public float RotateSpeed = 45;

	private Transform mCamera;
	private float mNear = 2.5f;
	/// <summary>
	/// mDistance starts at 5 and is clamped to [mNear, mFar] = [2.5, 7.5]. Each 0.5 step means five
	/// calls from the start reach either limit.
	/// </summary>
	private float mDistance = 5;
	private float mFar = 7.5f;
	private float mZoomRate = 0.5f;

	// Use this for initialization
    void Start()
    {
        this.name = "Main People";
	    mCamera = Camera.main.transform;
	}
	
	// Update is called once per frame
    void Update()
    {

        if (Input.GetKey("up"))
        {
            print("up arrow key is held down");
            // Translate works in local space by default, and multiplying by deltaTime makes the
            // speed 2 units per second at any frame rate.
            transform.Translate(0, 2 * Time.deltaTime, 0);
        }

        if (Input.GetKey("down"))
        {
            print("down arrow key is held down");
            transform.Translate(0, -2 * Time.deltaTime, 0);
        }

        if (Input.GetKey("left"))
        {
            print("left arrow key is held down");
            transform.Translate(2 * Time.deltaTime,0,0);
        }

        if (Input.GetKey("right"))
        {
            print("right arrow key is held down");
            // The right arrow moves along negative local x and the left arrow along positive x.
            transform.Translate(-2 * Time.deltaTime, 0, 0);
            // The Animation component is looked up every frame the key is held, and it needs a
            // clip named "run".
            this.gameObject.GetComponent<Animation>().Play("run");
        }

        if (Input.GetKey("w"))
        {
            print("z up arrow key is held down");
            transform.Translate(0, 0, 2 * Time.deltaTime);
        }

        if (Input.GetKey("s"))
        {
            print("z down arrow key is held down");
            transform.Translate(0, 0, -2 * Time.deltaTime);
        }
    }

	public void ZoomIn()
	{
		mDistance = mDistance - mZoomRate;
		mDistance = Mathf.Clamp(mDistance, mNear, mFar);

		// For example, with identity camera rotation and the object at the origin, distance 5
		// becomes 4.5 and the camera goes to (0, 0, -4.5).
		this.mCamera.position = this.mCamera.rotation * new Vector3(0,0, -mDistance) + this.transform.position;
	}

	public void ZoomOut()
	{
		mDistance = mDistance + mZoomRate;
		// At 7.5, adding 0.5 gives 8, which is clamped back to 7.5.
		mDistance = Mathf.Clamp(mDistance, mNear, mFar);

		this.mCamera.position = this.mCamera.rotation * new Vector3(0, 0, -mDistance) + this.transform.position;
	}
}
