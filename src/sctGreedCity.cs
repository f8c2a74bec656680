using UnityEngine;

[System.Serializable]
public class sctGreedCity : MonoBehaviour {
	
	public GameObject pgobMetro;
	public GameObject pgobTower;
	
	public void Start () {
		
		int intX;
		
		GameObject objTemp;
		
		// Every block is scaled twentyfold before it is positioned, so the offsets below assume
		// blocks of that scaled size.
		Vector3 vecScl = new Vector3(20,20,20);
		
		// setup the extra flyland metro areas.
		for(intX = 0; intX < 9; intX++)
		{
			objTemp = (GameObject)Instantiate(pgobMetro, Vector3.zero, Quaternion.identity);
			objTemp.transform.localScale = vecScl;
			
			// The nine cases fill a 3×3 grid with x in {-1520, -504, 504} and z in {-1416, -472,
			// 472}. Each case index must map to a distinct cell, or two blocks will overlap.
			switch(intX)
			{
				case 0 : // top left, again
					objTemp.transform.position = new Vector3(-1520,0,-1416);
				break;
				
				case 1 : // top right
					objTemp.transform.position = new Vector3(504,0,-1416);
				break;
				
				case 2 : // bottom right
					objTemp.transform.position = new Vector3(504,0,472);
				break;
				
				case 3 : // middle bottom
					objTemp.transform.position = new Vector3(-504,0,472);
				break;
				
				case 4 : // middle
					objTemp.transform.position = new Vector3(-504,0,-472);
				break;
				
				case 5 : // middle right
					objTemp.transform.position = new Vector3(504,0,-472);
				break;
				
				case 6 : // bottom left
					objTemp.transform.position = new Vector3(-1520,0,472);
				break;
				
				case 7 : // middle top
					objTemp.transform.position = new Vector3(-504,0,-1416);
				break;
				
				case 8 : // middle left
					objTemp.transform.position = new Vector3(-1520,0,-472);
				break;
			}
		}
		
		// setup the tower in the middle of the launching city.
		objTemp = (GameObject)Instantiate(pgobTower, Vector3.zero, Quaternion.identity);
		
		// The tower stays at the origin and is scaled 150 times.
		objTemp.transform.localScale = new Vector3(150,150,150);
	}
}
