/*
 * Fills a level card from the ModesLevel on the same object each time it is enabled: name, stars
 * needed, mode-specific record, locked state and collected stars.
 */
using UnityEngine;

public class LevelDisplayer : MonoBehaviour 
{

	public UILabel Name,Rank,StarsToUnlock;
	public UISprite[] FilledStars ;
	public GameObject Enable,Disable,deactive;
	ModesLevel levelData;

	void OnEnable()
	{
		levelData  = gameObject.GetComponent<ModesLevel>();
		setData ();
	}

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void setData ()
	{
	
		levelData = gameObject.GetComponent<ModesLevel>();
		// An empty Name shows a fixed placeholder.
		if (levelData.Name.Length == 0) {
				Name.text = "TEST";
		} else {
			Name.text = levelData.Name.ToUpper();
		}
		StarsToUnlock.text = levelData.StarsToUnlock.ToString();
		// Other level types, such as free drive, leave Rank's text unchanged.
		if (levelData.levelType == CustomTypes.LevelTypes.CLASSIC ||
						levelData.levelType == CustomTypes.LevelTypes.ELIMINATION) {
				Rank.text = "RECORD \n RANK = " + levelData.Rank.ToString ();
		} else if (levelData.levelType == CustomTypes.LevelTypes.ONEvsONE) {
				Rank.text = "RECORD \n Distance = " + levelData.Rank.ToString () + " m";
		} else if (levelData.levelType == CustomTypes.LevelTypes.TIMETRIAL) {
				Rank.text = "RECORD \n Time = " + levelData.Rank.ToString () + " secs";
		}
	
		if (levelData.isLocked) {
			Disable.SetActive(true);
			Enable.SetActive(false);
		} else {
			Disable.SetActive(false);
			Enable.SetActive(true);		
		}
		
		// Stars are only switched on here, never off, and FilledStars needs at least
		// starsCollected entries.
		for(int i=0;i<levelData.starsCollected;i++)
		{
			FilledStars[i].enabled = true;
		}
	}

}
