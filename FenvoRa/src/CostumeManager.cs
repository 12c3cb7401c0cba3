/*
 * Holds the table of purchasable costumes and loads their sprites and materials from Resources.
 * Awake registers the component as the static instance and fills costumeInfoDic with six entries
 * keyed by costume type; when the saved costume is retro, it also marks the first possession slot
 * as unlocked. The loaders build paths of the form GamePlay/Characters/<folder>/<name>. Types
 * absent from the table, such as retro, either fall back to the retro folder or leave the target
 * untouched, depending on the method.
 */
using System;
using System.Collections.Generic;
using MyBox;
using UnityEngine;
using UnityEngine.UI;

public class CostumeManager : MonoBehaviour
{
	/// <summary>
	/// Returns whatever the last Awake assigned; this is null before any CostumeManager has
	/// awakened.
	/// </summary>
	public static CostumeManager instance
	{
		get
		{
			return CostumeManager._instance;
		}
	}

	private void Awake()
	{
		CostumeManager._instance = this;
		// Each entry pairs a Resources folder name with text ids and a price. Dictionary.Add
		// throws on a repeated key, so the keys must stay unique and Awake cannot refill the same
		// dictionary.
		this.costumeInfoDic.Add(E.CostumeType.Melle, new CostumeManager.Info
		{
			filename = "melle",
			name_id = 563,
			desc_id = 582,
			skill_name_id = 564,
			skill_desc_id = 586,
			price = 30000
		});
		this.costumeInfoDic.Add(E.CostumeType.Machine, new CostumeManager.Info
		{
			filename = "machine",
			name_id = 587,
			desc_id = 588,
			skill_name_id = 589,
			skill_desc_id = 590,
			price = 60000
		});
		this.costumeInfoDic.Add(E.CostumeType.Knight, new CostumeManager.Info
		{
			filename = "knight",
			name_id = 565,
			desc_id = 583,
			skill_name_id = 566,
			skill_desc_id = 587,
			price = 90000
		});
		this.costumeInfoDic.Add(E.CostumeType.Magician, new CostumeManager.Info
		{
			filename = "magician",
			name_id = 531,
			desc_id = 537,
			skill_name_id = 532,
			skill_desc_id = 538,
			price = 120000
		});
		this.costumeInfoDic.Add(E.CostumeType.Thief, new CostumeManager.Info
		{
			filename = "thief",
			name_id = 567,
			desc_id = 584,
			skill_name_id = 568,
			skill_desc_id = 588,
			price = 150000
		});
		this.costumeInfoDic.Add(E.CostumeType.Devil, new CostumeManager.Info
		{
			filename = "devil",
			name_id = 533,
			desc_id = 539,
			skill_name_id = 554,
			skill_desc_id = 561,
			price = 200000
		});
		// When the saved current costume is retro, this sets index 0 of the unlocked list to true
		// and sets the possession data's current costume to 0.
		if (PrefsRoot.current.userData.currentCostumeType == E.CostumeType.retro)
		{
			PrefsRoot.current.possessionCostumeData.unlockedList[0] = true;
			PrefsRoot.current.possessionCostumeData.currentCostumeType = 0;
		}
	}

	/// <summary>
	/// Returns the registered costume's price, not a sprite; unknown types such as retro give 0.
	/// </summary>
	public int GetCostumesprite(E.CostumeType type)
	{
		if (this.costumeInfoDic.ContainsKey(type))
		{
			return this.costumeInfoDic[type].price;
		}
		return 0;
	}

	/// <summary>
	/// Leaves the sprite unchanged for unregistered types; for example, Knight with name "run"
	/// loads GamePlay/Characters/knight/run.
	/// </summary>
	public void SetCostumeSprite(E.CostumeType type, SpriteRenderer sprite, string name)
	{
		if (this.costumeInfoDic.ContainsKey(type))
		{
			sprite.sprite = Resources.Load<Sprite>("GamePlay/Characters/" + this.costumeInfoDic[type].filename + "/" + name);
		}
	}

	public void SetCostumeImage(E.CostumeType type, Image image, string name)
	{
		if (this.costumeInfoDic.ContainsKey(type))
		{
			image.sprite = Resources.Load<Sprite>("GamePlay/Characters/" + this.costumeInfoDic[type].filename + "/" + name);
		}
		else
		{
			// Unregistered types load from the folder named by the retro enum's text.
			image.sprite = Resources.Load<Sprite>("GamePlay/Characters/" + E.CostumeType.retro.ToString() + "/" + name);
		}
	}

