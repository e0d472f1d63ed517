/*
 * Serializable record pairing a button's GameObject with one of nine function kinds.
 */
using System;
using UnityEngine;
[Serializable]
public class ButtonInfo
{
	public GameObject sprite;
	public FunctionType functionType;

	public enum FunctionType { Spin, IncreaseLines, DecreaseLines, IncreaseBet, DecreaseBet, MaxBet, PayTable, Lobby, Settings }
}
