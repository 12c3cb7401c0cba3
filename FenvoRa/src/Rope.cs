/*
 * Simulates a 2D rope as a list of nodes stepped Verlet-style, with each node keeping its last
 * position in ox/oy, and draws it through a LineRenderer. Init builds the node list in RopeData
 * from the Setting values. Each frame Update runs LineUpdate, which steps the nodes, pins the
 * first node to the head pivot and draws the last toward a target or a Platform hit, and then
 * LineDraw copies the node positions into the renderer. SetLerp and SetRopeLength change the
 * lengths those steps read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

public class Rope : MonoBehaviour
{
	public void Init([Optional][DefaultParameterValue(1)] int _nodeCount, [Optional] Transform _target, float _spacing = 0.3f)
	{
		// Two passes run and each replaces _ropeData, so the list left in place is the second: 100
		// times round(length / spacing) nodes, headed by the object named RopePivot, or by this
		// transform when the set length is 0 or less.
		for (int i = 0; i < 2; i++)
		{
			int countFactor = ((i == 0) ? _nodeCount : (_nodeCount = 100));
			List<Node> nodeList = new List<Node>();
			Transform headPivot = ((i == 0) ? null : ((_setting.length <= 0f) ? base.transform : GameObject.Find("RopePivot").transform));
			this._ropeData = new RopeData();
			// Example: length 3 and spacing 0.3 round to 10, so with the default count of 1 the
			// first pass builds 10 nodes and the second 100 × 10.
			_nodeCount = countFactor * Mathf.RoundToInt(_setting.length / _spacing);
			this._ropeData.headPivot = headPivot;
			this._ropeData.isFixed = true;
			Node item = new Node();
			if (_target)
			{
				item.x = _target.position.x;
				item.y = _target.position.y;
				item.vx = 0f;
				item.vy = 0f;
				nodeList.Add(item);
			}
			else if (headPivot)
			{
				item.x = headPivot.position.x;
				item.y = headPivot.position.y;
				item.vx = 0f;
				item.vy = 0f;
				nodeList.Add(item);
			}
			for (int j = 0; j < _nodeCount; j++)
			{
				item = new Node();
				// The two ends, or every node when there are 3 or fewer, start on the target; the
				// rest start on the head pivot, and a node with neither is not added.
				if ((j == 0 || j == _nodeCount - 1 || _nodeCount <= 3) && _target)
				{
					item.x = _target.position.x;
					item.y = _target.position.y;
					item.vx = 0f;
					item.vy = 0f;
					nodeList.Add(item);
				}
				else if (headPivot)
				{
					item.x = headPivot.position.x;
					item.y = headPivot.position.y;
					item.vx = 0f;
					item.vy = 0f;
					nodeList.Add(item);
				}
			}
			this._ropeData.nodes = nodeList;
			switch (i)
			{
			case 0:
				this._ropeData.spacing = _spacing;
				break;
			case 1:
				// Spacing becomes 3 divided by the factor, 0.03 for 100.
				this._ropeData.spacing = 3f / countFactor;
				break;
			}
		}
	}

	private void Update()
	{
		this.LineUpdate();
		this.LineDraw();
	}

	public void LineUpdate()
	{
		RaycastHit2D hit = default(RaycastHit2D);
		for (int i = 0; i < 2; i++)
		{
			Rope.RopeData ropeData = ((i == 0) ? this._ropeData : this._ropeData);
			// A released rope lets go of its target and the flag is cleared, so from this frame
			// the rope counts as fixed.
			if (this.target && ropeData.isRelease)
			{
				this.target = null;
				ropeData.isRelease = false;
			}
			ropeData.isFixed = this.target == null;
			Rope.Setting setting = this._setting;
			ropeData.Update(setting.radius, setting.length, setting.friction, setting.wind, setting.gravity);
			// Without a head pivot the node step still runs, but nothing is pinned.
			if (!ropeData.headPivot)
			{
				continue;
			}
			ropeData.Move(ropeData.headPivot.position);
			if (ropeData.isFixed)
			{
				// The ray runs from the second node toward the line's first point as drawn last
				// frame, slightly longer than the rope; only Platform colliders stop it, and a hit
				// draws the end there.
				Vector2 firstPoint = this.lineRenderer.GetPosition(0);
				hit = Physics2D.Raycast(ropeData.nodes[1].GetVec(), firstPoint - ropeData.nodes[1].GetVec(), setting.length + 0.1f, LayerMask.GetMask(new string[]
				{
					"Platform"
				}));
				if (ropeData.isFixed && hit)
				{
					ropeData.Move(ropeData.headPivot.position, hit.point);
				}
			}
			ropeData.Move(ropeData.headPivot.position);
			// With a target, the last node is drawn toward it after the plain head-pivot pin.
			if (!ropeData.isFixed && this.target)
			{
				ropeData.Move(ropeData.headPivot.position, this.target.position);
			}
		}
	}

	public void LineDraw()
	{
		this.lineRenderer.positionCount = this._ropeData.nodes.Count;
		for (int i = 0; i < this.lineRenderer.positionCount; i++)
		{
			// Keeps the renderer's own z so the rope stays at its depth.
			this.lineRenderer.SetPosition(i, new Vector3(this._ropeData.nodes[i].x, this._ropeData.nodes[i].y, this.lineRenderer.transform.position.z));
		}
	}

	private void OnValidate()
	{
		// In the editor, snaps the first and second-to-last drawn points onto the target; at least
		// two positions are needed, since the second-to-last one is written.
		if (!this.target || !this.lineRenderer || this.lineRenderer.positionCount < 2)
		{
			return;
		}
		this.lineRenderer.SetPosition(0, this.target.position);
		this.lineRenderer.SetPosition(this.lineRenderer.positionCount - 2, this.target.position);
	}

	public Rope.RopeData _ropeData;

	public Rope.Setting _setting;

	public Transform target;

	public LineRenderer lineRenderer;

	[Serializable]
	public class RopeData
	{
		public void Move(Vector2 _startPosition)
		{
			// With no end given, the end is drawn toward the current first node.
			this.Move(_startPosition, this.nodes[0].GetVec());
		}

		public void Move(Vector2 _startPosition, Vector2 _endPosition)
		{
			Node first = this.nodes[0];
			Node second = this.nodes[1];
			Node beforeLast = this.nodes[this.nodes.Count - 2];
			Node last = this.nodes[this.nodes.Count - 1];
			// Each end node moves by at most length / node count minus a small margin: length 3
			// with 10 nodes gives a step of 0.2999. The second node moves from the second-to-last
			// node toward the rope point nearest the start, and the last node from the rope point
			// nearest the end toward the second-to-last node.
			second.SetPos(Vector2.MoveTowards(beforeLast.GetVec(), this.GetNearRopePosition(_startPosition), this.length / this.nodes.Count - 0.0001f));
			first.SetPos(_startPosition);
			last.SetPos(Vector2.MoveTowards(this.GetNearRopePosition(_endPosition), beforeLast.GetVec(), this.length / this.nodes.Count - 0.0001f));
		}

		public Vector2 GetNearRopePosition(Vector2 pos)
		{
			float minDistance = float.MaxValue;
			int nearestIndex = 0;
			// Each segment is stretched about its midpoint to the rope's full length and scored by
			// the summed distance from pos to the two stretched ends; the lowest sum marks the
			// segment pos lies closest along, and its far node is kept.
			for (int i = 0; i < this.nodes.Count - 1; i++)
			{
				Vector2 current = this.nodes[i].GetVec();
				Vector2 next = this.nodes[i + 1].GetVec();
				Vector2 middle = Vector2.Lerp(current, next, 0.5f);
				Vector2 endA = middle + (current - next).normalized * (this.length / 2f);
				Vector2 endB = middle - (current - next).normalized * (this.length / 2f);
				float distance = Vector2.Distance(pos, endA) + Vector2.Distance(pos, endB);
				if (minDistance > distance)
				{
					minDistance = distance;
					nearestIndex = i + 1;
				}
			}
			// The last node, or node 0 of a single-node list, is returned as is, because there is
			// no node on both sides of it.
			if (nearestIndex >= this.nodes.Count - 1 || nearestIndex < 1)
			{
				return this.nodes[nearestIndex].GetVec();
			}
			Vector2 previous = this.nodes[nearestIndex - 1].GetVec();
			Vector2 nearest = this.nodes[nearestIndex].GetVec();
			Vector2 following = this.nodes[nearestIndex + 1].GetVec();
			Vector2 nearPrevious = this.NearPosition(previous, nearest, pos, nearestIndex);
			Vector2 nearFollowing = this.NearPosition(following, nearest, pos, nearestIndex + 1);
			// Of the two candidate points, the one nearer the chosen node wins; equal points are
			// returned directly.
			if (nearPrevious.Equals(nearFollowing))
			{
				return nearPrevious;
			}
			if (Vector2.Distance(nearest, nearPrevious) < Vector2.Distance(nearest, nearFollowing))
			{
				return nearPrevious;
			}
			return nearFollowing;
		}

		private Vector2 NearPosition(Vector2 a, Vector2 b, Vector2 c, int idx)
		{
			float distanceB = (b - c).magnitude;
			float segmentLength = Vector2.Distance(a, b);
			// Lerp clamps t to 0..1, so c on b gives a, and c half a segment or more from b gives
			// b. Example: a (0,0), b (2,0), c 0.5 from b gives t 0.5 and (1,0).
			return Vector2.Lerp(a, b, distanceB / (segmentLength / 2f));
		}

		/// <summary>
		/// Steps the nodes from first to last: velocity is x − ox plus gravity and wind, scaled by
		/// friction, then averaged with the neighbors' positions before the node is placed.
		/// </summary>
		public void DefaultUpdate(float _radius, float _length, float _friction, float _wind, float _gravity)
		{
			if (this.isRelease)
			{
				return;
			}
			for (int i = 0; i < this.nodes.Count; i++)
			{
				Node node = this.nodes[i];
				Node previous = ((i > 0) ? this.nodes[i - 1] : null);
				Node next = ((i < this.nodes.Count - 1) ? this.nodes[i + 1] : null);
				node.vx = node.x - node.ox;
				node.vy = node.y - node.oy;
				node.vy += _gravity;
				node.vx += _wind;
				node.vx *= _friction;
				node.vy *= _friction;
				node.ox = node.x;
				node.oy = node.y;
				if (previous != null)
				{
					node.vx += previous.x;
					node.vy += previous.y;
				}
				if (next != null)
				{
					node.vx += next.x;
					node.vy += next.y;
				}
				if (previous != null || next != null)
				{
					node.vx /= ((previous != null && next != null) ? 3f : 2f);
					node.vy /= ((previous != null && next != null) ? 3f : 2f);
				}
				// Node 0 follows the head pivot, or without one traces a circle of _radius offset
				// by its averaged value, at 5 radians a second, about one turn every 1.26 seconds.
				if (i == 0 && this.headPivot)
				{
					node.x = this.headPivot.position.x;
					node.y = this.headPivot.position.y;
				}
				else if (i == 0)
				{
					node.x = _radius * Mathf.Sin(Time.realtimeSinceStartup * 5f) + node.vx;
					node.y = _radius * Mathf.Cos(Time.realtimeSinceStartup * 5f) + node.vy;
				}
				else
				{
					if (previous != null)
					{
						float distance = new Vector2(node.vx - previous.x, node.vy - previous.y).magnitude;
						// Past the spacing, each axis of the direction from the previous node is
						// limited to _length × deltaTime; within the spacing, the limit is 1.
						float limit = ((distance > this.spacing) ? (_length * Time.deltaTime) : 1f);
						node.x = node.vx + Mathf.Clamp((node.vx - previous.x) / distance, -limit, limit) * this.spacing;
						node.y = node.vy + Mathf.Clamp((node.vy - previous.y) / distance, -limit, limit) * this.spacing;
					}
					// Without a head pivot the last node closes onto node 0.
					if (i == this.nodes.Count - 1 && !this.headPivot)
					{
						node.x = this.nodes[0].x;
						node.y = this.nodes[0].y;
					}
				}
			}
		}

		public void Update(float _radius, float _length, float _friction, float _wind, float _gravity)
		{
			if (this.isRelease)
			{
				return;
			}
			// From here on, _length is a per-frame step multiplier.
			_length *= Time.deltaTime;
			int index = this.nodes.Count - 1;
			float damping = _friction * 0.995f;
			// Wind is shared over the interior nodes: wind 1 with 12 nodes adds 0.1 to each.
			// Max(1, …) keeps lists of 3 or fewer from dividing by 0 or less.
			float windPerNode = _wind / Mathf.Max(1f, (float)(this.nodes.Count - 2));
			// Walks from the last node to node 0, so each node reads its previous-index neighbor
			// from last frame and its next-index neighbor already moved this frame.
			while (index >= 0)
			{
				Node node = this.nodes[index];
				Node previous = ((index > 0) ? this.nodes[index - 1] : null);
				Node next = ((index < this.nodes.Count - 1) ? this.nodes[index + 1] : null);
				// Node 0 is pinned to the head pivot with no velocity and skips the physics.
				if (this.headPivot && index == 0)
				{
					node.x = this.headPivot.position.x;
					node.y = this.headPivot.position.y;
					node.vx = 0f;
					node.vy = 0f;
					index--;
					continue;
				}
				// The move since the last frame, damped by friction × 0.995, plus wind and
				// gravity, advances the node.
				float dx = node.x - node.ox;
				float dy = node.y - node.oy;
				dx *= damping;
				dy *= damping;
				dx += windPerNode;
				dy += _gravity;
				node.ox = node.x;
				node.oy = node.y;
				node.x = node.x + dx * _length;
				node.y = node.y + dy * _length;
				if (previous != null)
				{
					node.vx += previous.x;
					node.vy += previous.y;
				}
				if (next != null)
				{
					node.vx += next.x;
					node.vy += next.y;
				}
				if (previous != null || next != null)
				{
					node.vx /= ((previous != null && next != null) ? 3f : 2f);
					node.vy /= ((previous != null && next != null) ? 3f : 2f);
				}
				// The last node is held on node 0 with zero velocity before the spacing step
				// places it.
				if (index == this.nodes.Count - 1)
				{
					node.x = this.nodes[0].x;
					node.y = this.nodes[0].y;
					node.vx = 0f;
					node.vy = 0f;
				}
				if (previous != null)
				{
					float distance = new Vector2(node.vx - previous.x, node.vy - previous.y).magnitude;
					// Here _length is already length × deltaTime, so length 3 at deltaTime 0.02
					// gives a limit of (100 + 6) × 0.02 = 2.12 past the spacing.
					float limit = ((distance > this.spacing) ? ((100f + _length * 100f) * Time.deltaTime) : 1f);
					node.x = node.vx + Mathf.Clamp((node.vx - previous.x) / distance, -limit, limit) * this.spacing;
					node.y = node.vy + Mathf.Clamp((node.vy - previous.y) / distance, -limit, limit) * this.spacing;
				}
				index--;
			}
		}

		public List<Rope.Node> nodes;

		/// <summary>
		/// The transform node 0 is pinned to; when it is null, the first node is not pinned.
		/// </summary>
		public Transform headPivot;

		/// <summary>
		/// When set, the node steps do nothing and LineUpdate drops the target.
		/// </summary>
		public bool isRelease;

		/// <summary>
		/// True while there is no target; turns on the Platform raycast.
		/// </summary>
		public bool isFixed;

		/// <summary>
		/// The length used for the end step and the segment scoring; SetLerp sets it.
		/// </summary>
		public float length;

		public float radius;

		/// <summary>
		/// Rest distance between neighboring nodes.
		/// </summary>
		public float spacing;

		public float friction;
	}

	[Serializable]
	public class Node
	{
		public Vector2 GetVec()
		{
			return new Vector2(this.x, this.y);
		}

		public void SetPos(Vector2 pos)
		{
			this.x = pos.x;
			this.y = pos.y;
		}

		public float x;

		public float y;

		/// <summary>
		/// Position from the last step; x − ox is the node's velocity.
		/// </summary>
		public float ox;

		public float oy;

		/// <summary>
		/// Working values that the steps average with the neighbors' positions before placing the
		/// node.
		/// </summary>
		public float vx;

		public float vy;
	}

	[Serializable]
	public class Setting
	{
		/// <summary>
		/// Init reads it for the node count, Update scales it by deltaTime into the step
		/// multiplier, and the raycast uses it for its distance.
		/// </summary>
		public float length;

		/// <summary>
		/// Radius of the circle node 0 traces in DefaultUpdate when there is no head pivot.
		/// </summary>
		public float radius;

		/// <summary>
		/// Added to each node's y velocity every step.
		/// </summary>
		public float gravity;

		public float wind;

		/// <summary>
		/// Multiplies each node's velocity every step; 1 keeps it and 0 stops it.
		/// </summary>
		public float friction;

		public float thickness;
	}

	/// <summary>
	/// The stretched line sprite; its x scale is the rope's drawn length.
	/// </summary>
	public Transform mainLine;

	private bool _visible = true;

	private float _ropeVelocity;

	/// <summary>
	/// The head pivot when one is set, otherwise this object; End likewise falls back from the
	/// target.
	/// </summary>
	public Transform Start
	{
		get
		{
			if (this._ropeData != null && this._ropeData.headPivot)
			{
				return this._ropeData.headPivot;
			}
			return base.transform;
		}
	}

	public Transform End
	{
		get
		{
			if (this.target)
			{
				return this.target;
			}
			return base.transform;
		}
	}

	public bool Visible
	{
		get
		{
			return this._visible;
		}
		set
		{
			// Toggles the renderer and the stretched line together; whichever is missing is
			// skipped.
			this._visible = value;
			if (this.lineRenderer)
			{
				this.lineRenderer.enabled = value;
			}
			if (this.mainLine)
			{
				this.mainLine.gameObject.SetActive(value);
			}
		}
	}

	public void SetRopeLength(float length)
	{
		// Init, the step multiplier and the raycast read this on their next run.
		this._setting.length = length;
		if (this.mainLine)
		{
			Vector3 scale = this.mainLine.localScale;
			scale.x = length;
			this.mainLine.localScale = scale;
		}
	}

	/// <summary>
	/// The speed the rope runs out and back at.
	/// </summary>
	public void SetRopeVelocity(float velocity)
	{
		this._ropeVelocity = velocity;
	}

	/// <summary>
	/// Pulls the rope in: 0 keeps its set length, 1 draws it in completely.
	/// </summary>
	public void SetLerp(float t)
	{
		if (this._ropeData != null)
		{
			// Example: a set length of 4 and t of 0.25 give 3; t outside 0..1 is clamped.
			this._ropeData.length = Mathf.Lerp(this._setting.length, 0f, Mathf.Clamp01(t));
		}
	}

	/// <summary>
	/// The joint that holds a caught object on the rope, added on first use.
	/// </summary>
	public DistanceJoint2D CheckAddPowerJoint()
	{
		DistanceJoint2D joint = base.gameObject.AddComponentIfMiss<DistanceJoint2D>();
		return joint;
	}

	/// <summary>
	/// The eyes a caught creature shows on the rope, and whether the rope holds one until its catch
	/// is complete.
	/// </summary>
	public Sprite _upEyeSprite;

	public Sprite _downEyeSprite;

	public bool catched;

	/// <summary>
	/// Clears the hold flag once the catch is complete.
	/// </summary>
	public void CatchedComplete()
	{
		catched = false;
	}
}
