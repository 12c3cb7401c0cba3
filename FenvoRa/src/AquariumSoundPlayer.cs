/*
 * Drives the aquarium's sound while this component lives. On Start it switches the background
 * music, loops an underwater ambient clip on its own AudioSource, and starts a coroutine that
 * plays a bubble effect every 3 to 6 seconds. Edit and play modes glide the ambient pitch to 0.8
 * or 1 over a given time. Destroying the component switches the music back to the home track.
 */
using System.Collections;
using UnityEngine;

public class AquariumSoundPlayer : MonoBehaviour
{
	private void Start()
	{
		PlayBgm();
		_ambientSource = gameObject.AddComponentIfMiss<AudioSource>();
		_ambientSource.clip = Resources.Load<AudioClip>(AMBIENT_FILE);
		_ambientSource.loop = true;
		_ambientSource.Play();
		StartCoroutine(PlayBubbleRoutine());
	}

	/// <summary>
	/// Leaving the aquarium brings the home music back.
	/// </summary>
	private void OnDestroy()
	{
		SoundManager.PlayBGM(Resources.Load<GameObject>(BGM_HOME));
	}

	private void PlayBgm()
	{
		SoundManager.PlayBGM(Resources.Load<GameObject>(BGM_FILE));
	}

	public void PlayAquaPutSound()
	{
		SoundManager.Play(PUT_SFX);
	}

	public void SetToEditMode(float moveTime = 0.3f)
	{
		SetAmbientPitch(EDIT_MODE_PITCH, moveTime);
	}

	private IEnumerator PlayBubbleRoutine()
	{
		while (true)
		{
			yield return new WaitForSeconds(Random.Range(3f, 6f));
			SoundManager.Play(BUBBLE_FILE);
		}
	}

	private IEnumerator SetAmbientPitchRoutine()
	{
		float from = _ambientSource.pitch;
		// Starting from the current pitch lets a new glide pick up where a stopped one left off;
		// from 1 toward 0.8 over 0.3 s, the pitch is 0.9 halfway through.
		for (float time = 0f; time < _pitchMoveTime; time += Time.deltaTime)
		{
			_ambientSource.pitch = Mathf.Lerp(from, _targetPitch, time / _pitchMoveTime);
			yield return null;
		}
		_ambientSource.pitch = _targetPitch;
	}

	internal void SetToPlayMode(float moveTime = 1f)
	{
		SetAmbientPitch(1f, moveTime);
	}

	private void SetAmbientPitch(float pitch, float moveTime)
	{
		_targetPitch = pitch;
		_pitchMoveTime = moveTime;
		if (_pitchRoutine != null)
		{
			// Stopping the running glide keeps two coroutines from fighting over the pitch.
			StopCoroutine(_pitchRoutine);
		}
		_pitchRoutine = StartCoroutine(SetAmbientPitchRoutine());
	}

	/// <summary>
	/// Edit mode lowers the underwater ambience.
	/// </summary>
	private const float EDIT_MODE_PITCH = 0.8f;

	private AudioSource _ambientSource;

	private float _targetPitch = 1f;

	private float _pitchMoveTime;

	private Coroutine _pitchRoutine;

	private const string BGM_FILE = "bgm_aquarium";

	private const string AMBIENT_FILE = "amb_aqua_underwater";

	private const string BUBBLE_FILE = "amb_aqua_bubble";

	private const string BGM_HOME = "bgm_home";

	private const string PUT_SFX = "sfx_fish_put";
}
