using System.Collections;
using UnityEngine;

/// <summary>
/// Audio names below are asset keys passed to the sound system, so renaming an asset requires
/// changing the constant.
/// </summary>
public class AquariumSoundPlayer : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnDestroy()
	{
	}

	private void PlayBgm()
	{
	}

	public void PlayAquaPutSound()
	{
	}

	/// <summary>
	/// Default fade time is 0.3 seconds, shorter than the 1 second used when returning to play
	/// mode.
	/// </summary>
	public void SetToEditMode(float moveTime = 0.3f)
	{
	}

	private IEnumerator PlayBubbleRoutine()
	{
		return null;
	}

	private IEnumerator SetAmbientPitchRoutine()
	{
		return null;
	}

	/// <summary>
	/// Default fade time is 1 second.
	/// </summary>
	internal void SetToPlayMode(float moveTime = 1f)
	{
	}

	private const string BGM_FILE = "bgm_aquarium";

	private const string AMBIENT_FILE = "amb_aqua_underwater";

	private const string BUBBLE_FILE = "amb_aqua_bubble";

	/// <summary>
	/// Home music key, kept separate from the aquarium music key.
	/// </summary>
	private const string BGM_HOME = "bgm_home";

	private const string PUT_SFX = "sfx_fish_put";
}
