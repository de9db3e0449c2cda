/*
 * An on-screen button of the virtual joystick, beside JoyPad: placed by MultiJoy from its screen
 * corner and offsets, pressed while a touch (or the mouse in PC mode) is inside its rectangle, and
 * drawn with the texture of its status.
 */
using System;
using UnityEngine;

[System.Serializable]
public class JoyButton
{
	public Texture2D ReleasedTexture;
	public Texture2D PressedTexture;
	public int width = 100;
	public int height = 100;
	public AlignPoint ScreenAlign;
	public int OffsetX;
	public int OffsetY;
	private Vector2 drawPos;
	private Vector2 centerPos = new Vector2(0.0F, 0.0F);
	public Status status;
	private object fingerId;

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

	public virtual bool isActive(Vector2 pos)
	{
		return Mathf.Abs(pos.x - centerPos.x) * 2 <= width && Mathf.Abs(pos.y - centerPos.y) * 2 <= height;
	}

	public virtual void setStatus(Status val)
	{
		status = val;
	}

	public virtual Texture2D getActiveTexture()
	{
		return status == Status.Pressed ? PressedTexture : ReleasedTexture;
	}

	public virtual object getFingerId()
	{
		return fingerId;
	}

	public virtual void setFingerId(object val)
	{
		fingerId = val;
	}
}
