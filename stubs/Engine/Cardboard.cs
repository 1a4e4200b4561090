// Plain stand-in for the Cardboard SDK (the headset), not the SDK's code: the head's orientation
// comes from the player's commands instead of the phone's sensors.
using UnityEngine;

public class Pose3D
{
	public Vector3 Position;
	public Quaternion Orientation = Quaternion.identity;
}

public class Cardboard
{
	static Cardboard sdk;
	public static Cardboard SDK { get { if (sdk == null) sdk = new Cardboard(); return sdk; } }

	public Pose3D HeadPose = new Pose3D();
	Quaternion sensor = Quaternion.identity;
	float yawRecentrado;

	/// <summary>The player turns the head to this orientation, as the phone's sensors would.</summary>
	public void Look(Quaternion headOrientation)
	{
		sensor = Quaternion.Euler(0f, yawRecentrado, 0f) * headOrientation;
		HeadPose.Orientation = headOrientation;
	}

	/// <summary>The yaw the sensors have now becomes straight ahead.</summary>
	public void Recenter()
	{
		yawRecentrado = sensor.eulerAngles.y;
		HeadPose.Orientation = Quaternion.Euler(0f, -yawRecentrado, 0f) * sensor;
	}

	public static void Reset()
	{
		sdk = null;
	}
}

/// <summary>On the rig's Head: turns it to the head pose at the end of every frame.</summary>
public class CardboardHead : MonoBehaviour
{
	void LateUpdate()
	{
		transform.localRotation = Cardboard.SDK.HeadPose.Orientation;
	}
}

public class StereoController : MonoBehaviour { }

public class CardboardAudioListener : MonoBehaviour { }
