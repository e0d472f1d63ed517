/*
 * Pairs an integer ID with an integer amount, marked serializable.
 */
using System;
[Serializable]
public class PayoutInfo
{
	public int ID;
	public int amount;
}
