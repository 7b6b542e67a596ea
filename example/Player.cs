// Does the Unity player's part for the stand-in: builds the scene that the scripts look up by name,
// then plays one frame a line of touches read from standard input and prints what changed.
using System;
using System.Linq;
using UnityEngine;

public static class Player
{
    static void Main (string[] args)
    {
        // A missing or non-numeric first argument throws before anything is built.
        GameManager.bulletcount = int.Parse (args[0]);
        new GameObject ("GameManager").AddComponent<GameManager> ();
        var sound = new GameObject ("SoundController");
        var gunshot = sound.AddComponent<AudioSource> ();
        // Kept to print its play count.
        sound.AddComponent<SoundController> ().gunshot = gunshot;
        // Touchpad spans x 480 to 960, y 0 to 640; the button x and y 40 to 160, so (100,100) hits
        // only the button.
        new GameObject ("touchpad").AddComponent<GUITexture> ().rect = new Rect (480, 0, 480, 640);
        new GameObject ("shoot-button").AddComponent<GUITexture> ().rect = new Rect (40, 40, 120, 120);
        var cam = new GameObject ("Main Camera");
        cam.AddComponent<Camera> ();
        cam.transform.eulerAngles = new Vector3 (0, 30, 0);
        var look = cam.AddComponent<SmoothMouseLook> ();
        look.gun = new GameObject ("gun");
        var gun = look.gun.AddComponent<Animation> ();
        look.rocketPrefab = new GameObject ("rocket");
        look.rocketPrefab.AddComponent<Rigidbody> ();
        look.barrelEnd = cam.transform;

        string line;
        while ((line = Console.ReadLine ()) != null) {
            // Three words per touch: phase, x, y; "Began 100 100 Moved 600 300" gives two touches,
            // and leftover words are ignored.
            var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
            var last = Input.touches;
            Input.touches = new Touch[words.Length / 3];
            for (int i = 0; i < Input.touches.Length; i++) {
                var p = new Vector2 (float.Parse (words[3 * i + 1]), float.Parse (words[3 * i + 2]));
                // Delta is measured from the same index on the previous line, or zero for a new
                // index.
                var before = i < last.Length ? last[i].position : p;
                // An unknown phase name makes Enum.Parse throw.
                Input.touches[i] = new Touch { phase = Enum.Parse<TouchPhase> (words[3 * i]), position = p, deltaPosition = new Vector2 (p.x - before.x, p.y - before.y) };
            }
            MonoBehaviour.Frame ();
            // Clones carry the "(Clone)" suffix and the scene list only grows, so this counts all
            // rockets fired so far.
            var rockets = GameObject.scene.Where (g => g.name.EndsWith ("(Clone)")).ToList ();
            // Newest rocket's force, or zero when none exists.
            var force = rockets.Count > 0 ? rockets.Last ().rigidbody.force : new Vector3 ();
            var view = cam.transform.eulerAngles;
            Console.WriteLine ($"view {view.x} {view.y}, bullets {GameManager.bulletcount}, rockets {rockets.Count}, force {force.x} {force.y} {force.z}, gunshots {gunshot.plays}, gun {gun.clip}");
        }
    }
}
