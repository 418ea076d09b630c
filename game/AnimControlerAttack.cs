/*
 * Moves an animal along a chain of waypoint objects and keeps it on the terrain surface. At the
 * last waypoint it plays an attack animation chosen by its tag and sets GameManager's static
 * time-up flag. Start picks the first waypoint and gets the GameManager from the player object.
 * Update steers and walks toward the current target, and LateUpdate then snaps its height to the
 * terrain after that movement. ApplyDamage lowers hp, marks the animal dead so Update stops,
 * raises the manager's target counter, and starts a coroutine that plays the hit and death clips
 * before destroying the object.
 */
using UnityEngine;
using System.Collections;

public class AnimControlerAttack : MonoBehaviour
{
	private Vector3 velositydamage;
	private float next;
	public int hp = 100;
	public GameObject player;
	private Transform targetobj;
	public float stop;
	public Transform myTransform;
	public GameObject[] Points;
	public GameObject currentPoint;
	private bool is_dead;
	private int index;
	/// <summary>
	/// Static, so every instance shares it, and each instance's Start sets it back to false.
	/// </summary>
	public static bool is_first_kill = false;
	public float moveSpeed = 3;
	
	public int rotationSpeed = 3;
	
	public float range = 10;
	public float range2 = 10;
	
	
	public bool isRun;
	public bool isAttack;

	GameManager gameManager;


	// Use this for initialization
	void Start ()
	{
		index = 0;
		currentPoint = Points [index];
		targetobj = currentPoint.transform;
		is_dead = false;
		is_first_kill = false;
		isRun = true;
		isAttack = false;
		
		gameManager = player.GetComponent<GameManager> ();

	}

	void LateUpdate ()
	{
		Vector3 temp = myTransform.position;
		// SampleHeight gives a height relative to the terrain's own position, so the terrain's
		// world y is added to get a world-space height. Doing this in LateUpdate applies it after
		// Update's forward move in the same frame.
		temp.y = Terrain.activeTerrain.SampleHeight (myTransform.position) + Terrain.activeTerrain.transform.position.y;
		myTransform.transform.position = temp;

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (is_dead)
			return;
		if(isRun){
			// The tag picks the run clip: Gazelle uses "Run Fast", while Buffalo and Hyena use
			// "Run". Any other tag plays nothing.
			if(myTransform.gameObject.tag == "Buffalo"){
					gameObject.GetComponent<Animation> ().Play ("Run");
			}else if(myTransform.gameObject.tag == "Gazelle"){
					Debug.Log("Run");
				gameObject.GetComponent<Animation> ().Play ("Run Fast");
			}else if(myTransform.gameObject.tag == "Hyena"){
					gameObject.GetComponent<Animation> ().Play ("Run");
			}
				
		}
		
		
		
		float distance = Vector3.Distance (myTransform.position, targetobj.position);

		// Between range and range2 the animal only turns toward the target, and it moves only once
		// it is within range. With the default 10 and 10 this band holds only at a distance of
		// exactly 10, and beyond range2 nothing happens at all.
		if (distance <= range2 && distance >= range) {
			Debug.Log("distance : "+ distance + "distance : "+range +"range2"+range2);
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);

		}else if (distance <= range && distance > stop) {
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		} else if (distance <= stop) {
			// Reaching a waypoint moves the target to the next one. At the last one the animal
			// stops running and attacks. The distance then stays within stop, so this branch runs
			// every frame, restarting the crossfade and setting is_Timeup each time.
			if (index < Points.Length - 1) {
				index++;
				currentPoint = Points [index];
			} else {
				isRun = false;
				isAttack =true;
				if (isAttack) {
					if(myTransform.gameObject.tag == "Buffalo"){
						GetComponent<Animation> ().clip = GetComponent<Animation> () ["Attack"].clip;
						GetComponent<Animation> ().CrossFade ("Attack",1,PlayMode.StopAll);
						GameManager.is_Timeup = true;
					}else if(myTransform.gameObject.tag == "Gazelle"){
						GetComponent<Animation> ().clip = GetComponent<Animation> () ["Attack Front"].clip;
						GetComponent<Animation> ().CrossFade ("Attack Front",1,PlayMode.StopAll);
						GameManager.is_Timeup = true;
					}else if(myTransform.gameObject.tag == "Hyena"){
						GetComponent<Animation> ().clip = GetComponent<Animation> () ["Attack"].clip;
						GetComponent<Animation> ().CrossFade ("Attack",1,PlayMode.StopAll);
						GameManager.is_Timeup = true;
					}
				
				}
			} 
			// Reading currentPoint again here makes the new waypoint the target for the next
			// frame's distance check.
			targetobj = currentPoint.transform;
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
		}

	}
	
	public void ApplyDamage (int damage, Vector3 velosity)
	{
			// The early return makes hits after death do nothing, so the kill is counted and the
			// death coroutine started only once. For example, hp 100 with 40 damage per hit goes
			// to 60, then 20, then -20, and the animal dies on the third hit.
			if (hp <= 0) {
					return;
			}
			hp -= damage;
			velositydamage = velosity;
		
			if (hp <= 0) {
					if (!AnimControlerAttack.is_first_kill) {
							AnimControlerAttack.is_first_kill = true;
					}
					is_dead = true;
					gameManager.cur_target++;

				StartCoroutine(WaitHitBody () );
				
			}
	}
	
	IEnumerator WaitHitBody ()
	{
			// Plays getHit for 0.2 s, then death, and removes the object about 4.2 s after the
			// killing hit.
			GetComponent<Animation> ().clip = GetComponent<Animation> () ["getHit"].clip;
			GetComponent<Animation> ().CrossFade ("getHit", 0.5f, PlayMode.StopAll);
			yield return new WaitForSeconds (0.2f);
			GetComponent<Animation> ().clip = GetComponent<Animation> () ["death"].clip;
			GetComponent<Animation> ().CrossFade ("death", 0.5f, PlayMode.StopAll);
			yield return new WaitForSeconds (4f);
			
			Destroy (gameObject);
	}
	
	IEnumerator WaitAttack ()
	{
			for(int i =0;i<=5;i++){
				Instantiate(Resources.Load("hit"));
				yield return new WaitForSeconds (.3f);
				Destroy (gameObject);
				yield return new WaitForSeconds (.2f);
			}
	}
}
