/*
 * Shows one boss's details and starts an attack on it. Refresh fills both icons and the texts from
 * a BossData and rebinds the attack button. Attack checks action points and whether the boss is
 * already beaten, then opens the pre-battle panel with an EnemyData built by BossToEnemy. Init
 * sets Instance so other code can reach the open panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossDetailPanel : PanelBase
{
    public static BossDetailPanel Instance;
    private BossData data;
    public Button attack;
    public RawImage icon, rewardSkillIcon;
    public Text nameTxt, introductionTxt, lvTxt, skillname, skillintro;
    public GameObject isOvercomedTipGo;

    public override void Init(object d)
    {
        Instance = this;
        base.Init(d);
    }

    public override void Refresh(object d)
    {
        base.Refresh(d);
        data = d as BossData;
        icon.texture = Resources.Load<Texture>(Const.bossFloderPath + data.id);
        rewardSkillIcon.texture = Resources.Load<Texture>(Const.skillIconFlolderPath + data.reward);
        isOvercomedTipGo.SetActive(data.isOvercomed);
        nameTxt.text = data.Name;
        lvTxt.text = string.Format("等级：{0}", data.lv);
        introductionTxt.text = data.introduction ?? "";
        skillname.text = "征服后获得:" + ConfigData.GetSkill(data.reward).Name;
        skillintro.text = "介绍:" + ConfigData.GetSkill(data.reward).introduction;



        // Clearing first means repeated Refresh calls leave a single Attack handler instead of
        // stacking them.
        attack.onClick.RemoveAllListeners();
        attack.onClick.AddListener(Attack);
    }

    /// <summary>
    /// Copies the boss into the EnemyData shape the pre-battle panel takes, marked isBoss and
    /// carrying the reward skill id as bossReward.
    /// </summary>
    EnemyData BossToEnemy()
    {
        EnemyData d = new EnemyData()
        {
            id = data.id,
            Name = data.Name,
            lv = data.lv,
            heros = data.heros,
            isBoss = true,
            bossReward = data.reward,
            isOvercomed = data.isOvercomed
        };
        return d;
    }

    void Attack()
    {
        // Below 100 action points only a notice appears and no battle starts.
        if (GameManager.data.attribute.XingDongLi < 100)
        {
            UIManager.ShowPop(new PopData(true, data.Name, "行动力不足", data.id, PopType.friend, null, "好的吧", "不了"));
            return;
        }
        if (data.isOvercomed)
        {
            // For a beaten boss the battle opens only from the confirm callback of this prompt.
            UIManager.ShowPop(new PopData(false, GameManager.data.currentReporterHero.Name, data.Name + "已经被征服，是否要继续进攻，进攻后奖励不会重复获得", GameManager.data.currentReporterHero.id, PopType.hero, () =>
            {
                UIManager.ShowPanel(PanelType.preBattlePanel, BossToEnemy());
            }, "干他", "算了"));
            return;
        }
        UIManager.ShowPanel(PanelType.preBattlePanel, BossToEnemy());
    }
}
