/*
 * Serializable slot state: an ID, sprite object, three flags and size.
 */
using System;
using UnityEngine;
[Serializable]
public class SlotInfo
{
	public int ID;
	public GameObject sprite;
	public bool collided;
	public bool canAnimate;
	public bool animating;
	public Vector2 size;
}
