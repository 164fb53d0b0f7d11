// The host's part that the engine plays for the scripts in src/: builds their one scene and runs
// frames. Each line of standard input is one frame; its words are keys held in it (up down left
// right w s a), `click` (the mouse enters, stays over, presses, drags, releases and leaves the
// cube), `hit` (the Warrior's collider enters the cube's trigger), `fall` (the Warrior drops to
// y = -11), or a button sent to every active object: `Name` or `Name:arg` (ZoomIn, ZoomOut,
// Attack:5, forAndroidLeft, forAndroidRight, forAndroidUp, forAndroidDown, forAndroidJump,
// forAndroidCrouch, forAndroidStop).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    static GameObject warrior, cube;

    public static void Main()
    {
        Load();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Frame(line);
        }
    }

    public static void Load()
    {
        GameObject.all.Clear();
        Time.time = 0;
        Input.keys.Clear();

        GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 1, -10);

        warrior = new GameObject("Warrior") { tag = "Player" };
        warrior.AddComponent<Animator>();
        warrior.AddComponent<Collider>();
        warrior.AddComponent<Warrior_controller>();
        warrior.AddComponent<Warrior_test>();

        new GameObject("Trace") { tag = "tracetag" }.AddComponent<traceControl>();

        GameObject people = new GameObject("People");
        people.AddComponent<Animation>().clip = "idle";
        people.AddComponent<MyUserControl>();
        people.AddComponent<TestWarriors>();
        people.transform.position = new Vector3(-3, 0, 0);

        cube = new GameObject("Cube");
        cube.AddComponent<Collider>();
        CubeScript script = cube.AddComponent<CubeScript>();
        script.blood_red = new Texture2D(500, 50) { name = "blood_red" };
        script.blood_black = new Texture2D(500, 50) { name = "blood_black" };
        cube.transform.position = new Vector3(0, 0, 5);

        SendToActive("Start");
    }

    static void SendToActive(string message, object value = null)
    {
        foreach (GameObject o in GameObject.all.FindAll(o => o.activeSelf))
        {
            o.SendMessage(message, value);
        }
    }

    public static void Frame(string line)
    {
        Input.lastKeys = Input.keys;
        Input.keys = new HashSet<string>();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (word == "click")
            {
                foreach (string message in new[] { "OnMouseEnter", "OnMouseOver", "OnMouseDown", "OnMouseDrag", "OnMouseUp", "OnMouseExit" })
                {
                    cube.SendMessage(message);
                }
            }
            else if (word == "hit")
            {
                cube.SendMessage("OnTriggerEnter", warrior.GetComponent<Collider>());
            }
            else if (word == "fall")
            {
                warrior.transform.position = new Vector3(warrior.transform.position.x, -11, warrior.transform.position.z);
            }
            else if (Array.IndexOf(new[] { "up", "down", "left", "right", "w", "s", "a" }, word) >= 0)
            {
                Input.keys.Add(word);
            }
            else
            {
                string[] button = word.Split(':');
                SendToActive(button[0], button.Length > 1 ? button[1] : null);
            }
        }
        SendToActive("Update");
        SendToActive("OnGUI");
        Time.time += Time.deltaTime;

        foreach (GameObject o in GameObject.all)
        {
            Console.WriteLine($"{o.name}{(o.activeSelf ? "" : " (hidden)")} at {o.transform.position} facing {o.transform.rotation * Vector3.forward} {o.GetComponent<Animator>()?.playing ?? o.GetComponent<Animation>()?.playing}".TrimEnd());
        }
    }
}
