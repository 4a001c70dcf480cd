// Stand-in for the Unity Standard Assets classes the game calls (UnityStandardAssets.*): the aeroplane's controller
// and audio, the cameras, the follow helper and the tilt and slider inputs, each doing its called members' plain work.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Aeroplane
{
	public class AeroplaneController : MonoBehaviour
	{
		public float m_MaxEnginePower = 40, m_RollEffect = 1, m_DragIncreaseFactor = 0.001f;
		public Rigidbody m_Rigidbody { get; private set; }

		/// <summary>
		/// Height above the ground, found by a ray cast straight down.
		/// </summary>
		public float Altitude
		{
			get
			{
				RaycastHit hit;
				return Physics.Raycast(transform.position, -Vector3.up, out hit) ? hit.distance : transform.position.y;
			}
		}

		void Awake()
		{
			m_Rigidbody = GetComponent<Rigidbody>();
		}

		public void reset()
		{
			m_Rigidbody.velocity = Vector3.zero;
			m_Rigidbody.angularVelocity = Vector3.zero;
		}
	}

	public class AeroplaneAudio : MonoBehaviour
	{
		public AudioSource m_EngineSoundSource, m_WindSoundSource;

		public void stop_Sound()
		{
			m_EngineSoundSource.Stop();
			m_WindSoundSource.Stop();
		}

		public void play_Sound()
		{
			m_EngineSoundSource.Play();
			m_WindSoundSource.Play();
		}
	}
}

namespace UnityStandardAssets.Cameras
{
	public class AutoCam : MonoBehaviour
	{
		public float m_TurnSpeed = 1;
	}
}

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;

		void LateUpdate()
		{
			if (target != null)
			{
				transform.position = target.position;
			}
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	public class TiltInput : MonoBehaviour
	{
		public static bool isReadyForLevel1;
		public bool isUpDownEnable, isLeftRightEnable;
		float sidewayLevel, forwardLevel;

		/// <summary>
		/// The device's present tilt becomes level.
		/// </summary>
		public void resetTiltAngle_SidewayAxis()
		{
			sidewayLevel = Input.acceleration.x;
		}

		public void resetTiltAngle_ForwardAxis()
		{
			forwardLevel = Input.acceleration.z;
		}
	}

	public class InputAxisScrollbar : MonoBehaviour
	{
		public float value;

		public void HandleInput(float value)
		{
			this.value = value;
		}
	}
}
