using UnityEngine;

public class HeliSpawnMoment: MonoBehaviour  {

	private float randomTime;
	public GameObject[] HeliSpawn;
	public int random;

	// Use this for initialization
	 private void Start(){

		// The first move comes 15 seconds after start, and each later one 20 seconds apart.
		randomTime =Time.time + 15;
	}
	
	// Update is called once per frame
	 private void Update(){
		if(Time.time>randomTime)
			
		{
			// Integer Range excludes the maximum, so HeliSpawn needs at least three entries
			// (indices 0 to 2).
			random=Random.Range(0,3);
			transform.position=HeliSpawn[random].gameObject.transform.position;
			randomTime=Time.time+20;
	
		}
	}
}
