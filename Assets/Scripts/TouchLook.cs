/*
 * Turns the camera by swiping and shakes it on request. Moved touches outside the fire, reload and
 * look-blocking textures add yaw and pitch, scaled by sensitivity and frame time. Yaw is then held
 * within 90 degrees of forward and pitch within 45 degrees. Shake, called by the player script,
 * saves the current pose and starts a jitter that Update fades out.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchLook : MonoBehaviour
{
	public float sensitivityX = 5f;

	public float sensitivityY = 5f;

	public bool invertX;

	public bool invertY;

	public GUITexture disable_Touchlook_Rect;

	public GUITexture disableFireButton_Rect;

	public GUITexture disableReloadButton_Rect;

	private Vector2 delta;

	private float rotationY;

	private float rotationX;

	public Vector3 originPosition;

	public Quaternion originRotation;

	public float shake_decay;

	public float shake_intensity;

	public virtual void Shake()
	{
		// Each frame's jitter is offset from this saved pose, so the offsets do not build up.
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = 0.01f;
		// Intensity falls by 0.00001 per frame from 0.01, so a shake lasts about 1000 frames.
		shake_decay = 1E-05f;
		PlayerController_Script.shakeOnlyOnce = false;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (shake_intensity > 0f)
		{
			transform.position = originPosition + UnityEngine.Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(originRotation.x + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.y + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.z + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f, originRotation.w + UnityEngine.Random.Range(-shake_intensity, shake_intensity) * 0.2f);
			shake_intensity -= shake_decay;
		}
		if (Input.touches.Length > 0)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				if (touches[i].phase == TouchPhase.Moved)
				{
					if (!disableFireButton_Rect.HitTest(touches[i].position, null) && !disable_Touchlook_Rect.HitTest(touches[i].position, null) && !disableReloadButton_Rect.HitTest(touches[i].position, null))
					{
						delta = touches[i].deltaPosition;
						rotationY = delta.x * sensitivityX * Time.deltaTime;
						rotationY = ((!invertX) ? rotationY : (rotationY * -1f));
						rotationX = delta.y * sensitivityY * Time.deltaTime;
						// Y is negated by default, so an upward swipe gives a negative x rotation,
						// which tilts the view up.
						rotationX = ((!invertY) ? (rotationX * -1f) : rotationX);
						// Rotation is applied only while yaw is between 0 and 90 or between 270
						// and 360; the clamps below pull it back into that range.
						if (transform.eulerAngles.y <= 90f || !(transform.eulerAngles.y < 270f))
						{
							transform.localEulerAngles = transform.localEulerAngles + new Vector3(rotationX, rotationY, 0f);
						}
						// Euler angles read from 0 to 360, so a yaw past 90 but under 180 snaps to
						// 89.9, and a yaw above 180 but under 270 snaps to 270.1.
						if (!(transform.eulerAngles.y <= 90f) && !(transform.eulerAngles.y >= 180f))
						{
							Vector3 eulerAngles = transform.eulerAngles;
							eulerAngles.y = 89.9f;
							transform.eulerAngles = eulerAngles;
						}
						if (!(transform.eulerAngles.y >= 270f) && !(transform.eulerAngles.y <= 180f))
						{
							Vector3 eulerAngles = transform.eulerAngles;
							eulerAngles.y = 270.1f;
							transform.eulerAngles = eulerAngles;
						}
						// Pitch is held the same way within 45 degrees: 44.9 downward or 315.1
						// upward.
						if (!(transform.eulerAngles.x <= 45f) && !(transform.eulerAngles.x >= 180f))
						{
							Vector3 eulerAngles = transform.eulerAngles;
							eulerAngles.x = 44.9f;
							transform.eulerAngles = eulerAngles;
						}
						if (!(transform.eulerAngles.x >= 315f) && !(transform.eulerAngles.x <= 180f))
						{
							Vector3 eulerAngles = transform.eulerAngles;
							eulerAngles.x = 315.1f;
							transform.eulerAngles = eulerAngles;
						}
					}
				}
			}
		}
	}
}
