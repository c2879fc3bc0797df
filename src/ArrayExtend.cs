/*
 * Copies an array's elements into a new List in the same order; an empty array gives an empty
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ArrayExtend
{
    public static List<T> ChangeToList<T>(this T[] ts)
    {
        List<T> mylist = new List<T>();
        for (int i = 0; i < ts.Length; i++)
        {
            mylist.Add(ts[i]);
        }

        return mylist;
    }
}
