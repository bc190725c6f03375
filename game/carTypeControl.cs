/*
 * Serializable enum of three car control modes: iOS, Android and Axis.
 */
using System;

[Serializable]
public enum carTypeControl {
	iOS,
	Android,
	Axis,
}