	/// <summary>
	/// The body sprite comes from GetBodyIdleSprite and the arm from the idle_arm asset; the arm is
	/// hidden in the Dead and Transport states. Unregistered types leave both renderers untouched.
	/// </summary>
	public void SetCostumeGroupSprite(E.CostumeType type, SpriteRenderer sprite_body, SpriteRenderer sprite_arm, E.PlayerState state)
	{
		if (this.costumeInfoDic.ContainsKey(type))
		{
			sprite_body.sprite = CostumeManager.GetBodyIdleSprite(type);
			sprite_arm.sprite = Resources.Load<Sprite>("GamePlay/Characters/" + this.costumeInfoDic[type].filename + "/idle_arm");
			sprite_arm.enabled = true;
			if (state == E.PlayerState.Dead || state == E.PlayerState.Transport)
			{
				sprite_arm.enabled = false;
			}
		}
	}

	/// <summary>
	/// Uses the enum name, not Info.filename, as the folder, so Knight loads
	/// GamePlay/Characters/Knight/03. The idle_body result is kept only for types that the switch
	/// does not cover.
	/// </summary>
	public static Sprite GetBodyIdleSprite(E.CostumeType type)
	{
		Sprite result = Resources.Load<Sprite>("GamePlay/Characters/" + type.ToString() + "/idle_body");
		switch (type)
		{
		case E.CostumeType.retro:
			result = Resources.Load<Sprite>("GamePlay/Characters/" + type.ToString() + "/ninja_idle");
			break;
		case E.CostumeType.Melle:
		case E.CostumeType.Machine:
		case E.CostumeType.Knight:
		case E.CostumeType.Magician:
			result = Resources.Load<Sprite>("GamePlay/Characters/" + type.ToString() + "/03");
			break;
		case E.CostumeType.Thief:
			result = Resources.Load<Sprite>("GamePlay/Characters/" + type.ToString() + "/idle_02");
			break;
		case E.CostumeType.Devil:
			result = Resources.Load<Sprite>("GamePlay/Characters/" + type.ToString() + "/idle_01");
			break;
		}
		return result;
	}

	/// <summary>
	/// Returns null for unregistered types, so callers get no material for retro.
	/// </summary>
	public Material GetCostumUiColorShiftMaterial(E.CostumeType type)
	{
		if (this.costumeInfoDic.ContainsKey(type))
		{
			return Resources.Load<Material>("Materials/mat_ui_" + type.ToString());
		}
		return null;
	}

	/// <summary>
	/// Same lookup as SetCostumeSprite, but unregistered types fall back to the retro folder
	/// instead of leaving the sprite unchanged.
	/// </summary>
	public void SetCostumePartSprite(E.CostumeType type, SpriteRenderer sprite, string name)
	{
		if (!this.costumeInfoDic.ContainsKey(type))
		{
			sprite.sprite = Resources.Load<Sprite>("GamePlay/Characters/" + E.CostumeType.retro.ToString() + "/" + name);
			return;
		}
		sprite.sprite = Resources.Load<Sprite>("GamePlay/Characters/" + this.costumeInfoDic[type].filename + "/" + name);
	}

	private static CostumeManager _instance;

	public Dictionary<E.CostumeType, CostumeManager.Info> costumeInfoDic = new Dictionary<E.CostumeType, CostumeManager.Info>();

	/// <summary>
	/// One costume row, usable as a SQLite table; Awake leaves id and enabled at their defaults.
	/// </summary>
	[Serializable]
	[SQLite.Table("CostumeInfoTable")]
	public class Info
	{
		public string filename;

		public int name_id;

		public int desc_id;

		public int skill_name_id;

		public int skill_desc_id;

		public int price;

		public int id;

		/// <summary>
		/// An Enable value.
		/// </summary>
		public int enabled;

		/// <summary>
		/// Resolves the display name by passing name_id to Global.GetText.
		/// </summary>
		public string name_text
		{
			get { return Global.GetText(name_id); }
		}

		/// <summary>
		/// Returns filename, the same folder name the sprite loaders use.
		/// </summary>
		public string bodyImageText
		{
			get { return filename; }
		}
	}

	public enum Enable
	{
		NONE,
		ALWAYS
	}
}
