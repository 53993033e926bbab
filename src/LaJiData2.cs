/*
 * One question for the second mode: a name and its correct type.
 */
using UnityEngine;

public class LaJiData2
{
    public string name;
    public LaJiType laJiType;
}
