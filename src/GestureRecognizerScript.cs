/*
 * Declares a nine-value TouchPosition enum and a casthit record of index, distance and name.
 */
using UnityEngine;

using HWRcomponent;

public enum TouchPosition {
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
};

struct casthit {
	public int index;
	public float distance;
	public string name;
};
