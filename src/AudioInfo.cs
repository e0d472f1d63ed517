/*
 * One sound clip together with the volume it plays at.
 */
using System;
using UnityEngine;
[Serializable]
public class AudioInfo
{
	public AudioClip audioClip;
	public float audioVolume;
}
