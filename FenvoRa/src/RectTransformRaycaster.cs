/*
 * A Graphic that builds no mesh and refreshes no material, so it draws nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RectTransformRaycaster : Graphic
{
	protected override void UpdateMaterial()
	{
	}

	protected override void UpdateGeometry()
	{
	}

	public override void SetMaterialDirty()
	{
	}

	public override void SetVerticesDirty()
	{
	}
}
