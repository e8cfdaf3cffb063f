using System;

public static class Utility
{
    /// <summary>
    /// Член перечисления с таким именем, иначе defaultValue.
    /// </summary>
    public static T EnumFromString<T>(string value, T defaultValue)
    {
        return value != null && Enum.IsDefined(typeof(T), value) ? (T)Enum.Parse(typeof(T), value) : defaultValue;
    }
}
