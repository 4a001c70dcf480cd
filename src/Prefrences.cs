using UnityEngine;

/// <summary>
/// Keeps the player's progress in PlayerPrefs and puts it back into the game when the scene starts.
/// </summary>
public class Prefrences : MonoBehaviour
{
	public static Prefrences instance;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Game_Manager.instance.set_coin(PlayerPrefs.GetInt("Coin"));
		Game_Manager.instance.set_star(PlayerPrefs.GetInt("Star"));
		UI_Manager.instance.update_all_coin_txt();
		UI_Manager.instance.update_all_star_txt();
		// Each garage plane keeps the scene's lock and stats until it has saved ones.
		Transform planes = Game_Manager.instance.garajAeroplaneParent.transform;
		for (int i = 0; i < planes.childCount; i++)
		{
			Aero_Plane plane = planes.GetChild(i).GetComponent<Aero_Plane>();
			string key = plane.name;
			plane.isLock = PlayerPrefs.GetInt(key + "_isLock", plane.isLock ? 1 : 0) == 1;
			plane.maxSpeed = PlayerPrefs.GetFloat(key + "_maxSpeed", plane.maxSpeed);
			plane.handling = PlayerPrefs.GetFloat(key + "_handling", plane.handling);
			plane.weight = PlayerPrefs.GetFloat(key + "_weight", plane.weight);
			UI_Manager.instance.planePriceShow(plane.isLock, i);
		}
		Game_Manager.instance.show_aeroPlane(PlayerPrefs.GetInt("SelectedPlane"));
	}

	public void set_coin(int noOfCoin)
	{
		PlayerPrefs.SetInt("Coin", noOfCoin);
	}

	public void set_star(int noOfStar)
	{
		PlayerPrefs.SetInt("Star", noOfStar);
	}

	public int getUnlockLevel()
	{
		return PlayerPrefs.GetInt("UnlockLevel");
	}

	/// <summary>
	/// Keeps the highest level reached, so replaying an early level locks nothing.
	/// </summary>
	public void setUnlockLevel(int level)
	{
		if (level > getUnlockLevel())
		{
			PlayerPrefs.SetInt("UnlockLevel", level);
		}
	}

	public int get_levels_stars(string levelName)
	{
		return PlayerPrefs.GetInt(levelName);
	}

	public void set_levels_stars(string levelName, int noOfStars)
	{
		PlayerPrefs.SetInt(levelName, noOfStars);
	}

	public void set_selected_aeroPlane(int index)
	{
		PlayerPrefs.SetInt("SelectedPlane", index);
	}

	public void aeroPlaneUpgrade(GameObject aeroPlane)
	{
		Aero_Plane plane = aeroPlane.GetComponent<Aero_Plane>();
		PlayerPrefs.SetInt(aeroPlane.name + "_isLock", plane.isLock ? 1 : 0);
		PlayerPrefs.SetFloat(aeroPlane.name + "_maxSpeed", plane.maxSpeed);
		PlayerPrefs.SetFloat(aeroPlane.name + "_handling", plane.handling);
		PlayerPrefs.SetFloat(aeroPlane.name + "_weight", plane.weight);
	}
}
