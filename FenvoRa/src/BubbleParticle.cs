/*
 * Drives a bubble effect. On enable it hides the sprite, moves to its parent's origin, plays the
 * reaction animation once and steers its Rigidbody2D toward a random point. Both coroutines are
 * held in fields, so a restart or OnDisable stops the old ones first.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BubbleParticle : MonoBehaviour
{
	public Transform bubbleTransform;
	public Rigidbody2D myRigidbody2D;
	public Animator myAnimator;
	
	private float size = 2f;
	private float maxRotate = 20f;
	private float speed = 1f;
	private float transTime = 10f;
	
	private Coroutine _bubbleCoroutine;
	
	private Coroutine _directionChange;
	private Vector2 targetPos;

	private void OnEnable()
	{
		myRigidbody2D.GetComponent<SpriteRenderer>().enabled = false;
		transform.localPosition = Vector3.zero;
		StartBubbleCoroutine();
		MakeTargetPos();
		StartDirectionChange();
	}

	private void OnDisable()
	{
		if (_bubbleCoroutine != null)
			StopCoroutine(_bubbleCoroutine);

		if (_directionChange != null)
			StopCoroutine(_directionChange);
	}


	private void StartBubbleCoroutine()
	{
		if (_bubbleCoroutine != null)
			StopCoroutine(_bubbleCoroutine);

		_bubbleCoroutine = StartCoroutine(CoBubbleCoroutine());
	}

	private IEnumerator CoBubbleCoroutine()
	{
		myAnimator.enabled = true;
		myAnimator.Play("Work-Diver-s Reaction", 0, 0);
		yield return null;

		// Waits one frame after Play so the state info reports the new state; normalizedTime
		// reaches 1 when one pass has played.
		while (myAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1.0f)
		{
			yield return null;
		}

		myAnimator.enabled = false;
		myRigidbody2D.GetComponent<SpriteRenderer>().enabled = false;
		yield break;
	}

	private void StartDirectionChange()
	{
		if (_directionChange != null)
			StopCoroutine(_directionChange);

		_directionChange = StartCoroutine(CoDirectionChange());
	}

	private IEnumerator CoDirectionChange()
	{
		while (true)
		{
			Move();
			var dir = targetPos - (new Vector2(bubbleTransform.position.x, bubbleTransform.position.y));
			var dis = dir.magnitude;

			// dis is not updated inside this loop. So Move is called each frame until the position
			// changes, then the loop waits for the body to sleep before steering again.
			while (dis > 0.1f)
			{
				Move();
				var dir2 = targetPos - (new Vector2(bubbleTransform.position.x, bubbleTransform.position.y));

				if (dir2.magnitude != dis) 
					break;

				yield return null;
			}

			while (!myRigidbody2D.IsSleeping()) yield return null;

			yield return null;
		}
	}

	private void MakeTargetPos()
	{
		var a = UnityEngine.Random.Range(10, 20);
		var b = UnityEngine.Random.Range(350, 360);
		// a is 10 to 19 and b is 350 to 359, so angle times π lies between about 0.09 and 0.17
		// radians (5 to 10 degrees). The target is a world point 10 units away in that direction.
		var angle = (float)a / b;
		var dir = new Vector2(Mathf.Cos(angle * Mathf.PI), Mathf.Sin(angle * Mathf.PI));
		targetPos = dir * transTime / speed;
	}

	private void Move()
	{
		if (myRigidbody2D.IsSleeping()) 
			myRigidbody2D.WakeUp();

		var dir = targetPos - (new Vector2(bubbleTransform.position.x, bubbleTransform.position.y));
		var dir1 = dir.normalized;
		var velocity = myRigidbody2D.velocity;
		Vector2 dircrossV = Vector3.Cross(dir1, velocity.normalized);
		var dirdotV = Vector3.Dot(dir1, velocity.normalized);
		velocity = velocity.magnitude * (velocity.normalized - dircrossV * 1f);
		// The push toward the target grows as velocity turns away from it. At rest the dot is 0
		// and the full unit direction is added; moving straight at the target adds nothing.
		velocity += dir1 * (1f - dirdotV) * 1f;

		while (velocity.magnitude > speed)
		{
			var before = velocity.magnitude;
			velocity = velocity.magnitude * ((velocity.normalized - dircrossV / 2f) * dirdotV);
			if (velocity.magnitude >= before)
				velocity = Vector2.ClampMagnitude(velocity, speed);
		}

		myRigidbody2D.velocity = velocity;
		if (velocity.magnitude != 0)
		{
			Rotate(velocity.normalized);
		}
	}

	private void Rotate(Vector2 targetDir)
	{
		var forward = bubbleTransform.up;
		var angle = Vector3.SignedAngle(targetDir, forward, Vector3.forward);
		// Angles within 20 degrees give no turn. Beyond that each call turns at most 0.2 degrees,
		// e.g. 30 degrees off gives 0.1.
		var z = Mathf.Min(maxRotate, Mathf.Max(Mathf.Abs(angle) - maxRotate, 0));
		z *= 0.01f;
		z *= Mathf.Sign(angle);
		z += bubbleTransform.eulerAngles.z;
		bubbleTransform.DORotate(new Vector3(0, 0, z), 0.1f);
	}

	private void OnValidate()
	{
	}

	public static void Make(Vector3 pos, int num, float sizeWeight = 0, float randomX = 0, float randomY = 0,
		float randomZ = 0)
	{
	}
}
