/*
 * Fills the challenge panel from the current challenge index: it shows the number label and the
 * icon of the first enemy hero, then wires one button to open the pre-battle panel with that enemy
 * data and the other to hide this panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ChanagePanel : MonoBehaviour
{
    public UnityEngine.UI.RawImage headIcon;
    public UnityEngine.UI.Button btn;
    public UnityEngine.UI.Button exit;
    public UnityEngine.UI.Text txt;

    public void Init()
    {
        int index = GameManager.data.ChallengeIndex;
        EnemyData data = GameManager.GetChallegeEnemy(index);
        // The first entry of heros is taken as the lead, so an enemy with an empty heros list
        // throws here.
        HeroData leadData = data.heros.ToArray()[0].data;
        txt.text = "No."+index;
        headIcon.texture = Resources.Load<Texture>(Const.heroIconFloderPath + leadData.id);
        // Listeners are cleared before adding, so calling Init again does not stack handlers.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(()=> {
            UIManager.ShowPanel(PanelType.preBattlePanel, data);
        });
        exit.onClick.RemoveAllListeners();
        exit.onClick.AddListener(() => {
            this.gameObject.SetActive(false);
        });
    }
}
