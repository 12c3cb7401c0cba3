using System;
using Il2CppDummyDll;

[Token(Token = "0x2000078")]
[Serializable]
public struct FlockAgentData
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x40001EE")]
	public float maxCheckNeighborRadius;

	[FieldOffset(Offset = "0x4")]
	[Token(Token = "0x40001EF")]
	public float maxSpeed;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x40001F0")]
	public float maxSteeringForce;

	[FieldOffset(Offset = "0xC")]
	[Token(Token = "0x40001F1")]
	public float maxSeparationDistance;

	/// <summary>
	/// The three weights set how strongly separation, alignment and cohesion each pull the
	/// steering.
	/// </summary>
	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x40001F2")]
	public float seperationWeight;

	[FieldOffset(Offset = "0x14")]
	[Token(Token = "0x40001F3")]
	public float alignmentWeight;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x40001F4")]
	public float cohesionWeight;

	/// <summary>
	/// Half of the view cone, in degrees.
	/// </summary>
	[FieldOffset(Offset = "0x1C")]
	[Token(Token = "0x40001F5")]
	public float viewHalfAngleDegree;

	public float MaxSpeed => maxSpeed;

	public float MaxSteerForce => maxSteeringForce;

	public float NeighborhoodDist => maxCheckNeighborRadius;

	/// <summary>
	/// Steering tuning, in frames of look-ahead and distances in multiples of MaxSpeed.
	/// </summary>
	public float VelocityLookAheadFrames;

	public float RaylookAheadFrames;

	public float MinSpeedForward;

	public float SlowDist;

	public float HalfDist;

	public float VelocitySlowSpeedRatio;

	public bool FlipX;

	public Bounds2D TargetBound;

	/// <summary>
	/// The area the agent keeps to: x from xwMin to xwMax, y from yhMin to yhMax.
	/// </summary>
	[Serializable]
	public struct Bounds2D
	{
		public float xwMin;
		public float xwMax;
		public float yhMin;
		public float yhMax;
	}
}
