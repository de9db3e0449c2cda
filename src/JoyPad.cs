/*
 * Holds one on-screen analog stick: its layout settings, press state, owning finger, and its
 * circle, centre and stick positions in GUI pixels with y growing downward. Callers write the
 * positions through the setters. calculateValue then turns the stick's offset from the centre into
 * padValue, scaled by getR. setStatus snapshots an attached object's rotation on each press or
 * release.
 */
using System;
using UnityEngine;

public enum Status
{
	Released, 
	Pressed
}

[System.Serializable]
public class JoyPad
{
	public string Name = "Analog Stick";
	public bool isFixedPosition;
	public bool isVisible = true;
	public Texture2D CircleTexture;
	public Texture2D StickTexture;
	public int CircleSize = 200;
	public int touchSize = 200;
	public TouchZone screenZone;
	public int StickSize = 100;
	public AlignPoint ScreenAlign;
	public int OffsetX;
	public int OffsetY;
	public GameObject attachedObject;
	public float horizontalSpeed = 5f;
	public float verticalSpeed = 5f;
	public bool isFixedStickRange = true;
	private Vector2 drawPos;
	private Vector2 centerPos = new Vector2(0.0F, 0.0F);
	private Vector2 stickPos;
	public Status status;
	private object fingerId;
	public Vector2 padValue = new Vector2(0.0F, 0.0F);
	private Vector3 camAngle;

	public virtual void setDrawPos(Vector2 pos)
	{
		drawPos = pos;
	}

	public virtual Vector2 getDrawPos()
	{
		return drawPos;
	}

	public virtual void setCenterPos(Vector2 pos)
	{
		centerPos = pos;
	}

	public virtual Vector2 getCenterPos()
	{
		return centerPos;
	}

	public virtual Vector2 getStickPos()
	{
		return stickPos;
	}

	public virtual void setStickPos(Vector2 val)
	{
		stickPos = val;
	}

	public virtual bool isActive(Vector2 pos)
	{
		// Accepts points within 2.25 times CircleSize of the centre, for example 450 pixels for
		// the default 200.
		return Vector2.Distance(pos, getCenterPos()) * 2 <= CircleSize * 4.5f;
	}

	public virtual void setStatus(Status val)
	{
		// Rotation is captured only on a real change between Released and Pressed, so repeated
		// calls with the same status leave camAngle alone.
		if (status == Status.Released && val == Status.Pressed && attachedObject != null) {
			this.camAngle = attachedObject.transform.rotation.eulerAngles;
		}
		
		if (status == Status.Pressed && val == Status.Released && attachedObject != null) {
			this.camAngle = attachedObject.transform.rotation.eulerAngles;
		}
		
		status = val;
	}

	public virtual void setCircleSize()
	{
		// Scales from a 960-pixel reference width using integer maths: a 1920-pixel screen gives
		// 440 and 200.
		CircleSize = Screen.width * 220 / 960;
		StickSize = Screen.width * 100 / 960;
		Debug.Log("Size: " + CircleSize);
	}

	public virtual Status getStatus()
	{
		return status;
	}

	public virtual object getFingerId()
	{
		return fingerId;
	}

	public virtual void setFingerId(object val)
	{
		fingerId = val;
	}

	public virtual int getR()
	{
		// Integer division; the defaults give (200 + 100) / 2 = 150.
		return ((touchSize + StickSize) / 2);
	}

	public virtual Vector2 getValue()
	{
		return padValue;
	}

	public virtual void calculateValue()
	{
		// Adds half of StickSize to get the stick's centre, then divides its offset by getR,
		// flipping y so up is positive. For example, centre (300, 500), R 150 and stick centre
		// (375, 425) give (0.5, 0.5).
		padValue = new Vector2((getStickPos().x + StickSize / 2 - getCenterPos().x) / getR(), (getCenterPos().y - StickSize / 2 - getStickPos().y) / getR());
	}

	public virtual void padCallback()
	{
		if (status == Status.Released)
			return;
		if (Name == "cam") {
		}
	}
}
