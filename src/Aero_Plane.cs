using UnityEngine;

public class Aero_Plane : MonoBehaviour
{
	public float maxSpeed, handling, weight;
	public bool isLock;
	public int unlock_price, upgrade_price;

	/// <summary>
	/// Raises maxSpeed and handling by 0.1 each, up to 1, saves the plane and shows its new stats.
	/// </summary>
	public void upgradeAeroPlane()
	{
		maxSpeed = Mathf.Min(maxSpeed + 0.1f, 1);
		handling = Mathf.Min(handling + 0.1f, 1);
		Prefrences.instance.aeroPlaneUpgrade(gameObject);
		UI_Manager.instance.set_aeroPlaneInfo(maxSpeed, handling, weight, isLock, unlock_price, upgrade_price);
	}
}
