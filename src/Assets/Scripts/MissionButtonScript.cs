/*
 * Locks or unlocks one mission button when it starts, using the city number that NewGameManager
 * read in Awake. When the mission is unlocked, it fills in the button's title and cash. Selecting
 * an unlocked button stores its mission index on the manager and enables the shared accept button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionButtonScript : MonoBehaviour {
	public NewGameManager _gmInstance;
	public int _currentCity;
	public int _missionIndex;
	public bool clickableTrue;
	public Image LockImage;
	public Sprite UnLock;
	public Text _shipmentTitles;
	public Text _costs;

	/// <summary>
	/// For objects present at scene load, Start runs after every Awake, so NewGameManager.instance
	/// is already set here.
	/// </summary>
	void Start () {
		_gmInstance = NewGameManager.instance;
		_currentCity = _gmInstance._currentCityNo;
		LockUnlockMission ();
	}

	public void LockUnlockMission () {
		// Once unlocked, LockImage is disabled, so a later call stays unlocked even if the pref
		// changes. Child 3 must exist, so the button needs at least four children.
		if (LockImage.enabled && PlayerPrefs.GetInt("unlockAllJobs") != 1) {
			clickableTrue = false;
			gameObject.transform.GetChild(3).gameObject.SetActive(true);
			gameObject.GetComponent<Button>().interactable = false;
		}
		else {
			clickableTrue = true;
			gameObject.transform.GetChild(3).gameObject.SetActive(false);
			gameObject.GetComponent<Button>().interactable = true;
			// Throws unless _currentCity and _missionIndex are in range of the manager's tables.
			_shipmentTitles.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._shipMentTitle;
			_costs.text = _gmInstance._gmMissionsLevels[_currentCity]._missions[_missionIndex]._cashPoints.ToString();
			LockImage.sprite = UnLock;
			LockImage.enabled = false;
		}
	}

	public void SelectMission () {
		if (clickableTrue) {
			_gmInstance._currMissionIndex = _missionIndex;
			NewAcceptButtonScript.instance.ThisButton.interactable = true;
		}
	}
}
