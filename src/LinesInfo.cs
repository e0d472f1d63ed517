/*
 * Serializable set of lines with a shared shader, widths, sizes and block texture.
 */
using System;
using UnityEngine;
[Serializable]
public class LinesInfo
{
	public LineInfo[] lineInfo;
	public Shader lineShader;
	public float lineWidth;
	public float lineNumberSize;
	public Vector2 lineBoxSize;
	public Texture2D lineBlock;
}
