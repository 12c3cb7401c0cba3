/*
 * Scrolls a cloud left by _xSpeed world units every frame and wraps it to _maxX once it passes
 * _minX, keeping its y and z.
 */
using UnityEngine;
public class TitleScrollCloud : MonoBehaviour
{
	[SerializeField]
	private float _minX;
	[SerializeField]
	private float _maxX;
	[SerializeField]
	private float _xSpeed;

	Vector3 _moveDiffVector;

    // 初期処理
	void Start()
	{  
		_moveDiffVector = new Vector3(_xSpeed, 0, 0);
	}

    // 更新処理
	void Update()
	{
		this.transform.position = this.transform.position - _moveDiffVector;
		if(this.transform.position.x < _minX) {
			this.transform.position = new Vector3(_maxX, this.transform.position.y, this.transform.position.z);
		}
	}
}
