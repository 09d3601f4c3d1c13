/*
 * Keeps score and points in memory; they are loaded from PlayerPrefs at start and written back
 * only by SaveScore.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	private int _score =0;
	private int _points =0;

	public void AddScore(int score){
		_score+=score;
	}
	public int GetScore(){
		return _score;
	}
	public int GetPoints ()
	{
		return _points;
	}
	public void AddPoints(int points){
		_points += points;
		
	}
	
	public void RemovePoints(int points){
		_points-=points;
		
	}
	void Start(){
		_score=PlayerPrefs.GetInt("PlayerScore");
		_points=PlayerPrefs.GetInt("PlayerPoints");
	}
	public void SaveScore(){
		
		PlayerPrefs.SetInt("PlayerScore",_score);
		PlayerPrefs.SetInt("PlayerPoints",_points);
		// Unlocks the next level, so saving on level 2 with MaxLevel 2 stores 3, while replaying
		// an earlier level leaves it unchanged.
		if (Application.loadedLevel >= PlayerPrefs.GetInt("MaxLevel",0)){
			
			PlayerPrefs.SetInt("MaxLevel",(Application.loadedLevel+1));
			Debug.Log ("Max now:" +(Application.loadedLevel+1));			
		}
	
	}
		


}
