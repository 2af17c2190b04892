/*
 * Rebinds this object's button so a click opens the code panel with no data, dropping earlier
 * listeners.
 */
using UnityEngine;

public class Active_speed : MonoBehaviour
{


    void Start()
    {
        GetComponent<UnityEngine.UI.Button>().onClick.RemoveAllListeners();
        GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
        {
                UIManager.ShowPanel(PanelType.codePanel, null);
        });
    }
}
