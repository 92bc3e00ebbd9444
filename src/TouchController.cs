/*
 * Each frame, reads the first touch, moves the crosshair to it and turns the shotgun to face a
 * point three units along the camera ray through it. On a touch's first frame it raycasts; hitting
 * an object tagged Target kills that target and counts a hit, any other result counts a plain
 * shot. Escape resets the player stats and loads scene 0.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {
	
	private GameObject crosshair;
	public GameObject shotGun;
	private Vector3 lookVector;
	private GameObject sceneCamera;
	private PlayerStats pStats;
	private Vector3 extraRotation;
	private GameObject background;
	
	// Use this for initialization
	void Start () {
		background = GameObject.Find("background");
		crosshair = GameObject.Find("crosshair");
		lookVector = new Vector3();
		sceneCamera = GameObject.Find ("Main Camera");
		pStats = PlayerStats.getInstance();
		extraRotation= new Vector3(277,319,131);
	}
	
	// Update is called once per frame
	void Update () {
		handleTouch();
		if(Input.GetKeyDown(KeyCode.Escape)){
			PlayerStats.Reset();
			Application.LoadLevel(0);
		}
	}
	
	void handleTouch(){	
		// Only the first touch is used, so other fingers neither aim nor fire.
		if (Input.touchCount>0){
			Touch cTouch = Input.GetTouch(0);
			refreshObjects(cTouch);
			// Moving or holding a finger only aims; a shot fires once, when the touch begins.
			if(cTouch.phase == TouchPhase.Began){
				if(shoot(cTouch)){
					pStats.addHitShot();
				}else{
					pStats.addShot();
				}
			}
		}
		
	}
	
	bool shoot(Touch cTouch){
		Ray ray = Camera.main.ScreenPointToRay (cTouch.position) ;
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			if(hit.collider.gameObject.tag == "Target"){
				background.audio.Play();
				Debug.Log("yay!");
				hit.collider.gameObject.GetComponent<TargetScript>().killMe();
				return true;
			}
		}		
		return false;
	}
	
	void refreshObjects(Touch cTouch){
		
		Vector3 cPos = crosshair.transform.position;
		// Converts pixels to 0 to 1 screen fractions; e.g. x 400 on an 800-wide screen with a
		// 64-pixel inset gives (400+32)/800 = 0.54.
		cPos.x = (cTouch.position.x+crosshair.guiTexture.pixelInset.width/2)/Screen.width ;
		cPos.y = cTouch.position.y/Screen.height;
		crosshair.transform.position = cPos;
		
		Ray ray = sceneCamera.camera.ScreenPointToRay(cTouch.position);
		// Aims at the point three units from the camera along the touch ray.
		lookVector = (ray.GetPoint (3)-shotGun.transform.position);
		shotGun.transform.rotation = Quaternion.LookRotation(lookVector);
		
		
	}
}
