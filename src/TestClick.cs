/*
 * Rotates its object about the Y axis: 45 degrees on activation, 30 degrees back on deactivation.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TestClick : MonoBehaviour
{
	public virtual void sameActivator()
	{
		transform.Rotate(new Vector3(0, 45.0f, 0));
	}

	public virtual void sameDeactivator()
	{
		transform.Rotate(new Vector3(0, -30.0f, 0));
	}
}
