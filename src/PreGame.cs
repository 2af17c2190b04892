/*
 * Opens the pre-battle panel with null data as soon as this object awakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreGame : MonoBehaviour
{
    
    void Awake()
    {
        UIManager.ShowPanel(PanelType.preBattlePanel, null);
    }
     
}
