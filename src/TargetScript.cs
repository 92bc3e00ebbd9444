/*
 * Drives one target: once setDirection is called it slides 0.03 units per frame in that direction
 * until it passes a limit set from its sprite's half-size. It then waits a random 1 to 2 seconds,
 * plays its audio, calls GameScript.onEnemyHit, and repeats. killMe hides the target, disables its
 * collider and plays the blood effect. Update then only runs manageDeath, which destroys the
 * effects and the object after three seconds.
 */
using System;
using UnityEngine;

public class TargetScript : MonoBehaviour
{
	public enum Direction{Left, Right,Top};
	/// <summary>
	/// Millisecond bounds for the delay between shots; the int Random.Range excludes its maximum,
	/// so delays fall in 1000 to 1999 ms.
	/// </summary>
	private const int minShoot = 1000;
	private const int maxShoot = 2000;
	private const int deathMs = 3000;

	private GameObject sceneCamera;
	/// <summary>
	/// Coordinate the target stops past: y for Top, x for Left and Right, fixed when setDirection
	/// runs.
	/// </summary>
	private float posLimit;
	private DateTime shotTime;
	private Animator childAnimator;
	private GameScript gs;
	private Vector2 speed;
	private bool isReady;
	private ParticleSystem shotFx;
	private ParticleSystem bloodFx;
	private bool isDead;
	private DateTime deathStart;


	// Use this for initialization
	void Start () {
		GameObject go = transform.GetChild(0).gameObject;
		childAnimator = go.GetComponent<Animator>();
		// Arms the first shot at spawn, but manageShooting only runs once setDirection has set
		// isReady.
		setShootTimer();
		gs = GameObject.Find("ScriptHolder").GetComponent<GameScript>();
		shotFx = transform.FindChild("shoot_fx").particleSystem;
		bloodFx = transform.FindChild("blood_fx").particleSystem;

		if(shotFx != null){
			shotFx.renderer.sortingLayerName = "Poison";
			shotFx.transform.LookAt(Camera.main.transform.position);
		}
		if(bloodFx != null){
			bloodFx.renderer.sortingLayerName = "ForeItems";
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(isDead){
			manageDeath();
			return;
		}

		// Until setDirection is called the target neither moves nor shoots.
		if(!isReady){
			return;
		}
		maintainPosition();
		manageShooting();

	}

	void manageDeath(){
		// Deadline is counted from deathStart, which killMe sets.
		if((DateTime.Now - deathStart).TotalMilliseconds>deathMs){
			Debug.Log("Time to day!!!!!!!!!!!!!");
			GameObject.Destroy(bloodFx);	
			GameObject.Destroy(shotFx);		
			GameObject.Destroy(gameObject);
		}
	}
	
	public void killMe(){
		deathStart = DateTime.Now;
		isDead = true;

		renderer.enabled = false;
		bloodFx.Play();
		collider.enabled = false;
	}

	public void setDirection(Direction dir){
		// Readiness and the limit are fixed from the current position, so the call belongs after
		// the target has been placed.
		isReady = true;
		Bounds spriteBounds = GetComponent<SpriteRenderer>().sprite.bounds;
		speed = new Vector2();

		if(dir == Direction.Top){
			speed.x = 0;
			speed.y = 0.03f;
			// Example: spawned at y 2 with a half-height of 0.5, the limit is 2.5; at 0.03 per
			// frame it stops on the first frame its y exceeds 2.5.
			posLimit = transform.position.y+spriteBounds.extents.y;
		}
		if(dir == Direction.Left){
			speed.x = -0.03f;
			speed.y = 0;
			posLimit = transform.position.x-spriteBounds.extents.x;
		}
		if(dir == Direction.Right){
			
			speed.x = 0.03f;
			speed.y = 0;
			posLimit = transform.position.x+spriteBounds.extents.x;
		}

	
	}

	void maintainPosition(){
		if(speed.y>0 && transform.position.y>posLimit){
			return;
		}
		// Once past the limit in its direction, the target stays put.
		if(speed.x>0 && transform.position.x>posLimit){
			return;
		}
		if(speed.x<0 && transform.position.x<posLimit){
			return;
		}

		Vector3 currPos = transform.position;
		currPos.x+=speed.x;
		currPos.y+=speed.y;
		transform.position = currPos;
	}

	void manageShooting(){
		if(DateTime.Now>shotTime){
			audio.Play();
			// Each shot rearms the timer, so shots repeat at new random intervals while the target
			// is alive.
			gs.onEnemyHit();
			setShootTimer();
			
		}
	}

	void setShootTimer(){
		this.shotTime = DateTime.Now.AddMilliseconds(UnityEngine.Random.Range(minShoot,maxShoot));
	}
}
