/*
 * Turns pointer drags into object spin and camera tilt every frame. While the pointer is held
 * inside a central screen region, the drag from the press point is normalized and tested against
 * eight directions in a fixed order. The first match spins ObjectToMove, tilts maincamera, or does
 * both, then returns. The drag length, kept in rotationTime, sets the spin speed, and after
 * release it runs down each frame so horizontal spin coasts to a stop.
 */
using UnityEngine;

public class VehicleSwipeController : MonoBehaviour
{
	public Transform ObjectToMove;
	public Transform maincamera;

	/// <summary>
	/// Drags shorter than this many screen pixels clear SwipeDirection and skip both rotation and
	/// coasting for that frame.
	/// </summary>
	public float MinSwipeLength = 5f;

	/// <summary>
	/// Camera tilt runs at turnSpeed / turnSpeedDivider = 0.5 degrees per second.
	/// </summary>
	float turnSpeed = 1f;
	float turnSpeedDivider = 2f;
	float camMaxHeight = 6.4f;
	float camMinHeight = 0.5f;

	Vector2 _firstPressPos;
	Vector2 _secondPressPos;
	Vector2 _currentSwipe;

	static class GetCardinalDirections
	{
		//basic directions
		public static readonly Vector2 None = new Vector2(0, 0);//exceptional
		public static readonly Vector2 Up = new Vector2(0, 1);
		public static readonly Vector2 Down = new Vector2(0, -1);
		public static readonly Vector2 Right = new Vector2(1, 0);
		public static readonly Vector2 Left = new Vector2(-1, 0);

		//intercardinal (diagonal) directions
		public static readonly Vector2 UpRight = new Vector2(1, 1);
		public static readonly Vector2 UpLeft = new Vector2(-1, 1);
		public static readonly Vector2 DownRight = new Vector2(1, -1);
		public static readonly Vector2 DownLeft = new Vector2(-1, -1);
	}

	float rotationTime;
	/// <summary>
	/// isLeft picks the coast direction, and verticalMov blocks coasting after pure up or down
	/// drags; both keep the values from the last matched drag.
	/// </summary>
	bool isLeft, isUp, verticalMov;
	Vector2 SwipeDirection;

	void Update()
	{		
		DetectSwipe ();
	}

