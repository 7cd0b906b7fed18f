/*
 * Plain value holding one cell's height, 2D position and added flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public struct TerrainCell
{
	public float heightAtCell;
	public Vector2 position;
	public bool isAdded;
}
