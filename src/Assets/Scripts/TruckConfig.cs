/*
 * Turns PlayManager's truck index into speed, pickup and handling levels and lights that many bar
 * objects per stat; Start draws them once.
 */
using UnityEngine;

public class TruckConfig : MonoBehaviour {

	public GameObject[] speed;
	public GameObject[] pickup;
	public GameObject[] handling;
	

	public int SpeedL;
	public int PickupL;
	public int HandlingL;
	
	int truck;
	void Start () {
		truck = PlayManager.instance.CurrentTruck;
		CurTruck ();
	}
	
	void Update () {
		// This only refreshes the index; the bars change only when CurTruck is called again.
		truck = PlayManager.instance.CurrentTruck;
	}
	

	
	public void CurTruck(){
		// Indexes outside 0-3 keep the previous levels.
		if (truck == 0) {
            SpeedL = 2;
            PickupL = 5;
            HandlingL = 3;
        }
        else if (truck == 1) {
            SpeedL = 3;
            PickupL = 4;
            HandlingL = 3;
        }
        else if (truck == 2) {
            SpeedL = 4;
            PickupL = 3;
            HandlingL = 4;
        }
        else if (truck == 3) {
            SpeedL = 5;
            PickupL = 4;
            HandlingL = 5;
        }
		
		TruckFeatures ();
	}
	
	void TruckFeatures(){
		foreach (var item in speed) {
			item.SetActive(false);
		}
		foreach (var item in pickup) {
			item.SetActive(false);
		}
		foreach (var item in handling) {
			item.SetActive(false);
		}
		
		// Each array needs at least as many entries as its level, up to 5; e.g. truck 2 lights
		// speed[0..3].
		for (int i = 0; i < SpeedL; i++) {
			speed[i].SetActive(true);
		}
		for (int i = 0; i < PickupL; i++) {
			pickup[i].SetActive(true);
		}
		for (int i = 0; i < HandlingL; i++) {
			handling[i].SetActive(true);
		}
	}
}
