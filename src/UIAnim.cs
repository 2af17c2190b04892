/*
 * Loops img through the imgs sprites, switching to the next one every timeGap seconds and wrapping
 * back to the first after the last.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIAnim : MonoBehaviour
{
    public Image img;
    public Sprite[] imgs;
    public float timeGap = 0.2f;
    private float timer;
    private int currentIndex;
    // Update is called once per frame
    void Update()
    {
        if (timer>0)
        {
            timer-=Time.deltaTime;
        }
        // Because timer starts at 0, the first Update switches frames at once and shows imgs[1]
        // rather than imgs[0].
        if (timer<=0)
        {
            timer = timeGap;
            currentIndex++;
            if (currentIndex>=imgs.Length)
            {
                currentIndex = 0;
            }
            img.sprite = imgs[currentIndex];
        }
    }
}
