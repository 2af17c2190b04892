/*
 * Wires two buttons: btn opens the pre-battle panel with an EnemyData marked only isMatching. exit
 * just deactivates this object, so MatchingPanel can reactivate it and call Init again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PvcPanel : MonoBehaviour
{
    public Button btn;
    public Button exit;

    public void Init()
    {
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(() => 
        {
            UIManager.ShowPanel(PanelType.preBattlePanel,new EnemyData { isMatching=true});

        });
        exit.onClick.RemoveAllListeners();
        exit.onClick.AddListener(() => 
        {
            gameObject.SetActive(false);
        });
    }
}
