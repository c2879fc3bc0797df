/*
 * Converts strings to other types by parsing. Each helper throws when the text does not fit the
 * target type.
 */
using UnityEngine;
using System;

public static class StringExtend
{
    /// <summary>
    /// 默认将string转换为 T类型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="_str"></param>
    /// <returns></returns>
    public static T ToT<T>(this string _str)
    {
        return (T)Convert.ChangeType(_str, typeof(T));
    }

    /// <summary>
    /// Enum.Parse matches names case-sensitively and also accepts numeric text.
    /// </summary>
    public static T ToEnum<T>(this string enumtext)
    {
        return (T)Enum.Parse(typeof(T), enumtext);
    }

    public static int ToInt(this string _string)
    {
        return int.Parse(_string);
    }

    public static float ToFloat(this string _string)
    {
        // float.Parse uses the current culture's decimal separator.
        return float.Parse(_string);
    }


}
