/*
 * Serializable record pairing a TextMesh with one of four function kinds.
 */
using System;
using UnityEngine;
[Serializable]
public class DisplayInfo
{
	public TextMesh textObject;
	public FunctionType functionType;

	public enum FunctionType { LineCount, BetAmount, TotalWin, TotalBet }
}
