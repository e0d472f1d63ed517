/*
 * Serializable icon settings: a sprite, animation frames with their rate, an integer frequency,
 * one of three types, and four float values.
 */
using System;
using UnityEngine;
[Serializable]
public class IconInfo
{
	public string Name;
	public Sprite sprite;
	public Sprite[] spriteAnimation = new Sprite[0];
	public float animatedFramesPerSecond;
	public int frequency;
	public IconType iconType;
	public float xTwo;
	public float xThree;
	public float xFour;
	public float xFive;

	public enum IconType { Normal, Wild, Scatter }
}
