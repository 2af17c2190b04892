/*
 * MessageBox clones the message prefab under the container and lets its MsgItem show the message.
 * MsgItem writes the year, month and week stamp and the text, and loads the hero icon named by
 * iconName only when an icon slot is assigned.
 */
using UnityEngine;

public class MessageBox : MonoBehaviour
{
    public GameObject MsgContainer;
    public GameObject msgItemPrefab;
    public void Add(MessageData data)
    {
        GameObject msgItem = GameObject.Instantiate(msgItemPrefab, MsgContainer.transform);
        msgItem.GetComponent<MsgItem>().Init(data);
        msgItem.SetActive(true);
    }
}
public class MsgItem : MonoBehaviour
{
    public UnityEngine.UI.Text content;
    public UnityEngine.UI.Text time;
    public UnityEngine.UI.RawImage icon;
    public void Init(MessageData data)
    {
        time.text = string.Format("{0}年{1}月{2}周", data.year, data.month, data.week);
        content.text = data.content;
        if (icon != null)
        {
            icon.texture = Resources.Load<Texture>(Const.heroIconFloderPath + data.iconName);
        }

    }
}
