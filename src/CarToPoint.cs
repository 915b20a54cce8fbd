/*
 * Sets up and ends a driving level. On wake it reads the chosen level from PlayerPrefs, adds it to
 * a comma-separated played list, and places the car and finish cube at that level's points.
 * Winning or crashing out slows time, shows a panel, then a StartApp ad.
 */
using UnityEngine;
using System.Collections;

public class CarToPoint : MonoBehaviour {

	public GameObject Car;
	public GameObject Cube;

	public int TotalLevelCount = 0; 	//Map Level Count
	public int ToLevel;					//To Level Count
	GameObject LevelStartPoint;			//Find Pawn StartPoint
	GameObject LevelFinishPoint;		//Find Pawn FinishPoint
	[Header("Level Finish Panels")]
	public GameObject PanelComplete;
	public GameObject PanelFailed;
	public GameObject PanelBack;
	public int TempCrash = 10;

	bool flagGameWin = true;
	bool flagGameOver = true;

	public static int gameCount = 3;
	public static int accountCount = 2;
	public static int mapCount = 3;	
	public static int carCount = 2;	

	public static string[,] AccountNames = {{"Northwind Games","northwindgames"},{"Bluepine","bluepine"},{"Redfox Games","redfoxgames"}};


	void Awake () {
		Time.timeScale = 1;

		// On the first run only the key is written; ToLevel keeps its Inspector value and the car
		// and cube stay put.
		if(!PlayerPrefs.HasKey("ToLevel"))
		{
			PlayerPrefs.SetInt("ToLevel",1);
		}
		else
		{
			ToLevel = PlayerPrefs.GetInt("ToLevel");

			if(!PlayerPrefs.HasKey("PlayedLevel"))
			{
				Debug.Log("Yeni Oluşturuldu");
				PlayerPrefs.SetString("PlayedLevel",ToLevel.ToString()+",");
			}
			else
			{
				// Commas on both sides bound each entry: for "1,3," and level 3, ",3," is found
				// and nothing is added, while 13 would not match.
				if(("," + PlayerPrefs.GetString("PlayedLevel")).IndexOf("," + ToLevel.ToString() + ",") < 0)
				{
					Debug.Log("Ustune eklendi: "+PlayerPrefs.GetString("PlayedLevel"));
					PlayerPrefs.SetString("PlayedLevel",PlayerPrefs.GetString("PlayedLevel")+ToLevel.ToString()+",");
				}			
			}

			

			LevelStartPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/StartPoint");  
			Car.transform.position = LevelStartPoint.transform.position;
			Car.transform.rotation = LevelStartPoint.transform.rotation;
			
			LevelFinishPoint = GameObject.Find("LevelPoints/Level_" + ToLevel + "/FinishPoint");  
			Cube.transform.position = LevelFinishPoint.transform.position;
			Cube.transform.rotation = LevelFinishPoint.transform.rotation;
		}
	}
	
	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape) && flagGameWin && flagGameOver)
		{
			PanelBack.SetActive(true);
		}
		Debug.Log( PlayerPrefs.GetInt("tempCrash",0));
		// Requires an exact match with the stored crash count, and is skipped after a win.
		if( PlayerPrefs.GetInt("tempCrash",0) == TempCrash && flagGameWin)
		{
			GameOver();
		}
	}

	public void GameWin(){
		// The flags let GameWin and GameOver each act once per scene load and also block the
		// Escape panel.
		if(!flagGameWin) return;
		Time.timeScale = 0.05f;
		PanelComplete.SetActive(true);
		StartCoroutine(ShowAdAfter(0.09f));
		flagGameWin = false;
	}

	public void GameOver(){
		if(!flagGameOver) return;
		Time.timeScale = 0.05f;
		PanelFailed.SetActive(true);
		StartCoroutine(ShowAdAfter(0.09f));
		flagGameOver = false;
	}


	public void Next(){
		Application.LoadLevel(1);
	}


	public void Retry(){
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Yes(){
		Application.LoadLevel(1);
	}

	IEnumerator ShowAdAfter(float seconds){
		// WaitForSeconds uses scaled time, so at timeScale 0.05 this 0.09 second wait lasts about
		// 1.8 real seconds.
		yield return new WaitForSeconds(seconds);
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();
	}


}
