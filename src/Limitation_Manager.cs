/*
 * Acts as a boundary trigger. When an object tagged Player enters, it shifts the plane that
 * Game_Manager marks as active by 200 local units along one axis, chosen by mySide. For the four
 * horizontal sides it also sets the plane to a fixed yaw. The Rigidbody is frozen while the plane
 * is moved and released right after.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Limitation_Manager : MonoBehaviour {
    /// <summary>
    /// Front and Back shift along x, Left and Right shift along z, and Up and Down shift along y.
    /// </summary>
    public enum side { Left, Right, Up, Down, Front, Back };
    public side mySide;

    void Start () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
      
        if (other.tag == "Player")
        {
            // The transform that moves is the active plane from Game_Manager, not necessarily the
            // collider that entered.
            Transform myPlayer = Game_Manager.instance.gamePlay_active_plane.transform;
            if (mySide == side.Front)
            {
                // The body is fully frozen for the jump, and clearing to None afterwards leaves it
                // with no constraints, whatever it had before.
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                // For example, a plane at local x 450 that hits Front lands at x 250 facing yaw
                // 270, with its pitch and roll kept.
                myPlayer.localPosition = new Vector3(myPlayer.localPosition.x - 200, myPlayer.localPosition.y, myPlayer.localPosition.z);
                myPlayer.localRotation = Quaternion.Euler(new Vector3(myPlayer.localEulerAngles.x, 270, myPlayer.localEulerAngles.z));
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Back)
            {
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                myPlayer.localPosition = new Vector3(myPlayer.localPosition.x + 200, myPlayer.localPosition.y, myPlayer.localPosition.z);
                myPlayer.localRotation = Quaternion.Euler(new Vector3(myPlayer.localEulerAngles.x, 90, myPlayer.localEulerAngles.z ));
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Left)
            {
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                myPlayer.localPosition = new Vector3(myPlayer.localPosition.x, myPlayer.localPosition.y, myPlayer.localPosition.z - 200);
                myPlayer.localRotation = Quaternion.Euler(new Vector3(myPlayer.localEulerAngles.x, 180, myPlayer.localEulerAngles.z));
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Right)
            {
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                myPlayer.localPosition = new Vector3(myPlayer.localPosition.x, myPlayer.localPosition.y, myPlayer.localPosition.z + 200);
                myPlayer.localRotation = Quaternion.Euler(new Vector3(myPlayer.localEulerAngles.x, 0, myPlayer.localEulerAngles.z));
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            }
            else if (mySide == side.Up)
            {
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                myPlayer.localPosition = new Vector3(myPlayer.localPosition.x, myPlayer.localPosition.y - 200, myPlayer.localPosition.z);
                // Up and Down rebuild the rotation from the current Euler angles, so the heading
                // stays as it is and only the height changes by 200.
                myPlayer.localRotation = Quaternion.Euler(new Vector3(myPlayer.localEulerAngles.x, myPlayer.localEulerAngles.y, myPlayer.localEulerAngles.z));
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            else if (mySide == side.Down)
            {
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                myPlayer.localPosition = new Vector3(myPlayer.localPosition.x, myPlayer.localPosition.y + 200, myPlayer.localPosition.z);
                myPlayer.localRotation = Quaternion.Euler(new Vector3(myPlayer.localEulerAngles.x, myPlayer.localEulerAngles.y, myPlayer.localEulerAngles.z));
                myPlayer.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }
      
    }
}
