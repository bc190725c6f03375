using System;

/// <summary>
/// Languages with a localization file; the order does not match languageData, where 0 is
/// English.
/// </summary>
[Serializable]
public enum languages {
	czech,
	english,
	chinese,
}
