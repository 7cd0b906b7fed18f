/*
 * Four measuring units, from spoon to whole piece; no behavior attached.
 */
using UnityEngine;

public enum IngredientUnit {
	Spoon,
	Cup,
	Bowl,
	Piece
}
