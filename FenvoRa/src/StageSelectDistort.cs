/*
 * Holds a serialized Image reference; Awake and Start do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectDistort : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
	}

	[SerializeField]
	private Image _image;
}
