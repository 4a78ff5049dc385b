/*
 * Moves this object's NavMesh agent toward a destination every frame and sets the animator's
 * "Play2ndAni" flag once within half a unit of it. Trigger contacts count "Strike" hits and spawn
 * an indicator for entering enemies. After enough strikes Kill_Target runs the death animation and
 * reports failure to the level controller once. ZombieDied destroys the indicator and lowers the
 * counter so another enemy can spawn one.
 */
using UnityEngine;
using UnityEngine.AI;

public class check_destination : MonoBehaviour
{
	private SWS.splineMove sws;
	public Animator mySelf;
	public GameObject help;

	public float time;

	public bool humanisDead;
	private IndicatorTarget temp;

	public GameObject TArgetin;
	private NavMeshAgent agent;

	public	Transform destination;
	public GameObject TEmpIndicator;
	public int i;
	private int strikeCount;


	private Level_Controller lc;
	private Level_Manager lm;
	private bool failureReported = false;


	// Use this for initialization
	void Start ()
	{
		lc = FindObjectOfType<Level_Controller>();
		lm = FindObjectOfType<Level_Manager>();
		agent = GetComponent<NavMeshAgent>();
		help.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		agent.SetDestination (destination.position);
		// Update rewrites this flag every frame, so animationWork's setting lasts only until the
		// next frame.
		if (agent.remainingDistance <= 0.5f) {
			mySelf.SetBool ("Play2ndAni", true);
		} else {
			mySelf.SetBool ("Play2ndAni", false);
		}
	}

	public void animationWork()
	{
		mySelf.SetBool("Play2ndAni",true);
	}
		

	public void Help_help()
	{
		help.SetActive(true);
	}


	void OnTriggerEnter (Collider collisionInfo)
	{
		if (collisionInfo.tag == "Strike") 
		{
			strikeCount++;
			// The 26th strike kills. The counter then resets, so 26 more strikes call Kill_Target
			// again, but failure is still reported only once.
			if (strikeCount > 25) 
			{

				Kill_Target();
				strikeCount = 0;
			}
		}

		if (collisionInfo.tag == "Enemy") 
		{
			// A new indicator spawns, and the enemy's DamageManager is told which object it
			// entered, only while i is below 1.
			if (i < 1) {
				TEmpIndicator = Instantiate (TArgetin, gameObject.transform.position, Quaternion.identity);
				collisionInfo.gameObject.GetComponent<DamageManager> ().objectEntered = gameObject;
				i++;
			}
			help.SetActive (true);
			if (TEmpIndicator != null) {
				TEmpIndicator.SetActive (true);
			}
		}

	}

	public void ZombieDied()
	{
		Destroy(TEmpIndicator);
		i--;
	}

	public void Kill_Target()
	{
		mySelf.SetBool("Deathani", true);
		if (!failureReported) {
			lc.Results (false);
			failureReported = true;
		}
		 

		humanisDead = true;
		help.SetActive(false);
		if (TEmpIndicator != null) {
			Destroy(TEmpIndicator);
		}
		mySelf.gameObject.tag = "humankilled";
	}



}
