using UnityEngine;

/// <summary>
/// Gun that keeps no spread state: it fires where it is aimed.
/// </summary>
public class DefaultHarpoonGun : HarpoonGun
{
	public override float GetCurrentAccuracyRange()
	{
		return 0f;
	}

	public override Vector2 GetRealTargetDir(Vector2 aimedDir)
	{
		return aimedDir;
	}

	public override void SetVisible(bool show)
	{
		bodySpriteRenderer.enabled = show;
	}
}
