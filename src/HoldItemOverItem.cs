using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An item of the level; each of its parts has a done flag in itemsDone, and its check mark sits
/// on finishedUsingItemMarkHolder.
/// </summary>
public class HoldItemOverItem : MonoBehaviour
{
    public List<bool> itemsDone = new List<bool>();
    public GameObject finishedUsingItemMarkHolder;

    public bool CheckIfAllItemsAreFinished()
    {
        return itemsDone.TrueForAll(done => done);
    }

    public bool CheckIfAllSubitemsAreDone()
    {
        return CheckIfAllItemsAreFinished();
    }
}
