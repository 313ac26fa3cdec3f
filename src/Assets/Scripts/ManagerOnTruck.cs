/*
 * Holds one GameObject reference, Driver, assigned in the inspector.
 */
using UnityEngine;

public class ManagerOnTruck : MonoBehaviour {
	public GameObject Driver;
}
