using UnityEngine;

/// <summary>
/// Fish body under 2D physics, with its capsule collider, rigidbody and sprite assigned as fields.
/// </summary>
public class DeadFish : MonoBehaviour
{
	public void SetFish(Fish.Info info)
	{
	}

	public void SetToNoGravity()
	{
	}

	private void OnCollisionEnter2D(Collision2D other)
	{
	}

	private void OnValidate()
	{
	}

	public Transform myTransform;

	public CapsuleCollider2D myCollider;

	public SpriteRenderer spriteRenderer;

	public Rigidbody2D myRigidbody;

	private bool isDrop;

	public int level;

	public GameObject srcFishObject;

	public bool finDeadFish;

	public GameObject fishObject;

	public Transform wayPointTr;

	public bool wayDest;

	public bool isLanding;

	public Transform viewDeadFishTr;

	public float distance;

	public float moveSpeed;
}