	public void DetectSwipe()
	{
		// Only the middle 70% of the width and 2% to 90% of the height count; outside it, or with
		// the button up, control falls to the coasting step.
		if(Input.mousePosition.x>=Screen.width*0.15f)
			if(Input.mousePosition.x<=Screen.width*0.85f)
				if(Input.mousePosition.y>=Screen.height*0.02f)
					if(Input.mousePosition.y<=Screen.height*0.9f)
					{
						if (Input.GetMouseButtonDown(0))
						{
							// The press start is recorded only when the button goes down inside
							// the region; held frames measure from it.
							_firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
						}
						if (Input.GetMouseButton(0))
						{
							_secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
							
							_currentSwipe = new Vector2(_secondPressPos.x - _firstPressPos.x, _secondPressPos.y - _firstPressPos.y);
							
							if (_currentSwipe.magnitude < MinSwipeLength)
							{
								SwipeDirection = GetCardinalDirections.None;
								return;
							}
							rotationTime = _currentSwipe.magnitude;
							_currentSwipe.Normalize();
							
							//Up
							
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Up) > 0.906f)
							{
								isUp = true;
								verticalMov = true;
								// Unity reports x in 0..360, so this tilts while x is in -0.5..6.4
								// or wrapped above 355, and stops past those limits.
								if(maincamera.eulerAngles.x>=camMinHeight-1f)
									if(maincamera.eulerAngles.x<=camMaxHeight)
									{
										maincamera.Rotate(Vector3.right,turnSpeed/turnSpeedDivider*Time.deltaTime);
									}else if(maincamera.eulerAngles.x>355)
										if(maincamera.eulerAngles.x<361)
									{
											maincamera.Rotate(Vector3.right,turnSpeed/turnSpeedDivider*Time.deltaTime);		
									}
								return;
							}
							//Down
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Down) > 0.906f)
							{
								isUp = false;
								verticalMov = true;
								if(maincamera.eulerAngles.x>=camMinHeight)
									if(maincamera.eulerAngles.x<=camMaxHeight+5f)
									{
										maincamera.Rotate(Vector3.left,turnSpeed/turnSpeedDivider*Time.deltaTime);		
									}									
								return;
							}
							// Left				
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Left) > 0.906f)
							{
								isLeft = true;
								verticalMov = false;
								// Degrees per second = 0.25 + drag length clamped to 10..90, so a
								// 200 px drag gives 90.25; diagonal branches add the unclamped
								// length instead.
								ObjectToMove.Rotate(Vector3.up,(turnSpeed/(turnSpeedDivider*2)+Mathf.Clamp(rotationTime,10,90))*Time.deltaTime);
								return;
							}
							// Diagonals have length about 1.414, so this passes within about 50
							// degrees of the diagonal; with cardinals first taking about 25
							// degrees each side, every long-enough drag reaches a branch.
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.UpLeft) > 0.906f)
							{
								isLeft = true;							
								isUp = true;
								verticalMov = false;
								ObjectToMove.Rotate(Vector3.up,(turnSpeed/(turnSpeedDivider*5)+rotationTime)*Time.deltaTime);								
								if(maincamera.eulerAngles.x>=camMinHeight-1f)
									if(maincamera.eulerAngles.x<=camMaxHeight)
									{
										maincamera.Rotate(Vector3.right,turnSpeed/turnSpeedDivider*Time.deltaTime);	
									}else if(maincamera.eulerAngles.x>355)
										if(maincamera.eulerAngles.x<361)
									{
										maincamera.Rotate(Vector3.right,turnSpeed/turnSpeedDivider*Time.deltaTime);		
									}
								return;
							}
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.DownLeft) > 0.906f)
							{
								isLeft = true;							
								isUp = false;
								verticalMov = false;
								ObjectToMove.Rotate(Vector3.up,(turnSpeed/(turnSpeedDivider*2)+rotationTime)*Time.deltaTime);						
								if(maincamera.eulerAngles.x>=camMinHeight)
									if(maincamera.eulerAngles.x<=camMaxHeight+5f)
									{
										maincamera.Rotate(Vector3.left,turnSpeed/turnSpeedDivider*Time.deltaTime);	
									}
								return;
							}
							
							// Right
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.Right) > 0.906f)
							{
								isLeft = false;
								verticalMov = false;
								ObjectToMove.Rotate(Vector3.down,(turnSpeed/(turnSpeedDivider*5)+Mathf.Clamp(rotationTime,10,90))*Time.deltaTime);	
								return;
							}
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.UpRight) > 0.906f)
							{
								isLeft = false;							
								isUp = true;
								verticalMov = false;
								ObjectToMove.Rotate(Vector3.down,(turnSpeed/(turnSpeedDivider*2)+rotationTime)*Time.deltaTime);
								if(maincamera.eulerAngles.x>=camMinHeight-1f)
									if(maincamera.eulerAngles.x<=camMaxHeight)
									{
										maincamera.Rotate(Vector3.right,turnSpeed/turnSpeedDivider*Time.deltaTime);	
									}else if(maincamera.eulerAngles.x>355)
										if(maincamera.eulerAngles.x<361)
									{
											maincamera.Rotate(Vector3.right,turnSpeed/turnSpeedDivider*Time.deltaTime);		
									}
								return;
							}
							if (Vector2.Dot(_currentSwipe, GetCardinalDirections.DownRight) > 0.906f)
							{
								isLeft = false;							
								isUp = false;
								verticalMov = false;
								ObjectToMove.Rotate(Vector3.down,(turnSpeed/(turnSpeedDivider*2)+rotationTime)*Time.deltaTime);		
								if(maincamera.eulerAngles.x>=camMinHeight)
									if(maincamera.eulerAngles.x<=camMaxHeight+5f)
									{
										maincamera.Rotate(Vector3.left,turnSpeed/turnSpeedDivider*Time.deltaTime);		
									}
								return;
							}
						}
					}
		// Each frame without a held drag, rotationTime drops by 1.4 and spin runs at 0.5 +
		// clamp(rotationTime, 10, 90); from 200 it stops after 143 frames.
		if(rotationTime>=0)
		{
			rotationTime-=1.4f;
			if(isLeft==true&&verticalMov==false)
			{
				ObjectToMove.Rotate(Vector3.up,(turnSpeed/turnSpeedDivider+Mathf.Clamp(rotationTime,10,90))*Time.deltaTime);
			}
			else if(verticalMov==false)
			{
				ObjectToMove.Rotate(Vector3.down,(turnSpeed/turnSpeedDivider+Mathf.Clamp(rotationTime,10,90))*Time.deltaTime);
			}
		}
	}

}
