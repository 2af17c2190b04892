/*
 * Declares a MonoBehaviour component that holds no fields and defines no behavior.
 */
using UnityEngine;

public class MissionWindow : MonoBehaviour
{
    public MissionWindow()
    {
        
    }
}
