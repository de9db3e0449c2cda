/*
 * Drives on-screen buttons and analog pads from the mouse in PCMode (in Update) or from touches
 * (in OnGUI), and draws them. initButtons lays each control out from its alignment and offsets.
 * The input handlers then mark controls pressed, record the owning finger, move pad sticks and
 * release them. All of this works in GUI coordinates, where y grows downward, so each input y is
 * taken as Screen.height minus the reported y. OnGUI also recentres the sticks of released pads,
 * refreshes padValue for pressed ones, and draws pads over buttons.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MultiJoy : MonoBehaviour
{
	public bool PCMode;
	public JoyButton[] Buttons;
	public JoyPad[] Pads;

	public void Start()
	{
		initButtons();
	}

	public void Update()
	{
		if (PCMode) {
			// In this mode the layout is recomputed every frame, so controls follow screen size
			// changes, while pads that already have a centre keep it.
			initButtons();
			float mouseX = Input.mousePosition.x;
			float mouseY = Screen.height - Input.mousePosition.y;
			// check buttons
			int found = 0;
			// A click claims at most one control: buttons are tried first, then fixed pads, then
			// floating pads, and found blocks the rest.
			if (Input.GetMouseButtonDown(0)) {
				foreach (JoyButton joyButton in Buttons) {
					if (joyButton.isActive(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && found == 0) {
						joyButton.setStatus(Status.Pressed);
						found = 1;
					}
				}

				foreach (JoyPad joyPad in Pads) {
					if (joyPad.isFixedPosition) {
						if (joyPad.isActive(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && found == 0) {
							joyPad.setStatus(Status.Pressed);
							found = 1;
						}
					}
				}

				foreach (JoyPad joyPad in Pads) {
					if (joyPad.isFixedPosition == false) {
						if (getScreenZone(new Vector2(mouseX, mouseY), joyPad.screenZone) && found == 0) {
							found = 1;
							// A floating pad is re-centred on the click point, with its circle's
							// top-left corner half a circle size up and to the left.
							joyPad.setDrawPos(new Vector2(mouseX - joyPad.CircleSize / 2, mouseY - joyPad.CircleSize / 2));
							joyPad.setCenterPos(new Vector2(mouseX, mouseY));
							joyPad.setStatus(Status.Pressed);
						}
					}
				}
			}
			// joypad pressed
			foreach (JoyPad joypad in Pads) {
				if (joypad.getStatus() == Status.Pressed) {
					if (joypad.isFixedStickRange == false)
						joypad.setStickPos(new Vector2(mouseX - joypad.StickSize / 2, mouseY - joypad.StickSize / 2));
					else {
						Vector2 F = new Vector2(mouseX, mouseY);
						float d = Vector2.Distance(joypad.getCenterPos(), F);
						// Gives the pointer's slope from the centre, with y negated so up is
						// positive. fix adds pi for pointers left of the centre, so Atan covers
						// the full circle. Straight above or below the centre dx is zero, the
						// float division gives infinity, and Atan returns plus or minus pi/2.
						float ang = (Screen.height - F.y - (Screen.height - joypad.getCenterPos().y)) / (F.x - joypad.getCenterPos().x);
						float fix = (F.x - joypad.getCenterPos().x) < 0 ? Mathf.PI : 0;
						ang = Mathf.Atan(ang);
						// Beyond getR the stick is clamped to the rim. For example, centre (100,
						// 100), R 150 and pointer (400, 100) give d 300 and angle 0, so the stick
						// centre goes to (250, 100), stored minus half StickSize.
						if (d > joypad.getR()) {
							joypad.setStickPos(new Vector2(joypad.getCenterPos().x + joypad.getR() * Mathf.Cos(ang + fix) - joypad.StickSize / 2, joypad.getCenterPos().y - joypad.getR() * Mathf.Sin(ang + fix) - joypad.StickSize / 2));
						}
						else
							joypad.setStickPos(new Vector2(F.x - joypad.StickSize / 2, F.y - joypad.StickSize / 2));
					}

				}
			}

			// Releasing the mouse releases every button and pad, not only the one that was
			// clicked.
			if (Input.GetMouseButtonUp(0) && PCMode) {
				foreach (JoyButton button in Buttons)
					button.setStatus(Status.Released);
				foreach (JoyPad pad in Pads)
					pad.setStatus(Status.Released);
			}
		}
	}

	public void OnGUI()
	{
		int found = 0;
		foreach (var touch in Input.touches) {
			// found is reset for each touch, so every touch can claim one control.
			found = 0;
			if (touch.phase == TouchPhase.Began) {
				foreach (JoyButton joyButton in Buttons) {
					if (joyButton.isActive(new Vector2(touch.position.x, Screen.height - touch.position.y)) && found == 0) {
						joyButton.setStatus(Status.Pressed);
						// The finger id is stored so that later Moved and Ended phases of the same
						// touch find this control.
						joyButton.setFingerId(touch.fingerId);
						found = 1;
					}
				}

				// Pads only take touches that begin on the left half of the screen; buttons take
				// them anywhere.
				if (touch.position.x < Screen.width / 2) {
					foreach (JoyPad joyPad in Pads) {
						if (joyPad.isFixedPosition) {
							if (joyPad.isActive(new Vector2(touch.position.x, Screen.height - touch.position.y)) && found == 0) {
								joyPad.setStatus(Status.Pressed);
								joyPad.setFingerId(touch.fingerId);
								found = 1;
							}
						}
					}

					foreach (JoyPad joyPad in Pads) {
						if (joyPad.isFixedPosition == false) {
							// A floating pad already held by a finger is not moved to a new touch.
							if (getScreenZone(new Vector2(touch.position.x, Screen.height - touch.position.y), joyPad.screenZone) && found == 0 && joyPad.status != Status.Pressed) {
								found = 1;
								joyPad.setFingerId(touch.fingerId);
								joyPad.setDrawPos(new Vector2(touch.position.x - joyPad.CircleSize / 2, Screen.height - touch.position.y - joyPad.CircleSize / 2));
								joyPad.setCenterPos(new Vector2(touch.position.x, Screen.height - touch.position.y));
								joyPad.setStickPos(new Vector2(touch.position.x - joyPad.StickSize / 2, Screen.height - touch.position.y - joyPad.StickSize / 2));
								joyPad.setStatus(Status.Pressed);
							}
						}
					}
				}
			} else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				foreach (JoyButton joyButton in Buttons) {
					// Ids are stored boxed, so object.Equals compares the int values; -1 marks a
					// control with no owner.
					if (object.Equals(joyButton.getFingerId(), touch.fingerId)) {
						joyButton.setStatus(Status.Released);
						joyButton.setFingerId(-1);
						found = 0;
					}
				}

				foreach (JoyPad joyPad in Pads) {
					if (object.Equals(joyPad.getFingerId(), touch.fingerId)) {
						joyPad.setStatus(Status.Released);
						joyPad.setFingerId(-1);
						found = 0;
					}
				}
			} else if (touch.phase == TouchPhase.Moved) {
				foreach (JoyButton joyButton in Buttons) {
					if (object.Equals(joyButton.getFingerId(), touch.fingerId) && !object.Equals(joyButton.getFingerId(), -1)) {
						// Sliding a finger off a button releases it and drops its ownership, so
						// sliding back on does not press it again.
						if (joyButton.isActive(new Vector2(touch.position.x, Screen.height - touch.position.y)) && found == 0) {
							joyButton.setStatus(Status.Pressed);
						} else {
							joyButton.setStatus(Status.Released);
							joyButton.setFingerId(-1);
							found = 0;
						}
					}
				}

				// Pad sticks follow the finger only while it stays on the left half; past the
				// midline the stick keeps its last position.
				if (touch.position.x < Screen.width / 2) {
					foreach (JoyPad joyPad in Pads) {
						if (joyPad.getStatus() == Status.Pressed && object.Equals(touch.fingerId, joyPad.getFingerId())) {
							if (joyPad.isFixedStickRange == false)
								joyPad.setStickPos(new Vector2(touch.position.x - joyPad.StickSize / 2, Screen.height - touch.position.y - joyPad.StickSize / 2));
							else {
								Vector2 F = new Vector2(touch.position.x, Screen.height - touch.position.y);
								float d = Vector2.Distance(joyPad.getCenterPos(), F);
								float ang = (Screen.height - F.y - (Screen.height - joyPad.getCenterPos().y)) / (F.x - joyPad.getCenterPos().x);
								float fix = (F.x - joyPad.getCenterPos().x) < 0 ? Mathf.PI : 0;
								ang = Mathf.Atan(ang);
								if (d > joyPad.getR()) {
									joyPad.setStickPos(new Vector2(joyPad.getCenterPos().x + joyPad.getR() * Mathf.Cos(ang + fix) - joyPad.StickSize / 2, joyPad.getCenterPos().y - joyPad.getR() * Mathf.Sin(ang + fix) - joyPad.StickSize / 2));
								}
								else
									joyPad.setStickPos(new Vector2(F.x - joyPad.StickSize / 2, F.y - joyPad.StickSize / 2));
							}
						}
					}
				}
			}
		}

		foreach (JoyButton button in Buttons)
			GUI.DrawTexture(new Rect(button.getDrawPos().x, button.getDrawPos().y, button.width, button.height), button.getActiveTexture());
		foreach (JoyPad pad in Pads) {
			// Released pads snap the stick back to the centre. padValue is refreshed only while a
			// pad is pressed, so it keeps its last value after release.
			if (pad.getStatus() == Status.Released)
				pad.setStickPos(new Vector2(pad.getCenterPos().x - pad.StickSize / 2, pad.getCenterPos().y - pad.StickSize / 2));
			if (pad.getStatus() == Status.Pressed) {
				pad.calculateValue();
				pad.padCallback();
			}

			if (pad.isVisible) {
				// The circle is drawn before the stick, so the stick appears on top.
				GUI.DrawTexture(new Rect(pad.getDrawPos().x, pad.getDrawPos().y, pad.CircleSize, pad.CircleSize), pad.CircleTexture);
				GUI.DrawTexture(new Rect(pad.getStickPos().x, pad.getStickPos().y, pad.StickSize, pad.StickSize), pad.StickTexture);
			}
		}
	}

	public virtual void initButtons()
	{
		Vector2 drawPos = new Vector2();
		foreach (JoyButton b in Buttons) {
			// Each alignment gives the control's top-left corner. Right and bottom anchors
			// subtract the size and the offset, so offsets count inward from that edge. Center
			// puts the top-left corner, not the middle, at the screen centre plus the offset.
			AlignPoint screenAlign = b.ScreenAlign;
			if (screenAlign == AlignPoint.TopLeft) {
				drawPos.x = 0 + b.OffsetX;
				drawPos.y = 0 + b.OffsetY;
			} else if (screenAlign == AlignPoint.TopRight) {
				drawPos.x = Screen.width - b.width - b.OffsetX;
				drawPos.y = 0 + b.OffsetY;
			} else if (screenAlign == AlignPoint.BottomLeft) {
				drawPos.x = 0 + b.OffsetX;
				drawPos.y = Screen.height - b.height - b.OffsetY;
			} else if (screenAlign == AlignPoint.BottomRight) {
				drawPos.x = Screen.width - b.width - b.OffsetX;
				drawPos.y = Screen.height - b.height - b.OffsetY;
			} else if (screenAlign == AlignPoint.Center) {
				drawPos.x = Screen.width / 2 + b.OffsetX;
				drawPos.y = Screen.height / 2 + b.OffsetY;
			}

			b.setDrawPos(drawPos);
			b.setCenterPos(new Vector2(drawPos.x + b.width / 2, drawPos.y + b.height / 2));
			if (b.getActiveTexture() == null)
				b.setStatus(Status.Released);
		}

		foreach (JoyPad p in Pads) {
			// Sizes are rescaled to the current width first, because the alignment maths below
			// uses CircleSize.
			p.setCircleSize();
			AlignPoint screenAlign = p.ScreenAlign;
			if (screenAlign == AlignPoint.TopLeft) {
				drawPos.x = 0 + p.OffsetX;
				drawPos.y = 0 + p.OffsetY;
			} else if (screenAlign == AlignPoint.TopRight) {
				drawPos.x = Screen.width - p.CircleSize - p.OffsetX;
				drawPos.y = 0 + p.OffsetY;
			} else if (screenAlign == AlignPoint.BottomLeft) {
				drawPos.x = 0 + p.OffsetX;
				drawPos.y = Screen.height - p.CircleSize - p.OffsetY;
			} else if (screenAlign == AlignPoint.BottomRight) {
				drawPos.x = Screen.width - p.CircleSize - p.OffsetX;
				drawPos.y = Screen.height - p.CircleSize - p.OffsetY;
			} else if (screenAlign == AlignPoint.Center) {
				drawPos.x = Screen.width / 2 + p.OffsetX;
				drawPos.y = Screen.height / 2 + p.OffsetY;
			}

			// A centre x of 0 marks a pad not yet placed. Once a centre is set, later calls,
			// including the per-frame ones in PCMode, keep it, so a floating pad stays where it
			// was last pressed.
			if (p.getCenterPos().x == 0) {
				p.setDrawPos(drawPos);
				p.setCenterPos(new Vector2(drawPos.x + p.CircleSize / 2, drawPos.y + p.CircleSize / 2));
			}

			if (p.getStatus() == Status.Released)
				p.setStickPos(new Vector2(p.getCenterPos().x - p.StickSize / 2, p.getCenterPos().y - p.StickSize / 2));
		}
	}

	/// <summary>
	/// Classifies pos against the screen's halves or quadrants, depending on which kind zone is,
	/// and reports whether it falls in zone. A point exactly on the vertical midline counts as
	/// Left, but a point on either midline matches no quadrant.
	/// </summary>
	public virtual bool getScreenZone(Vector2 pos, TouchZone zone)
	{
		TouchZone res = TouchZone.None;
		if (zone == TouchZone.Left || zone == TouchZone.Right) {
			if (pos.x <= Screen.width / 2)
				res = TouchZone.Left;
			else
				res = TouchZone.Right;
		} else {
			if (pos.x < Screen.width / 2 && pos.y < Screen.height / 2)
				res = TouchZone.TopLeft;
			if (pos.x > Screen.width / 2 && pos.y < Screen.height / 2)
				res = TouchZone.TopRight;
			if (pos.x < Screen.width / 2 && pos.y > Screen.height / 2)
				res = TouchZone.BottomLeft;
			if (pos.x > Screen.width / 2 && pos.y > Screen.height / 2)
				res = TouchZone.BottomRight;
		}

		return res == zone;
	}
}

public enum TouchZone
{
	None, 
	Left, 
	Right, 
	TopLeft, 
	TopRight, 
	BottomLeft, 
	BottomRight
}

public enum AlignPoint
{
	TopLeft, 
	TopRight, 
	BottomLeft, 
	BottomRight, 
	Center
}
