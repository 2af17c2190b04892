/*
 * Builds the tribe list: every Refresh destroys the old rows and creates one FriendItem row per
 * EnemyData in the given list.
 */
using System; using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.Events; using UnityEngine.UI; 

public class FriendPanel : PanelBase
{
    List<EnemyData>      data;
    public  GameObject   friendItemPrefab, itemCoutainer;

    public override void Init (object data)
    {
        // Starts each Init with an empty row list, replacing the one created by the field
        // initializer.
        items                     = new List<GameObject> ();
        base.Init (data);
    }

    public override void Refresh (object data)
    {
        base.Refresh (data);

        // Each Refresh removes the rows of the previous one and instantiates a fresh row per tribe.
        foreach (var old in items)
            Destroy (old);
        items.Clear ();
        // The argument must be a List<EnemyData>; anything else makes the cast null, and the loop
        // throws.
        foreach (var d in data as List<EnemyData>)
        {
            // Passing false keeps the prefab's local layout under the container instead of its
            // world position.
            var it = Instantiate (friendItemPrefab, itemCoutainer.transform, false);
            items.Add (it);
            it.GetComponent<FriendItem> ().Init (d);
            it.SetActive (true);
        }
    }

    List<GameObject>   items = new List<GameObject> ();
}
