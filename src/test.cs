/*
 * Scratch MonoBehaviour for trying out features: a two-way damage formula between h1 and h2 that
 * Update reruns every frame and writes to txt and txt2, a CSV reader, a list-reference experiment
 * and animator triggers. TestDamage2 matches TestDamage except that it caps both hp values at
 * 30000 before applying the formula.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class test : MonoBehaviour
{
    /// <summary>
    /// h1 attacks in the first hit, whose result goes to txt, and defends in the second, whose
    /// result goes to txt2.
    /// </summary>
    public HeroData h1;
    public HeroData h2;
    public Text txt;
    public Text txt2;

    public void TipTest()
    {

    }

    private void Update()
    {
        //数值战斗代码测试
        TestDamage2();
        Input.GetKeyDown(KeyCode.Q);

    }
    /// <summary>
    /// ls2 holds the same HeroData object as ls, so setting hp to 99 through ls prints 99 from both
    /// lists.
    /// </summary>
    void Num()
    {//List 本地修改替换列表数据项，会同时修改原列表
     //或者在替换后，再次替换原引用后，替换列表的数据也会改变
        HeroData hh = new HeroData();
        hh.id = "qq";
        hh.attack = 1010;
        hh.hp = 100;
        var ls = new List<HeroData>();
        ls.Add(hh);
        List<HeroData> ls2 = new List<HeroData>();
        foreach (var item in ls)
        {
            if (item.id== "qq")
            {
                ls2.Add(item);
            }
        }
        foreach (var item in ls)
        {
            if (item.id == "qq")
            {
                item.hp = 99;
            }
        }
        foreach (var item in ls)
        {
            if (item.id == "qq")
            {
                print("l1=" + item.hp);
            }
        }
        foreach (var item in ls2)
        {
            if (item.id == "qq")
            {
                print("l2=" + item.hp);
            }
        }
    }
    void TANim()
    {
        GetComponent<Animator>().SetTrigger("walk");
    }
    void TANimiil()
    {
        GetComponent<Animator>().SetTrigger("idle");
    }
    void Awake()
    {
    }

    public void ReadCsv()
    {
        // Expects a TextAsset at Resources/Csv/test and also shows its raw text in txt.
        TextAsset text = Resources.Load("Csv/test", typeof(TextAsset)) as TextAsset;
        txt.text = text.text;

        List<Tst> list = new List<Tst>();

        // This splits on '\r' only. With CRLF files every line after the first keeps a leading
        // '\n'. A final line break is trimmed first; each line needs at least three
        // comma-separated columns, or line[2] throws.
        string[] lines = text.text.TrimEnd('\r', '\n').Split("\r"[0]);   //根据行数遍历
        string[,] str = new string[lines.Length, 100];

        for (int i = 0; i < lines.Length; i++)    //一行一行放进数组里
        {
            string[] line = lines[i].Split(","[0]);  //按行遍历按列储存
            var p = new Tst();
            p.Name = line[0];
            // Column 1 is skipped, and old is not assigned here, so it prints with its default
            // value.
            p.intro = line[2];
            list.Add(p);
        }
        foreach (var item in list)
        {
            print(item.Name+":"+item.old+":"+item.intro);
        }

    }

    public void TestDamage2()
    {
        float a = h1.hp;
        if (a>30000)
        {
            a = 30000;
        }
        float c = h1.attack;

        float b, d;
        float e = h1.def;
        float f;
        float g = h1.smart;
        float h;
        float i = h1.speed;

        b = h2.hp;
        if (b > 30000)
        {
            b = 30000;
        }
        d = h2.attack;

        f = h2.def;
        h = h2.smart;
        float j = h2.speed;

        // k is the base damage: 20% of the attacker's hp, capped at the defender's hp.
        float k = a * 0.2f;
        if (k>b)
        {
            k = b;
        }
        // l adds 5% of the hp gap and is held between -k/2 and 3k; for example, a=10000 and b=2000
        // give k=2000 and l=400.
        float l = (a - b) * 0.05f;
        if (l< -k*0.5f)
        {
            l = -k * 0.5f;
        }
        if (l>k*3)
        {
            l = k * 3;
        }
        //2 攻防血数值影响
        float m = (c - f) / 100*1.6f*k;
        // m adds 1.6% of k per point by which attack exceeds the defender's def, with a floor of
        // -k/2; with c-f=50 and k=2000, m=1600.
        if (m < -k * 0.5f)
        {
            m = -k * 0.5f;
        }
        // n and o work the same way with smart (0.4% per point, floor -k/5) and speed (0.1% per
        // point, floor -k/20).
        float n = (g - h) / 100 * 0.4f * k;
        if (n < -k * 0.2f)
        {
            n = -k * 0.2f;
        }
        float o = (i - j) / 100 * 0.1f * k;
        if (o < -k * 0.05f)
        {
            o = -k * 0.05f;
        }
        // The sum is truncated toward zero, and any result of 10 or less becomes a random value
        // from 1 to 9, because the int Range excludes its upper bound.
        int kk = (int)(k + l + m + n + o);
        if (kk <= 10)
        {
            kk = UnityEngine.Random.Range(1, 10);
        }
        txt.text = kk.ToString();

        // The reverse hit mirrors the formula with the roles swapped, but its smart and speed
        // floors are -0.8 k2 and -0.2 k2, and it has no random minimum.
        float k2 = b * 0.2f;
        if (k2 > a)
        {
            k2 = a;
        }
        float l2 = (b - a) * 0.05f;
        if (l2 < -k2 * 0.5f)
        {
            l2 = -k2 * 0.5f;
        }
        if (l2 > k2 * 3)
        {
            l2 = k2 * 3;
        }
        //2 攻防血数值影响
        float m2 = (d - e) / 100 * 1.6f * k2;
        if (m2 < -k2 * 0.5f)
        {
            m2 = -k2 * 0.5f;
        }
        float n2 = (h - g) / 100 * 0.4f * k2;
        if (n2<- k2 * 0.8f)
        {
            n2 = -k2 * 0.8f;
        }
        float o2 = (j - i) / 100 * 0.1f * k2;
        if (o2< -k2 * 0.2f)
        {
            o2 = -k2 * 0.2f;
        }
        int kkk = (int)(k2 + l2 + m2 + n2 + o2);
        txt.text = kk.ToString();
        txt2.text = kkk.ToString();
    }
    public void TestDamage()
    {
        float a = h1.hp;
        float c = h1.attack;

        float b, d;
        float e = h1.def;
        float f;
        float g = h1.smart;
        float h;
        float i = h1.speed;

        b = h2.hp;
        d = h2.attack;

        f = h2.def;
        h = h2.smart;
        float j = h2.speed;

        float k = a * 0.2f;
        if (k > b)
        {
            k = b;
        }
        float l = (a - b) * 0.05f;
        if (l < -k * 0.5f)
        {
            l = -k * 0.5f;
        }
        if (l > k * 3)
        {
            l = k * 3;
        }
        //2 攻防血数值影响
        float m = (c - f) / 100 * 1.6f * k;
        if (m < -k * 0.5f)
        {
            m = -k * 0.5f;
        }
        float n = (g - h) / 100 * 0.4f * k;
        if (n < -k * 0.2f)
        {
            n = -k * 0.2f;
        }
        float o = (i - j) / 100 * 0.1f * k;
        if (o < -k * 0.05f)
        {
            o = -k * 0.05f;
        }
        int kk = (int)(k + l + m + n + o);
        if (kk <= 10)
        {
            kk = UnityEngine.Random.Range(1, 10);
        }
        txt.text = kk.ToString();

        float k2 = b * 0.2f;
        if (k2 > a)
        {
            k2 = a;
        }
        float l2 = (b - a) * 0.05f;
        if (l2 < -k2 * 0.5f)
        {
            l2 = -k2 * 0.5f;
        }
        if (l2 > k2 * 3)
        {
            l2 = k2 * 3;
        }
        //2 攻防血数值影响
        float m2 = (d - e) / 100 * 1.6f * k2;
        if (m2 < -k2 * 0.5f)
        {
            m2 = -k2 * 0.5f;
        }
        float n2 = (h - g) / 100 * 0.4f * k2;
        if (n2 < -k2 * 0.8f)
        {
            n2 = -k2 * 0.8f;
        }
        float o2 = (j - i) / 100 * 0.1f * k2;
        if (o2 < -k2 * 0.2f)
        {
            o2 = -k2 * 0.2f;
        }
        int kkk = (int)(k2 + l2 + m2 + n2 + o2);
        txt.text = kk.ToString();
        txt2.text = kkk.ToString();
    }
}
/// <summary>
/// Marked Serializable, so Unity can serialize its two public fields.
/// </summary>
[System.Serializable]
class UserInfo
{
    /** 用户名 */
    public string UserName;
    /** 年龄 */
    public int Age;

}
