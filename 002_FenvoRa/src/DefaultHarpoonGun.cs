using UnityEngine;

/// <summary>
/// Gun that keeps no spread state; it returns zero for accuracy range and a default direction.
/// </summary>
public class DefaultHarpoonGun : HarpoonGun
{
	public override float GetCurrentAccuracyRange()
	{
		return 0f;
	}

	public override Vector2 GetRealTargetDir(Vector2 aimedDir)
	{
		return default(Vector2);
	}

	public override void SetVisible(bool show)
	{
	}
}
