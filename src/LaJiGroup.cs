/*
 * Builds one group stage by placing each of its items as a LaJi child at preset local positions.
 * The group keeps a list of its live children. Each child removes itself from that list when it is
 * dropped, and the group's stage is finished once the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class LaJiGroup : LaJiStage
{
    [HideInInspector]
    public LaJiDataGroup laJiData;
    public LaJi laJiPre;

    public Vector3[] pos2;
    public Vector3[] pos3;
    public Vector3[] pos4;
    [HideInInspector]
    public List<LaJi> laJiList = new List<LaJi>();

    public void SetLaJiData(LaJiDataGroup data)
    {
        laJiData = data;
        CreateLaji(laJiData.laJiDataList);
    }

    private void CreateLaji(List<LaJiDataItem> laJiDataList)
    {
        // pos4 is the fallback, so groups of any size other than 2 or 3 use the four-slot layout.
        // The chosen array needs at least as many entries as the group has items.
        var pos = pos4;
        if(laJiDataList.Count == 2)
        {
            pos = pos2;
        }else if (laJiDataList.Count == 3)
        {
            pos = pos3;
        }else if (laJiDataList.Count == 4)
        {
            pos = pos4;
        }
        for (int i = 0; i < laJiDataList.Count; i++)
        {
            LaJi laJi = Instantiate(laJiPre, transform);
            laJi.SetLaJiData(laJiDataList[i]);
            // The back-reference lets the child remove itself from laJiList on drop.
            laJi.SetLaJiGroup(this);
            laJi.transform.localPosition = pos[i];
            laJiList.Add(laJi);
        }
    }

    public void RemoveItem(LaJi laJi)
    {
        // An item that is not in the list is ignored.
        if (laJiList.Contains(laJi))
        {
            laJiList.Remove(laJi);
        }
    }

    public bool IsFinishStage()
    {
        return laJiList.Count == 0;
    }

    public void RecycleLaji()
    {
        for(int i =0;i < laJiList.Count; i++)
        {
            // Unity's overloaded equality treats destroyed objects as null, so items that were
            // already dropped are skipped.
            if (laJiList[i] != null)
            {
                Destroy(laJiList[i].gameObject);
            }
        }
    }
}
