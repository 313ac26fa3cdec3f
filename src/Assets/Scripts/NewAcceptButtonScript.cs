/*
 * Publishes the last awakened instance and its Button for mission buttons to enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewAcceptButtonScript : MonoBehaviour {
	public static NewAcceptButtonScript instance;
	public Button ThisButton;

	void Awake () {
		instance = this;
		ThisButton = gameObject.GetComponent<Button>();
	}
}
