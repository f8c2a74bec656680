/*
 * Links the game to the Kongregate web page: Awake asks the page's JavaScript to initialise the
 * API and call OnKongregateAPILoaded back on this object, which stores the user's details. Update
 * then submits level stats whenever sctFly flags a completed level.
 */
using UnityEngine;

[System.Serializable]
public class KongregateAPI : MonoBehaviour {
	
	public bool isKongregate = false;//true if game is playing on Kongregate. Useful for API-specific actions

	public int userId = 0;
	[System.NonSerialized]
	public static string username = "Guest";
	public string gameAuthToken = string.Empty;

	public void Awake () {
		// Kept across scene loads so the page's callback and the stat submissions still find this
		// object.
		DontDestroyOnLoad(this);
	
		Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){"+
									" kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');"+
									"}"
		);
	}
	
	public void OnKongregateAPILoaded(string userInfoString){
		isKongregate = true;
		
		Debug.Log("ON KONG");
		
		// User info arrives as "id|name|token", so "42|player|abc" gives userId 42.
		string[] parameters = userInfoString.Split("|"[0]);
		userId = System.Int32.Parse(parameters[0]);
		username = parameters[1];
		gameAuthToken = parameters[2];
	}
	
	public void Update () {
		// Counters reset after sending, so each completion is submitted once.
		if( isKongregate == true && sctFly.sintLevelCompleted == 1 )
		{
			Application.ExternalCall("kongregate.stats.submit", "FlylandProtected", 1); 
			sctFly.sintLevelCompleted = 0;
			
			Application.ExternalCall("kongregate.stats.submit", "Resurrections", sctFly.sintResurrectionsRequired); 
			sctFly.sintResurrectionsRequired = 0;
		}
	}
}
