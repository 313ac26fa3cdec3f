/*
 * When a mainTruck-tagged collider enters, hides this trigger's parent and passes the parent
 * TrailerManager's CurrentTrailer index to PlayManager.
 */
using UnityEngine;

public class SelectTrailerTriggerScript : MonoBehaviour {
	public int Number;
	
	void OnTriggerEnter (Collider other){
		Number = gameObject.transform.parent.gameObject.GetComponent<TrailerManager>().CurrentTrailer;
		
		
		if (other.gameObject.CompareTag("mainTruck"))
		{
			gameObject.transform.parent.gameObject.SetActive(false);
			PlayManager.instance.TrailerLoad();
			PlayManager.instance.TrailerSet(Number);
		}
	}
}
