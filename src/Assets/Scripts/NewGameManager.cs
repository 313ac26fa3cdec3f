/*
 * Holds the per-city mission tables and the chosen city and mission; Awake publishes the instance
 * and takes the city from the SpawnPoint pref.
 */
using UnityEngine;

public class NewGameManager : MonoBehaviour {
	public static NewGameManager instance;
	public int _currentCityNo;
	public int _currMissionIndex;
	/// <summary>
	/// Indexed first by city number, then by mission index within each MissionsLevel.
	/// </summary>
	public MissionsLevel[] _gmMissionsLevels;

	void Awake () {
		instance = this;
		_currentCityNo = PlayerPrefs.GetInt ("SpawnPoint");
	}
}

[System.Serializable]
public class MissionsLevel {
	public MissionData[] _missions;
}

[System.Serializable]
public class MissionData {
	public string _shipMentTitle;
	public string CouriorCompany;
	public string CityName;
	public string CouriorType;
	public string CouriorCity;
	public string ShowDistance;
	public string ShowTime;
	public int _cashPoints;
	public int _trailerIndex;
	public float _timers;
	public Transform _dropPoint;
}
