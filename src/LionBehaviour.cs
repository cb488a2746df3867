/*
 * Controls an enemy animal by its distance to Source. Inside 5 units it plays an attack, faces
 * Source and re-arms after two seconds. Between 5 and 15 units it runs its NavMeshAgent toward
 * HuntPos, and before its first attack it idles once the agent stops. While the player stays in
 * its trigger during one of Source's paw attacks, its camera-facing health bar shrinks by
 * newWidth, and when the width reaches zero it dies a single time.
 */
using UnityEngine;

public class LionBehaviour : MonoBehaviour {

	public GameObject Source;

	public GameObject HealthBar;

	public GameObject MainCamera;

	public Transform HuntPos;

	public NavMeshAgent mNavMeshAgent;
	
	
	bool isonetime;

	bool isNavMesh;


	bool isDeathComes;
	
	bool NoDistance;

	AudioScript mAudioScript;
	
	void Start () {
		
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript>();
		
		
	}
	
	bool oneCounter = true;
	bool OneAttack = true;
	/// <summary>
	/// Damage is allowed once per arm, and only AttackAgain, scheduled by the lion's own attack,
	/// re-arms it.
	/// </summary>
	bool HealthDecrease = true;

	void AttackAgain(){
		OneAttack= true;
		HealthDecrease = true;
	}
	
	float EnemyHealth;

	/// <summary>
	/// Width taken off the health bar per hit; with a starting x scale of 1 and newWidth of 0.25,
	/// the fourth hit brings it to 0 and triggers death.
	/// </summary>
	public float newWidth;
	void Update () 
	{
		HealthBar.transform.LookAt (MainCamera.transform);

		float Distvar = Vector3.Distance(Source.transform.position,gameObject.transform.position);
		
		if(!NoDistance)
		{
			if(Distvar <= 5 && OneAttack){
				isNavMesh=true;
				
				OneAttack=false;
				
				isonetime=false;
				gameObject.animation.Play("Attack");
				gameObject.transform.LookAt(Source.transform);

				mAudioScript.playMusic(4);

				Invoke("AttackAgain",2f);
			}
			if(Distvar < 15 && Distvar >5)
			{
				isonetime=true;	
			}
		}
		
		
		if(isonetime){
			gameObject.animation.Play("run");
			gameObject.GetComponent<NavMeshAgent>().destination = HuntPos.transform.position;
			
		}
		
		
		// isNavMesh is set by the first attack or by death and is not cleared here, so after that
		// this idle check no longer runs.
		if(!isNavMesh ){
			if(!mNavMeshAgent.pathPending) {
				if(mNavMeshAgent.remainingDistance <= mNavMeshAgent.stoppingDistance) {
					if(!mNavMeshAgent.hasPath || mNavMeshAgent.velocity.sqrMagnitude == 0f)
					{
						gameObject.animation.Play("Idle");
					}
					
				}
				
			}
			
		}
		
	}


	void OnTriggerEnter(Collider col){
		
		
		if(col.gameObject.tag=="Player")
		{
			if(!Source.animation.IsPlaying("Attack Left PAw") && Source.animation.IsPlaying("Attack Right Paw")){
				
			}
			
		}
		
	}
	
	
	void OnTriggerStay(Collider col)
	{
		
		
		if(col.gameObject.tag=="Player")
		{
			if(Source.animation.IsPlaying("Attack Left PAw") || Source.animation.IsPlaying("Attack Right Paw"))
			{

				if(HealthDecrease)
				{
					HealthDecrease = false;
					
					HealthBar.transform.localScale-= new Vector3(newWidth,0,0);
					
					EnemyHealth=HealthBar.transform.localScale.x;
					print(EnemyHealth);
					if(EnemyHealth <= 0 )
					{
						InitializeDeath();
						
						
						NoDistance=true;
						
						
						GetComponent<NavMeshAgent>().enabled=false;
						

					}
				}
				
			}
			
		}
		
	}

	/// <summary>
	/// oneCounter stops the death sound and the death tally from repeating if the trigger fires
	/// again before Destroy removes the object two seconds later.
	/// </summary>
	void InitializeDeath()
	{
		
		isNavMesh=true;
		
		isonetime=false;
		
		gameObject.transform.position=HuntPos.transform.position;
		
		gameObject.animation.Play("death");
		Destroy(gameObject, 2);
		
		
		if (oneCounter) {
			oneCounter = false;
			mAudioScript.playMusic(3);
			StaticVariables.NoofAnimalsDied ++;
			
			
		}
		
	}
}
