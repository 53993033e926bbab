/*
 * Stage data for the drag mode. A single item carries its description, sprite name and type, while
 * a group carries a list of single items.
 */
using System.Collections.Generic;
using UnityEngine;

public class LaJiData
{
    public string id;
    public string name;
}

[System.Serializable]
public class LaJiDataItem : LaJiData
{
    public string desc;
    public string imageName;
    public LaJiType laJiType;

}

[System.Serializable]
public class LaJiDataGroup : LaJiData
{
    public List<LaJiDataItem> laJiDataList;

}
