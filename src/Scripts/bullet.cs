/*
 * On any collision, hides the struck object and bt, then spawns prefebExplosion at this position
 * and removes it after 3 s. The Container tag is handled the same way as every other tag.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
	public Transform bt;
	public GameObject prefebExplosion;
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision)
	
	{
		if(collision.gameObject.tag == "Container")
		{
			collision.gameObject.SetActive(false);
			bt.gameObject.SetActive(false);
		    GameObject explosion=(GameObject) Instantiate (prefebExplosion, transform.position, transform.rotation);
			Destroy(explosion,3);
		}
		else{
				collision.gameObject.SetActive(false);
				bt.gameObject.SetActive(false);
				GameObject explosion=(GameObject) Instantiate (prefebExplosion, transform.position, transform.rotation);
				Destroy(explosion,3);
			}
	}
	
}
