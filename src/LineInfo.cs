/*
 * Serializable record for one line: parent object, colour, box position, an integer array, a Rows
 * set of five reel rows, and a win flag, value and icon IDs.
 */
using System;
using UnityEngine;
[Serializable]
public class LineInfo
{
	public GameObject lineParent;
	public Color thisColor;
	public Vector3 lineBoxPosition;
	public int[] lineNumbers;
	public Rows LineNumbers = new Rows();
	public bool winner;
	public float winningValue;
	public int[] winningIconIDs;

	// The row the line crosses on each reel.
	[Serializable]
	public class Rows
	{
		public Row firstReel;
		public Row secondReel;
		public Row thirdReel;
		public Row forthReel;
		public Row fifthReel;
	}
	public enum Row { Top, Middle, Bottom }
}
