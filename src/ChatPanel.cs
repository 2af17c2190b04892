/*
 * Plays a short dialogue one line per click. Init takes an AChatData, copies its lines, picks a
 * hero or friend portrait and binds the button to Show. Show plays a sound, restarts both shake
 * tweens, prints the current line with its answer and advances currentIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatPanel : PanelBase
{
    public DG.Tweening.DOTweenAnimation shakeAnim,shake2Anim;
    public Button btn;
    public Text content,answer;
    public RawImage img;
    private ChatData[] lines;
    private int currentIndex;
    public override void Init(object data)
    {
        base.Init(data);
        AChatData aChatData = data as AChatData;
        // The list needs at least one entry, since Show reads index 0 right away.
        lines = aChatData.data.ToArray();
        currentIndex = 0;
        if (!string.IsNullOrEmpty(aChatData.hero))
        {
            img.texture = Resources.Load<Texture>(Const.heroIconFloderPath + aChatData.hero);
        }
        // When both hero and friend are set, the friend portrait wins because it loads second.
        if (!string.IsNullOrEmpty(aChatData.friend))
        {
            img.texture = Resources.Load<Texture>(Const.friendIconFloderPath + aChatData.friend);
        }
        btn.onClick.RemoveAllListeners();
        // Later lines come on clicks and the first is shown right away; Show rebinds the button
        // when that line is already the last.
        btn.onClick.AddListener(Show);
        Show();
    }

    void Show()
    {
        AudioManager.Instance.PlayEfm("chat");
        shakeAnim.DORestart();
        shake2Anim.DORestart();
        content.text = lines[currentIndex].content;
        answer.text = lines[currentIndex].answer;
        currentIndex++;
        // After the last line the button is rebound to destroy the panel, so the next click closes
        // it instead of indexing past the array.
        if (currentIndex >= lines.Length)
        {
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                Destroy(this.gameObject);
            });
        }
    }

}
