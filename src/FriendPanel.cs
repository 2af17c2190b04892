using System; using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.Events; using UnityEngine.UI; 

/// <summary>
/// List of neighbouring tribes, one FriendItem row per EnemyData.
/// </summary>
public class FriendPanel : PanelBase
{
    List<EnemyData>      data;
    public  GameObject   friendItemPrefab, itemCoutainer;

    public override void Init (object data)
    {
        base.Init (data);
        items                     = new List<GameObject> ();
    }

    public override void Refresh (object data)
    {
        base.Refresh (data);

        // Each Refresh instantiates a fresh row per tribe without removing existing children.
        foreach (var d in data as List<EnemyData>)
        {
            var it = Instantiate (friendItemPrefab, itemCoutainer.transform, false);
            it.GetComponent<FriendItem> ().Init (d);
            it.SetActive (true);
        }
    }

    List<GameObject>   items = new List<GameObject> ();
}
