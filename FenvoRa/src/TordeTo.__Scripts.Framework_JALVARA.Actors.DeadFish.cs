using UnityEngine;

/// <summary>
/// Fish body under 2D physics, with its capsule collider, rigidbody and sprite assigned as fields.
/// </summary>
public class DeadFish : MonoBehaviour
{
	/// <summary>
	/// The caught fish's look, size and level; it falls from where it is made.
	/// </summary>
	public void SetFish(Fish.Info info)
	{
		level = info.level;
		spriteRenderer.sprite = ResourceManager.GetSprite(info.filename);
		myCollider.size = new Vector2(info.size_width, info.size_height);
		srcFishObject = Resources.Load<GameObject>(info.filename);
		isDrop = true;
	}

	public void SetToNoGravity()
	{
		myRigidbody.gravityScale = 0f;
		myRigidbody.velocity = Vector2.zero;
	}

	/// <summary>
	/// Landing on a wall, the bottom or another dead fish stops the fall there.
	/// </summary>
	private void OnCollisionEnter2D(Collision2D other)
	{
		if (isDrop == false)
			return;
		isDrop = false;
		SetToNoGravity();
		finDeadFish = true;
		MyUtill.Log("dead fish landed: " + srcFishObject.name + " on " + other.gameObject.name);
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
