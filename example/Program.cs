// The start: does the engine's part, the scene, the frames and the touches, for the scripts in src/.
using System.Reflection;
using UnityEngine;

public class Program {

	public static void Main(string[] args){
		// The scene is static, so this drops objects left by an earlier run, such as a previous
		// test.
		GameObject.scene.Clear();
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("background").AddComponent<AudioSource>();
		new GameObject("crosshair").AddComponent<GUITexture>().pixelInset.width = 32;
		GameObject holder = new GameObject("ScriptHolder");
		GameScript gs = holder.AddComponent<GameScript>();
		holder.AddComponent<TouchController>().shotGun = new GameObject("shotgun");
		foreach(TargetScript.Direction dir in Enum.GetValues<TargetScript.Direction>()){
			GameObject target = new GameObject(dir.ToString());
			target.tag = "Target";
			target.transform.position = new Vector3(2 + 2 * (int)dir, 2.4f, 0);
			target.AddComponent<SpriteRenderer>().sprite = new Sprite{bounds = new Bounds{extents = new Vector3(0.5f, 0.5f, 0)}};
			target.AddComponent<Collider>();
			target.AddComponent<AudioSource>();
			foreach(string fx in new[]{"shoot_fx", "blood_fx"}){
				GameObject child = new GameObject(fx);
				child.AddComponent<ParticleSystem>();
				child.transform.SetParent(target.transform);
			}
			target.AddComponent<TargetScript>().setDirection(dir);
		}

		send("Start");
		foreach(string arg in args){
			// An "x,y" argument becomes one Began touch at that pixel; "-" or "esc" give none.
			string[] xy = arg.Split(',');
			if(xy.Length == 2){
				Input.touches = new[]{new Touch{phase = TouchPhase.Began, position = new Vector2{x = float.Parse(xy[0]), y = float.Parse(xy[1])}}};
			}
			Input.keyDown = arg == "esc" ? KeyCode.Escape : KeyCode.None;
			// Each argument gets one second of wall-clock frames; 15 ms sleeps allow roughly 66
			// Updates at most.
			DateTime end = DateTime.Now.AddSeconds(1);
			while(DateTime.Now < end){
				send("Update");
				// Input is cleared after the first frame, so a touch or key lasts exactly one
				// Update.
				Input.touches = new Touch[0];
				Input.keyDown = KeyCode.None;
				Thread.Sleep(15);
			}
		}
		PlayerStats stats = PlayerStats.getInstance();
		Console.WriteLine("shots " + stats.shots + ", hits " + stats.hitShots + ", hit by enemies " + gs.enemyHits);
	}

	static void send(string message){
		// ToList snapshots all components first, so scripts may add or remove objects during a
		// send without breaking the loop.
		foreach(MonoBehaviour behaviour in GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()){
			// Only non-public instance methods match, so a public Start or Update would not be
			// called; scripts lacking the method are skipped.
			behaviour.GetType().GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(behaviour, null);
		}
	}
}
