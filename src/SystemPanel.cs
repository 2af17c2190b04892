/*
 * Settings panel whose three toggles mirror flags in GameManager.data and write changes back. Its
 * two buttons either return to the start scene or run a hero-data repair behind two confirmation
 * pops. Init sets each toggle's isOn before clearing and re-adding that toggle's listener, so
 * seeding the initial value never runs the handlers added here, and a repeated Init leaves one
 * runtime handler per control.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SystemPanel : PanelBase
{
    public Toggle bgm;
    public Toggle efm;
    public Toggle color;
    public Button back;
    public Button fix;
    public override void Init(object data)
    {
        base.Init(data);
        color.isOn = GameManager.data.isColor;
        color.onValueChanged.RemoveAllListeners();
        color.onValueChanged.AddListener(open => {
            // While lockColorActived is false, the new toggle value is not stored; the code panel
            // opens and this panel is destroyed instead.
            if (GameManager.data.lockColorActived)
            {
                GameManager.data.isColor = open;
                MainPage.Instance.SetBtnColor();
            }
            else
            {
                UIManager.ShowPanel(PanelType.codePanel, null);
                Destroy(gameObject);
            }
        }
        );

        bgm.isOn = GameManager.data.bgm;
        bgm.onValueChanged.RemoveAllListeners();
        bgm.onValueChanged.AddListener(open => {
            GameManager.data.bgm = open;
            // Switching music off only pauses the bgm source, while switching it on goes through
            // PlayBgm.
            if (!open)
            {
                AudioManager.Instance.bgm.Pause();
            }
            else
            {
                AudioManager.Instance.PlayBgm();
            }
        }
        );
        efm.isOn = GameManager.data.efm;
        efm.onValueChanged.RemoveAllListeners();
        efm.onValueChanged.AddListener(open => {
            GameManager.data.efm = open;
        }
        );
        back.onClick.RemoveAllListeners();
        back.onClick.AddListener(() => {
            AudioManager.Instance.PlayEfm("gap");
            // The scene load and the gapover effect both wait for the callback that Util.LoadGap
            // invokes.
            Util.LoadGap(() =>
            {
                SceneManager.LoadScene("start");
                AudioManager.Instance.PlayEfm("gapover");
            }
);
        }
        );
        fix.onClick.RemoveAllListeners();
        fix.onClick.AddListener(() => {
            // The first pop's confirm callback opens a second pop, and only confirming that second
            // one reaches FixHero.
            UIManager.ShowPop(new PopData(false,"开发者","此功能是给数据错误的玩家使用，如果没有弹出开发者给您的数据错误提示框说明不需要用到此功能，此功能用于游戏中将领数据错误修复，确认后会尝试修复数据，如非必要，请！不！要！点！击！","admin",PopType.system, () => {
                UIManager.ShowPop(new PopData(false, "开发者", "再次确认", "admin", PopType.system, () => {
                    FixHero();
                }, "修复", "不了"));
            }, "确定", "不了"));
        });
    }

    private void FixHero()
    {
        Util.FixHero();
    }
}
