/*
 * Forms one link in a doubly linked chain of snake segments. In Update each segment moves the
 * segment behind it: the back segment turns to face its front and then takes a depth based on its
 * front's z. SetBack links both directions, and SetFront records the z gap to the front relative
 * to the segment's span. That ratio is used by every later SetZPos call.
 */
using UnityEngine;

public class SnakeBody : MonoBehaviour
{
	[SerializeField] bool _flipYWhenLookDown;
	[SerializeField] SnakeBody _front = null;
	[SerializeField] SnakeBody _back = null;

	[SerializeField] Transform _headTransform;
	[SerializeField] Transform _tailTrasnform;

	float _relativeZPositionBetweenFront = 0f;

	Vector3 _prevPos;

	/// <summary>
	/// Adds this segment's pivot-to-tail span to the total returned by every segment behind it,
	/// recursively.
	/// </summary>
	public float GetLength()
	{
		if (_back != null)
		{
			return (transform.position - GetTailPosition()).magnitude
			+ _back.GetLength();
		}
		return (transform.position - GetTailPosition()).magnitude;
	}

	public Vector3 GetTailPosition()
	{
		return _tailTrasnform.position;
	}

	public void SetPosition(Vector3 position)
	{
		transform.position = position;
	}

	void Update()
	{
		if (_back != null)
		{
			_back.SetRotationAndPoisition();
			_back.SetZPos();
		}
	}

	void LateUpdate()
	{
		_prevPos = transform.position;
	}

	public void SetZPos()
	{
		if (_front != null)
		{
			var tailToMid = (GetTailPosition() - transform.position).magnitude;
			// Depth is the stored ratio times the current span, measured from the front's z. The
			// gap therefore scales with the segment's span.
			var relativeDiff = _relativeZPositionBetweenFront * tailToMid;
			var z = _front.transform.position.z - relativeDiff;
			transform.position = new Vector3(transform.position.x, transform.position.y, z);
		}
	}

	public SnakeBody SetFront(SnakeBody front)
	{
		this._front = front;
		var tailToMid = (GetTailPosition() - transform.position).magnitude;
		var relativeDiff = transform.position.z - front.transform.position.z;
		// Stores the z gap per unit of span at link time, so the segments should be in their rest
		// layout when they are linked.
		_relativeZPositionBetweenFront = relativeDiff / tailToMid;
		return this;
	}
	public SnakeBody SetBack(SnakeBody front)
	{
		this._back = front;
		// Linking back also sets the front reference on the other segment.
		front.SetFront(this);
		return this;
	}
	public void SetRotationAndPoisition(bool force = false)
	{
			if (_front == null)
		{
		return;
		}

		var toLookAt = _front.transform.position - transform.position;
		var quat =
			Quaternion.FromToRotation(Vector3.right, toLookAt);
		quat = quat.normalized;
		transform.rotation = quat;
		transform.rotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z);
		FlipYWhenLookDown();
	}

	void FlipYWhenLookDown()
	{
		if (_flipYWhenLookDown)
		{
			var rotationDegreee = transform.rotation.eulerAngles.z;
			// Between 110 and 250 degrees the segment faces mostly left. Negating the y scale
			// keeps the sprite upright, so 180 flips it while 90 does not.
			if (110 <= rotationDegreee
				&& rotationDegreee <= 250)
			{
				transform.localScale = new Vector3(transform.localScale.x, -Mathf.Abs(transform.localScale.y), transform.localScale.z);
			}
			else
			{
				transform.localScale = new Vector3(transform.localScale.x, Mathf.Abs(transform.localScale.y), transform.localScale.z);
			}
		}
	}
}
