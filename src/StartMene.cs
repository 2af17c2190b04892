/*
 * Start menu controller. Awake binds the start, about, log-in, continue and exit buttons. Starting
 * checks for a save: without one it replays the log-in animation so a name can be entered, and
 * with one it loads the main scene after Util.LoadGap. LogIn checks the entered name, hands it
 * over through GameManager.bridgeData and loads the same scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using Lean.Localization;

/// <summary>
/// 开始菜单控制器
/// 这个脚本绑定在游戏开始时的项目总控制台
/// </summary>
public class StartMene : MonoBehaviour
{
    public Button contine;//继续
    public Button start;//开始
    public Button about;//关于
    public Button exit;//退出
    public Button readSave;//读取存档
    public InputField ipf;
    public Button logBtn;
    public DOTweenAnimation logInAnim;

    

    void Awake()
    {
        start.onClick.AddListener(StartBtn);
        about.onClick.AddListener(About);
        logBtn.onClick.AddListener(LogIn);
        contine.onClick.AddListener(Continue);
        exit.onClick.AddListener(Exit);
       
    }

    /// <summary>
    /// 继续
    /// </summary>
    void Continue()
    {

        StartBtn();
    }

    void LogIn()
    {
        string s = ipf.text;
        // An empty name is refused, and so is one over 6 characters: a 7-character name fails
        // while 6 passes.
        if (s=="")
        {
            UIManager.ShowPop(new PopData(true, "系统", "名字不能为空", "admin", PopType.system));
            return;
        }
        if (s.Length>6)
        {
            UIManager.ShowPop(new PopData(true, "系统", "名字太长，不能超过6个字哦~", "admin", PopType.system));
            return;
        }
        GameManager.bridgeData = s;
        Util.LoadGap(()=> 
        {
            SceneManager.LoadScene("main");
            AudioManager.Instance.PlayEfm("gapover");
        });
    }

    /// <summary>
    /// 开始
    /// </summary>
    void StartBtn()
    {
        // No save found: the log-in animation restarts from its beginning instead of loading.
        if (!Util.CheckSave())
        {
            logInAnim.DORestart();
            return;
        }
        Util.LoadGap(() => 
        {
            SceneManager.LoadScene("main");
            AudioManager.Instance.PlayEfm("gapover");
        });
    }

    /// <summary>
    /// 关于
    /// </summary>
    void About()
    {
        UIManager.ShowPanel(PanelType.About,null);
    }

    /// <summary>
    /// 退出
    /// </summary>
    void Exit()
    {
        Application.Quit();
    }

    void ReadSave()
    {
    }

}
