// Plays Unity's part, a frame per line of standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Program
{
    /// <summary>
    /// Runs one frame per line of standard input and prints that frame's summary, until the input
    /// ends; args[0] names the weapon and must be given.
    /// </summary>
    public static void Main(string[] args)
    {
        Load(args[0]);
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Step(line));
    }

    public static void Load(string weapon)
    {
        // Time.time is static, so repeated Load calls in one process, as the tests make, would
        // otherwise carry the clock over into the timing of the new WaitForSeconds objects.
        Time.time = 0f;
        SceneManager.scenes = [() => new GameObject("Intro").AddComponent<wait>(), () => Level(weapon)];
        SceneManager.LoadScene(0);
    }

    static void Level(string weapon)
    {
        new GameObject("Floor");
        GameObject player = new("Player") { tag = "Play" };
        player.AddComponent<Movement>();
        GameObject gun = new("Gun");
        gun.transform.parent = player.transform;
        gun.AddComponent<Rigidbody>().isKinematic = true;
        gun.AddComponent<PickUpController>();
        Shoot shoot = gun.AddComponent<Shoot>();
        // The weapon name must match a field of Shoot; it is set to true by reflection.
        Set(shoot, weapon, true);
        shoot.bulletCount = 3;
        shoot.timeLeft = 0.5f;
        shoot.cam = new GameObject("Camera").AddComponent<Camera>();
        // The prefab sits in the scene under the name "Arrow", so the copies made from it are
        // named "Arrow(Clone)", which is the name Step counts.
        shoot.arrowPrefab = new("Arrow");
        shoot.arrowPrefab.AddComponent<Rigidbody>().mass = 2f;
        shoot.arrowSpawn = gun.transform;
        Set(shoot, "Smokeparticle", gun.AddComponent<ParticleSystem>());
        // Each sound gets its own AudioSource named after its field, so Step can report the sounds
        // by name.
        foreach (string field in new[] { "fire", "dropGunLight", "dropGunMed", "dropGunHard" })
        {
            AudioSource source = gun.AddComponent<AudioSource>();
            source.name = field;
            Set(shoot, field, source);
        }
    }

    /// <summary>
    /// NonPublic lets this reach private serialized fields as well as public ones.
    /// </summary>
    static void Set(Shoot shoot, string field, object value) => typeof(Shoot).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(shoot, value);

    public static string Step(string line)
    {
        string[] words = line.Split(' ');
        // "click" queues mouse button 0, "esc" queues Escape, and any other word queues null,
        // which no GetKeyDown or GetMouseButtonDown query matches.
        Input.pressed.Add(words[0] switch { "click" => 0, "esc" => KeyCode.Escape, _ => null });
        // "wait n" advances the clock by n seconds and other lines by 0.1; the behaviours run
        // before the clock moves, so they see the time the frame began at.
        MonoBehaviour.Frame(words[0] == "wait" ? float.Parse(words[1]) : 0.1f);
        GameObject gun = GameObject.Find("Gun");
        if (gun == null)
            return line + ": intro";
        // The collision is sent after the frame has run, so any sound it starts shows up in this
        // same line.
        if (words[0] == "hit")
            gun.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = Vector3.UnitX * float.Parse(words[1]), gameObject = GameObject.Find(words.Length > 2 ? words[2] : "Floor") });
        // Arrows are removed once counted, so the count covers only this step; for example, the
        // shotgun case gives 7.
        int arrows = GameObject.sceneObjects.RemoveAll(sceneObject => sceneObject.name == "Arrow(Clone)");
        string sounds = string.Join(" ", gun.GetComponents<AudioSource>().Where(source => source.isPlaying).Select(source => source.name));
        // The sounds are silenced once reported, so the next line lists only sounds started after
        // this one.
        Array.ForEach(gun.GetComponents<AudioSource>(), source => source.isPlaying = false);
        return $"{line}: arrows {arrows}, bullets {gun.GetComponent<Shoot>().bulletCount}, {(gun.transform.parent == null ? "dropped" : "held")}, sounds {sounds}";
    }
}
