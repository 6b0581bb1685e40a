/*
 * Enums for a transform gizmo: the picked axis or plane, the mode, and the axis color state.
 */
using UnityEditor;
using UnityEngine;

public enum GIZMO_AXIS
{
	NONE = 0,

	X = 1,
	Y = 4,
	Z = 6,

	XY = 2,
	XZ = 3,
	YZ = 5,
}

public enum GIZMO_MODE
{
	TRANSLATE,
	ROTATE,
	SCALE
}

public enum AXIS_COLOR
{
	NORMAL,
	HOVER,
	DRAG,
}
