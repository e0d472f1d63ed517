/*
 * Serializable reel given as an ordered array of slot entries.
 */
using System;
[Serializable]
public class ReelInfo
{
	public SlotInfo[] slotOrder;
}
