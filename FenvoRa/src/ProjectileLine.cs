/*
 * Animates four trail sprites along a three-point path that rises from this object by an offset
 * and then heads to the camera's or arrow head's x, restarting whenever the last sprite reaches
 * the arrow head. StartTrace rebuilds the shared points array through TraceLine, and LineVisible
 * launches one staggered coroutine per sprite that tweens its path and its fade.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using DG.Tweening;

public class ProjectileLine : MonoBehaviour
{
	public Transform myTransform;
	// 라인 포인트 값 배열
	private Vector3[] points;
	// 표시할 스프라이트 Transform
	public Transform[] spriteTransforms;
	// Y값
	private float offsetY = 100f;
	// 화살표 양 끝 View_ArrowHead_Point
	public Transform arrowHeadTransform;
	private bool isFinity = false;

	private void Awake()
	{
		points = new Vector3[4];
		for (int i = 0; i < 4; i++)
		{
			spriteTransforms[i].gameObject.SetActive(true);
		}

		for (int j = 0; j < 4; j++)
		{
			Transform t = spriteTransforms[j];
			SpriteRenderer spirteRenderer = t.GetComponent<SpriteRenderer>();
			Color color = spirteRenderer.color;
			// Alpha falls by thirds: sprites 0 to 3 get 1, 0.67, 0.33 and 0.
			color.a = 1f - j / 3f;
			spirteRenderer.color = color;
		}
		StartTrace();
	}

	private void Update()
	{
		// EndArrowPoint에 도달할 때 초기화
		points[3] = spriteTransforms[3].position;
		if (points[3] != null && arrowHeadTransform != null)
		{
			if (Vector3.Distance(points[3], arrowHeadTransform.position) < 0.01f)
			{
				// EndTrace kills the old tweens and coroutines first so the new trace does not
				// stack on them; the restart uses default arguments, so it goes back to unlimited
				// mode with zero offset.
				EndTrace();
				StartTrace();
			}
		}
	}

	/// <summary>
	/// 궤적 시작
	/// </summary>
	/// <param name="finity"> 화살표 끝점까지만 진행할지 여부 </param>
	public void StartTrace(float offset = 0f, bool finity = false)
	{
		this.isFinity = finity;
		this.offsetY = offset;
		TraceLine(myTransform.position, this.offsetY);
		LineVisible();
	}

	public void EndTrace()
	{
		for (int i = 0; i < 4; i++)
		{
			spriteTransforms[i].gameObject.SetActive(true);
			spriteTransforms[i].DOKill();
			spriteTransforms[i].GetComponent<SpriteRenderer>().DOKill();
		}

		StopAllCoroutines();
	}

	public void TraceLine(Vector3 pos, float up)
	{
		points[0] = pos;
		Vector3 endPoint;
		if (isFinity)
		{
			endPoint = arrowHeadTransform.position;
		}
		else
		{
			/// 만나는 시점
			endPoint = Camera.main.transform.position;
		}

		/// offset
		points[1] = new Vector3(0, up, 0) + points[0];
		// The end point keeps only the target's x; y is 0 and z is fixed at -10.
		points[2] = new Vector3(endPoint.x, 0, -10f);

		for (int i = 0; i < spriteTransforms.Length; i++)
		{
			spriteTransforms[i].transform.localPosition = points[0];
		}
	}

	public void LineVisible()
	{
		//arrow는 목표까지 도달하면 Update에서 다시 초기화됨
		for (int i = 0; i < 4; i++)
		{
			Transform t = spriteTransforms[i];
			StartCoroutine(MoveSprite(t, i));
		}
	}

	private IEnumerator MoveSprite(Transform tf, int idx)
	{
		// 이동 시간(speed)과 생성 간격(conveyTime)은 자유롭게 조절하면 됨
		float conveyTime = 0.05f * (idx + 1);

		// Starts are staggered by 0.05 s per index: 0.05, 0.10, 0.15 and 0.20 s for sprites 0 to
		// 3.
		yield return new WaitForSeconds(conveyTime);

		Vector3 startPoint = points[0];
		Vector3 endPoint = points[2];
		Vector3 pos1 = points[1];
		Vector3 pos2 = points[2];

		float moveTime = 0.7f;

		SoundManager.Play("FishWorm");

		if (isFinity)
		{
			tf.DOLocalPath(new Vector3[] {
			startPoint,
			pos1,
			pos2
		}, moveTime).SetEase(Ease.Linear);
		}
		else
		{
			// 제한이 없으면 지속해서 움직임
			// 도달 후 다음 경로 패스 생성
			tf.DOLocalPath(new Vector3[] {
			startPoint,
			pos1,
			pos2
		}, moveTime, PathType.CatmullRom).SetEase(Ease.OutSine).SetLoops(3, LoopType.Incremental).OnComplete(delegate
		{
			// After the three incremental loops, the bend point is rebuilt from the current origin
			// and offset.
			points[1] = new Vector3(0, offsetY, 0) + points[0];
			points[2] = pos2;
		});
		}

		Color startColor = tf.GetComponent<SpriteRenderer>().color;
		startColor.a = 1f - idx / 3f;
		tf.GetComponent<SpriteRenderer>().color = startColor;
		// Fades to 0 over the same 0.7 s as the path, then snaps the sprite back to the origin.
		tf.GetComponent<SpriteRenderer>().DOFade(0f, moveTime).SetEase(Ease.Linear).OnComplete(delegate
		{
			tf.transform.localPosition = points[0];
		});
	}

	public Vector3 GetPointAtTime(Vector3 startPos, Vector3 endPos, Vector3 p1, Vector3 p2, float t)
	{
		// Cubic Bézier: t=0 gives startPos, t=1 gives endPos, and t=0.5 gives (startPos + 3·p1 +
		// 3·p2 + endPos)/8.
		var u = 1 - t;
		var tt = t * t;
		var uu = u * u;
		var uuu = uu * u;
		var ttt = tt * t;

		var p = uuu * startPos; //first term
		p += 3 * uu * t * p1; //second term
		p += 3 * u * tt * p2; //third term
		p += ttt * endPos; //fourth term

		return p;
	}

	private void OnValidate()
	{
		this.myTransform = base.transform;
	}
}
