/*
 * A MonoBehaviour with no members; Scenes adds it to the camera pivot.
 */
using UnityEngine;

public class OrbitCameraGamePlay : MonoBehaviour
{
}
