/*
 * Pairs one AquariumFishEmotion with its sprites, as a serializable struct whose public fields
 * Unity can store.
 */
using System;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000088")]
[Serializable]
public struct EmotionSpriteKeyValuePair
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x400021E")]
	public AquariumFishEmotion Key;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x400021F")]
	public Sprite[] Value;
}
