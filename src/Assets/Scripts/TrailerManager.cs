/*
 * Shows only the PlayerLoader entry picked by CurrentTrailer, which the child trigger script reads
 * on pickup.
 */
using UnityEngine;

public class TrailerManager : MonoBehaviour {

	
	[Separator("Trailer Settings")]
	public GameObject Trailer;
	public GameObject[] PlayerLoader;
	public int CurrentTrailer;
	
	public void GameStart()
	{
		TrailerActive ();
		TrailerOff ();
	}
	
	public void TrailerOn()
	{
		Trailer.SetActive(true);
	}
	public void TrailerOff()
	{
		Trailer.SetActive(false);		
	}
	
	public void GetTrailer(int num)
	{
		CurrentTrailer = num;
		TrailerActive ();
	}
	
	/// <summary>
	/// Hides every entry first so exactly one stays shown; CurrentTrailer must be a valid
	/// PlayerLoader index.
	/// </summary>
	void TrailerActive(){
		foreach (var item in PlayerLoader) {
			item.SetActive(false);
		}
		PlayerLoader [CurrentTrailer].SetActive (true);
	}
	
	
}
