/*
 * A grid cell whose x and y GameHost.Grid sets from 1 to 4.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 布阵格子：x、y为格子坐标，txt显示格子上的兵力
/// </summary>
public class PreBattle_dot : MonoBehaviour
{
    public int x;
    public int y;
    public Text txt;
}
