/*
 * Eases this camera toward a target each LateUpdate, or each FixedUpdate when useFixedUpdate is
 * set, using SmoothDamp. Each step sets a goal at the target's position. For the bottom-centre and
 * top-centre anchors, that goal is shifted by half the orthographic view height. The offset is
 * then subtracted, downward moves can be skipped, and X can be pinned. A Camera must sit on the
 * same object.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public enum Anchor
	{
		TopLeft,
		TopCenter,
		TopRight,
		CenterLeft,
		Center,
		CenterRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public Transform target;

	public Vector3 offset;

	public Anchor anchor = Anchor.Center; 

	public bool useFixedUpdate;		

	public bool constrainX;			
	private Vector3 _targetPosition;

	public float smoothDampTime = 0.2f;

	public bool onlyUp;

	private Vector3 _smoothDampVelocity;

	[HideInInspector]
	public new Transform transform;

	void Awake()
	{
		// Caches the transform that updateCameraPosition reads and writes, so Awake must run
		// before the first update.
		transform = gameObject.transform;
	}

	void LateUpdate()
	{
		if (!useFixedUpdate)
			updateCameraPosition ();
	}

	void FixedUpdate()
	{
		if (useFixedUpdate)
			updateCameraPosition ();
	}

	void updateCameraPosition()
	{
		float height = GetHeight();

		switch (anchor)
		{
			case Anchor.BottomCenter:
				// With orthographicSize 5, the height is 10, so the goal sits 5 above the target,
				// keeping it on the bottom edge.
				_targetPosition = new Vector3 (target.position.x, height / 2 + target.position.y, transform.position.z);
				break;
			case Anchor.TopCenter:
				_targetPosition = new Vector3 (target.position.x, target.position.y - height / 2, transform.position.z);
				break;
			default:
				_targetPosition = new Vector3 (target.position.x, target.position.y, transform.position.z);
				break;
		}

		_targetPosition -= offset;

		if (onlyUp)
		{
			// When onlyUp is set, a camera above its goal skips the frame and never descends.
			if (transform.position.y > _targetPosition.y)
				return;
		}

		// fixate X
		if (constrainX)
			_targetPosition.x = transform.position.x;

		transform.position = Vector3.SmoothDamp(transform.position, _targetPosition, ref _smoothDampVelocity, smoothDampTime);
	}

	public void UpdateCamera()
	{
	}

	float GetHeight() {
		return 2f * GetComponent<Camera>().orthographicSize;
	}
}
