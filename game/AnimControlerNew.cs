/*
 * Uses the same waypoint-following and damage logic as the attack variant, but plays a single
 * "Run" clip on every live frame and never attacks. Once the last waypoint is reached, the object
 * destroys itself. LateUpdate keeps it on the terrain, Update steers it along Points, and
 * ApplyDamage stops its movement and starts the hit-and-death sequence.
 */
using UnityEngine;
using System.Collections;

public class AnimControlerNew : MonoBehaviour {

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
	/// Static and shared across instances, and every Start resets it.
	/// </summary>
	public static bool is_first_kill = false;
	public float moveSpeed = 3;
	
	public int rotationSpeed = 3;
	
	public float range=10;
	public float range2=10;
	
	GameManager gameManager;
	

	// Use this for initialization
	void Start ()
	{
		index =0;
			 currentPoint = Points[index];
			 targetobj = currentPoint.transform;
			is_dead = false;
			is_first_kill = false;
		
		 gameManager = player.GetComponent<GameManager> () ;
			
	}

	void LateUpdate ()
	{
		Vector3 temp = myTransform.position;
		// Adds the terrain's world y because SampleHeight returns a height relative to the
		// terrain.
		temp.y = Terrain.activeTerrain.SampleHeight (myTransform.position)+Terrain.activeTerrain.transform.position.y;
		myTransform.transform.position = temp;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
			if (is_dead)
				return;
			gameObject.GetComponent<Animation> ().Play ("Run");
		float distance = Vector3.Distance( myTransform.position,targetobj.position);
		
			// Inside range2 but not nearer than range, the object only rotates. It walks forward
			// only once the distance is at most range and greater than stop.
			if(distance <= range2 && distance >= range )
			{
				Debug.Log("distance : "+ distance + "distance : "+range +"range2"+range2);
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(targetobj.position - myTransform.position) , rotationSpeed * Time.deltaTime);

			}
			else if (distance <= range && distance > stop)
			{
					
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(targetobj.position - myTransform.position) , rotationSpeed * Time.deltaTime);
				myTransform.position += myTransform.forward * moveSpeed  * Time.deltaTime;
				
			}
			else if(distance <= stop)
			{
					// Points needs at least one element, because Start reads Points[0]. At the
					// last point, Destroy takes effect after the current update, so the following
					// lines still run this frame.
					if (index < Points.Length-1) {
						index++;
						currentPoint = Points[index];
						
					} else {
				Destroy(gameObject);
					}
				targetobj = currentPoint.transform;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(targetobj.position - myTransform.position) , rotationSpeed * Time.deltaTime);
			}
		
	}
	
	public void ApplyDamage (int damage, Vector3 velosity)
	{
			// Damage after hp reaches zero is ignored, so cur_target rises once per kill. For
			// example, hp 100 with 60-damage hits dies on the second hit, at -20.
			if (hp <= 0) {
					return;
			}
			hp -= damage;
			velositydamage = velosity;
		
			if (hp <= 0) {
					if (!AnimControlerNew.is_first_kill) {
							AnimControlerNew.is_first_kill = true;
					}
					is_dead = true;
					gameManager.cur_target++;

				StartCoroutine (WaitHitBody ());
				
			}
	}
	
	IEnumerator WaitHitBody ()
	{
			// getHit plays for 0.2 s before the death clip, and the object is destroyed 4 s after
			// that.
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
