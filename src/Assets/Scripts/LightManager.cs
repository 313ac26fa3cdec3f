/*
 * Holds two arrays of lights, LightLeft and LightRight, assigned in the inspector.
 */
using UnityEngine;

public class LightManager : MonoBehaviour {
	public Light[] LightLeft;
	public Light[] LightRight;
}
