/*
 * Builds the main page message list from GameManager.msgCache. MainPageMsgItem puts a message's
 * text on its own Text component. Init hides the template item and creates one copy per cached
 * message. Add shows one new message and also appends it to the cache.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainPageMsgItem : MonoBehaviour
{
    public void Init(MessageData data)
    {
        this.GetComponent<UnityEngine.UI.Text>().text = data.content;
    }
}
public class MainPageMsgWindow: Window
{
    public List<MessageData> data;
    public GameObject item;
    public GameObject itemContainer;
    public static MainPageMsgWindow Instance;
    private void Awake()
    {
        Instance = this;
    }
    public virtual void Init()
    {
        item.SetActive(false);

        data = new List<MessageData>();
        if(GameManager.msgCache!=null)
        {
            // After this, data and GameManager.msgCache are the same list, so a message appended
            // to the cache by Add also shows up in data.
            data = GameManager.msgCache;
            foreach (var item in data)
            {
                AddInit(item);
            }
        }
    }
    public void Add(MessageData d)
    {
        GameObject go = GameObject.Instantiate(item, itemContainer.transform);
        go.SetActive(true);
        go.GetComponent<MainPageMsgItem>().Init(d);

        GameManager.msgCache.Add(d);
    }
    void AddInit(MessageData d)
    {
        GameObject go = GameObject.Instantiate(item, itemContainer.transform);
        go.SetActive(true);
        go.GetComponent<MainPageMsgItem>().Init(d);
    }
}
