/*
 * Stores bools, Vector3 values and arrays of bool, int, float and string in Unity's PlayerPrefs,
 * which itself holds only int, float and string values. Bools become the ints 1 and 0. Arrays are
 * joined into one string with '|' between elements, or with a chosen separator for strings
 * (newline by default), and split back when read. A Vector3 goes through the float-array path as
 * three elements. Set methods return false instead of throwing when the write fails or, for
 * arrays, when the array is empty; Get overloads return an empty array or a filled default array
 * when the key is absent.
 */
using UnityEngine;
using System;

public static class PlayerPrefsX
{
    /// <summary>
    /// Writes 1 for true and 0 for false; any exception from PlayerPrefs.SetInt is caught and
    /// reported as a false return.
    /// </summary>
    public static bool SetBool(string name, bool value)
    {
        try { PlayerPrefs.SetInt(name, value ? 1 : 0); }
        catch { return false; }
        return true;
    }
 
    public static bool GetBool(string name)
    {
        // Any stored value other than 1 reads as false, and so does a missing key, because
        // PlayerPrefs.GetInt returns 0 for a key that does not exist.
        return PlayerPrefs.GetInt(name) == 1 ? true : false; 
    }
 
    public static bool GetBool(string name, bool defaultValue)
    {
        // HasKey is checked first because GetBool alone cannot tell a stored false from a missing
        // key.
        return PlayerPrefs.HasKey(name) ? GetBool(name) : defaultValue; 
    }
    
    
    
    //ADD METHOD TO SAVE/LOAD Vector3
    public static bool SetVector3(string key, Vector3 vector)
    {
        // Saved as a three-element float array, so the stored text is x|y|z in the format
        // SetFloatArray writes.
        return PlayerPrefsX.SetFloatArray(key, new float[] { vector.x, vector.y, vector.z});
    }
    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = PlayerPrefsX.GetFloatArray(key);
        // A missing key gives an empty array from GetFloatArray, so this check returns
        // Vector3.zero instead of indexing past the end; elements beyond the third are ignored.
        if (floatArray.Length < 3)
            return Vector3.zero;
        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }
 
    //Add method to save/load primitive bool[]
    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // Empty input is rejected because the final Append below reads the last element, which
        // does not exist at length 0; a null array throws here when Length is read.
        if (boolArray.Length == 0)
            return false;
        System.Text.StringBuilder boolStr = new System.Text.StringBuilder();
        // Every element but the last gets a trailing '|', so {true, false, true} is stored as
        // "True|False|True" with no separator at the end.
        for (int i = 0; i < boolArray.Length - 1; i++)
        {
            boolStr.Append(boolArray[i]);
            boolStr.Append("|");
        }
        boolStr.Append(boolArray[boolArray.Length - 1]);
        try { PlayerPrefs.SetString(key, boolStr.ToString()); }
        catch (Exception) { return false; }
        return true;
    }
    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // "|"[0] is the char '|', the same separator used when writing; Convert.ToBoolean
            // parses the "True" and "False" pieces back, ignoring case.
            string[] intStr = PlayerPrefs.GetString(key).Split("|"[0]);
            bool[] retValue = new bool[intStr.Length];
            for (int i = 0; i < intStr.Length; i++)
                retValue[i] = Convert.ToBoolean(intStr[i]);
            return retValue;
        }
        // A missing key yields an empty array, not null.
        return new bool[] { };
    }
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return GetBoolArray(key);
        // Built only when the key is missing: defaultSize 3 with defaultValue true gives {true,
        // true, true}. A stored value is returned as it is, whatever its length.
        bool[] tempArray = new bool[defaultSize];
        for (int i = 0; i < defaultSize; i++)
            tempArray[i] = defaultValue;
        return tempArray;
    }
 
    //Add method to save/load primitive int[]
    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
            return false;
        System.Text.StringBuilder intStr = new System.Text.StringBuilder();
        for (int i = 0; i < intArray.Length - 1; i++)
        {
            intStr.Append(intArray[i].ToString());
            intStr.Append("|");
        }
        // The last element is appended without a separator, so {4, 7, 9} is stored as "4|7|9".
        intStr.Append(intArray[intArray.Length - 1].ToString());
        try { PlayerPrefs.SetString(key, intStr.ToString()); }
        catch (Exception) { return false; }
        return true;
    }
    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Each '|'-separated piece goes through Convert.ToInt32, so a piece that is not an
            // integer makes this call throw.
            string[] intStr = PlayerPrefs.GetString(key).Split("|"[0]);
            int[] retValue = new int[intStr.Length];
            for (int i = 0; i < intStr.Length; i++)
                retValue[i] = Convert.ToInt32(intStr[i]);
            return retValue;
        }
        return new int[] { };
    }
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefsX.GetIntArray(key);
        int[] tempArray = new int[defaultSize];
        for (int i = 0; i < defaultSize; i++)
            tempArray[i] = defaultValue;
        return tempArray;
    }
 
    //Add method to save/load primitive float[]
    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
            return false;
        System.Text.StringBuilder floatStr = new System.Text.StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
        {
            // Each float is written with ToString and read back with Convert.ToSingle; under a
            // culture that uses '.' as the decimal point, {1.5, 2} becomes "1.5|2".
            floatStr.Append(floatArray[i].ToString());
            floatStr.Append("|");
        }
        floatStr.Append(floatArray[floatArray.Length - 1].ToString());
        try { PlayerPrefs.SetString(key, floatStr.ToString()); }
        catch (Exception) { return false; }
        return true;
    }
    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] floatStr = PlayerPrefs.GetString(key).Split("|"[0]);
            float[] retValue = new float[floatStr.Length];
            for (int i = 0; i < floatStr.Length; i++)
                retValue[i] = Convert.ToSingle(floatStr[i]);
            return retValue;
        }
        return new float[] { };
    }
    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefsX.GetFloatArray(key);
        float[] tempArray = new float[defaultSize];
        for (int i = 0; i < defaultSize; i++)
            tempArray[i] = defaultValue;
        return tempArray;
    }
 
    //Add methods to save/load primitive string[]
    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        if (stringArray.Length == 0)
            return false;
        // String.Join puts the separator only between elements, so {"a", "b"} with ',' is stored
        // as "a,b"; an element that itself contains the separator comes back split into more
        // pieces.
        try { PlayerPrefs.SetString(key, String.Join(separator.ToString(), stringArray)); }
        catch (Exception) { return false; }
        return true;
    }
    
    public static bool SetStringArray(string key, params string[] stringArray)
    {
        
        // Newline is the default separator, and the GetStringArray overloads without a separator
        // argument split on the same character.
        char separator = "\n"[0];//new line as separator
        
        if (!SetStringArray(key, separator,stringArray))
            return false;
        return true;
    }
 
    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // The separator must match the one given to SetStringArray; a different char returns
            // the whole stored text as a single element.
            return PlayerPrefs.GetString(key).Split(separator);
        }
        return new string[] { };
    }
    
    
    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split("\n"[0]);
            
        }
        return new string[] { };
    }
    
    
    
    
    
    ///return default result if key not exist
    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }

        // Only reached when the key is missing: defaultSize 2 with defaultValue "x" gives {"x",
        // "x"}.
        string[] tempArray = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
            tempArray[i] = defaultValue;
        return tempArray;
    }
    
    ///return default result if key not exist
    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        
        // Same newline separator as the SetStringArray overload without a separator argument.
        char separator = "\n"[0];
        
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }

        string[] tempArray = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
            tempArray[i] = defaultValue;
        return tempArray;
    }
    
    
}
