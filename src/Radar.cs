using UnityEngine;

public class Radar : MonoBehaviour
{
	[HideInInspector] public Transform target;

	/// <summary>
	/// Turns the arrow about z to the target's bearing from the active plane's heading, both taken in the x-z plane.
	/// </summary>
	void Update()
	{
		if (target == null)
		{
			return;
		}
		Transform plane = Game_Manager.instance.gamePlay_active_plane.transform;
		Vector3 toTarget = target.position - plane.position;
		float bearing = Mathf.Atan2(toTarget.x, toTarget.z) * Mathf.Rad2Deg;
		float heading = Mathf.Atan2(plane.forward.x, plane.forward.z) * Mathf.Rad2Deg;
		// A target to the right turns the arrow clockwise, that is a negative angle about z.
		transform.localEulerAngles = new Vector3(0, 0, -Mathf.DeltaAngle(heading, bearing));
	}
}
