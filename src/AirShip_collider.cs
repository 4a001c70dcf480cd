using UnityEngine;

/// <summary>
/// The level's finish: the plane flying in completes the level with the water shower and the complete camera.
/// </summary>
public class AirShip_collider : MonoBehaviour
{
	public bool isFinish;
	public GameObject completeCameraObj;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" && isFinish && !Game_Manager.isLevelCompleted)
		{
			Game_Manager.isLevelCompleted = true;
			Instantiate(Game_Manager.instance.get_waterthroughObj(), other.transform.position, other.transform.rotation);
			Instantiate(completeCameraObj, other.transform.position, other.transform.rotation);
		}
	}
}
