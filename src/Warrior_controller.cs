/*
 * Drives an Animator character through a small state machine (stop, walk, crouch, run) set by keys
 * or by public methods. Each frame Update attacks on A, respawns the character if it falls below
 * -10, and hides the trace object once the current animation has finished a pass. It then acts on
 * the state and reads the movement keys. The direction methods face the character along a world
 * axis and toggle between walk and run. The trace object is shown by Attack and hidden by any walk
 * or run step.
 */
using UnityEngine;

public class Warrior_controller : MonoBehaviour {

	Animator animator;
	enum State{stop,walk,crouch,run}
	/// <summary>
	/// The state starts as stop, the enum's first value, until a method sets it.
	/// </summary>
	State state;

    /// <summary>
    /// Found once in Start and then only toggled. FindGameObjectWithTag does not find inactive
    /// objects, so the reference must be kept.
    /// </summary>
    private GameObject jiantrace;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();

        jiantrace = GameObject.FindGameObjectWithTag("tracetag");
        jiantrace.SetActive(false);

        this.name = "Main Player";

		// The empty branch means a main camera only suppresses the warning.
		if (Camera.main != null) {
		} else {
			Debug.LogWarning ("Warning: no main camera found. Third person character needs a Camera tagged \"MainCamera\", for camera-relative controls.");
		}
    }

    /// <summary>
    /// The strings "1" to "6" pick the clips attack1 to attack6. Any other string still sets stop
    /// and shows the trace but plays nothing.
    /// </summary>
    public void Attack(string i)
    {
        state = State.stop;
        jiantrace.SetActive(true);

        switch (i)
        {
            case "1": animator.Play("attack1"); break;
            case "2": animator.Play("attack2"); break;
            case "3": animator.Play("attack3"); break;
            case "4": animator.Play("attack4"); break;
            case "5": animator.Play("attack5"); break;
            case "6": animator.Play("attack6"); break;
            default: break;
        }

    }

	// Update is called once per frame
	void Update () {

		if(Input.GetKey("a"))
		{
            // GetKey is true on every frame the key is held, so Attack runs on each of those
            // frames.
            Attack("3");
		}

        if (transform.position.y < -10f)
        {
            // A fall below -10 moves the character to (8, 0, 6) and stops it.
            transform.position = new Vector3(8f, 0f, 6f);
            state = State.stop;
        }

        AnimatorStateInfo ainfo = animator.GetCurrentAnimatorStateInfo(0);
        // normalizedTime counts passes of the layer 0 state, so a value above 1.0 means its first
        // pass has ended.
        if (ainfo.normalizedTime > 1.0)
        {
            jiantrace.SetActive(false);
        }

        // On a frame with a direction key-down, the character can move twice: once here by the old
        // state and once by the handler's walk_straight.
        switch (state)
        {
            case State.walk: walk_straight(); break;
            case State.crouch: forAndroidCrouch(); break;
            case State.stop: forAndroidStop(); break;
            case State.run: run_straight(); break;
            default: break;
        }

        if (Input.GetKey("up"))
        {
            forAndroidJump();
        }

        if (Input.GetKey("down"))
        {
            print("down arrow key is held down");
            // Crouch becomes the state, so the switch calls forAndroidCrouch and plays "standup"
            // again on every later frame.
            forAndroidCrouch();
        }

        // GetKeyDown fires only on the frame of the press, so each press toggles once.
        if (Input.GetKeyDown("left"))
        {
            print("left arrow key is held down");
            forAndroidLeft();
        }

        if (Input.GetKeyDown("right"))
        {
            print("right arrow key is held down");
            forAndroidRight();
        }

        if (Input.GetKeyDown("w"))
        {
            print("z up arrow key is held down");
            forAndroidUp();
        }

        if (Input.GetKeyDown("s"))
        {
            print("z down arrow key is held down");
            forAndroidDown();
        }
    }

	public void forAndroidLeft() {
        // Each call, or each press of its key, toggles between walk and run; any other state
        // becomes walk.
        if (state == State.walk)
        {
            state = State.run;
        }
        else
        {
            state = State.walk;
        }

		Vector3 pose = transform.position;
		// The target is at x = -100, so the character faces -x only while its x is greater than
		// -100. At x = -150 it would face +x.
		transform.LookAt (new Vector3 (-100, pose.y, pose.z));
		// This plays "walk" even when the state has just become run. From the next frame the
		// switch calls run_straight.
		walk_straight ();
	}

	public void forAndroidRight() {
        if (state == State.walk)
        {
            state = State.run;
        }
        else
        {
            state = State.walk;
        }
		Vector3 pose = transform.position;
		// The target at x = 100 faces +x while the character's x is below 100.
		transform.LookAt (new Vector3 (100, pose.y, pose.z));
		walk_straight ();
	}

	public void forAndroidUp() {
        if (state == State.walk)
        {
            state = State.run;
        }
        else
        {
            state = State.walk;
        }
		Vector3 pose = transform.position;
		// Faces +z while z is below 100.
		transform.LookAt (new Vector3 (pose.x, pose.y, 100));
		walk_straight ();
	}

	public void forAndroidDown() {
        if (state == State.walk)
        {
            state = State.run;
        }
        else
        {
            state = State.walk;
        }
		Vector3 pose = transform.position;
		// Faces -z while z is above -100.
		transform.LookAt (new Vector3 (pose.x, pose.y, -100));
		walk_straight ();
	}

	public void forAndroidJump() {
		// Jump sets stop, so the switch stops moving the character.
		state = State.stop;
		animator.Play ("jump");
	}

	public void forAndroidCrouch() {
		state = State.crouch;
		animator.Play ("standup");
	}

	public void forAndroidStop() {
		state = State.stop;
	}

	public void walk_straight() {
        // Moving hides the trace that an attack showed.
        jiantrace.SetActive(false);

        // The step is scaled by Time.deltaTime, so speed does not depend on frame rate; run moves
        // twice as far.
        Vector3 directionVector = Vector3.forward * Time.deltaTime;
		animator.Play ("walk");
		// The step is in local space, so it follows the facing set by LookAt, at 1 unit per
		// second.
		transform.Translate (directionVector);
	}

	public void run_straight() {
        jiantrace.SetActive(false);

        Vector3 directionVector = Vector3.forward * Time.deltaTime * 2;
		animator.Play ("run");
		transform.Translate (directionVector);
	}
}
