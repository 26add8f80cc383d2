/*
 * Builds the tooltip text for two kinds of skill: soul skills, using level data from the parent
 * HeroSoulWndComponent, and gift skills, using a HeroSkill and the gift skill table. Each path
 * fills the name, current effect and next effect labels. It then calls ShowNextlabel or
 * ShowCurrLabel to place the labels and size the background from their printed heights. Labels are
 * measured through printedSize right after SetDirty, so the texts must be set before layout runs.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;

public class HeroSoulSkillWnd : MonoBehaviour {

    public UILabel name;
    public UILabel currentSkill;
    public UILabel nextSkill; 
    public UILabel next;
    public UISprite bg;

    /// <summary>
    /// Anchor for the next header and next text; ShowNextlabel places them below the current text
    /// by subtracting heights from it.
    /// </summary>
    Vector3 pos = new Vector3(-400,90,0);

    HeroSoulWndComponent heroSoulWndComponent;

    /// <summary>
    /// Returns true when exactly two entries have id 3 or 5. For example, {3, 5} gives true, {3}
    /// gives false, and {3, 3} also gives true because duplicates are counted.
    /// </summary>
    bool getGrowthData(List<IDCount> Growth)
    {
        List<int> _list = new List<int>();
        for (int i = 0; i < Growth.Count; i++)
        {
            if (Growth[i].id == 3 || Growth[i].id == 5)
            {
                _list.Add(Growth[i].id);
            }
        }

        if (_list.Count == 2)
            return true;
        return false;
    }

    /// <summary>
    /// Needs a HeroSoulWndComponent on the parent and returns early without one. It clamps the
    /// current record to MaxLv, reads the next record at level + 1 unless the skill is already at
    /// max, then writes the labels for level 0, middle levels and max.
    /// </summary>
    public void InitSkill(int heroID, int skill, int level)
    {
        heroSoulWndComponent = this.gameObject.transform.parent.GetComponent<HeroSoulWndComponent>();

        if (heroSoulWndComponent == null)
        {
            return;
        }

        int MaxLv = heroSoulWndComponent.getMaxLv(skill);
        HeroSoulSec _heroSoulSecDB;
        // For example, with MaxLv 10, level 12 reads the level 10 record as current.
        if (level >= MaxLv)
        {
            _heroSoulSecDB = heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, MaxLv);
        }
        else
            _heroSoulSecDB = heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, level);


        HeroSoulSec nextHeroSoulSecDB;
        if (level == MaxLv) 
        {
            nextHeroSoulSecDB =heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, level);
        }
        else
        { 
            nextHeroSoulSecDB = heroSoulWndComponent.getHeroSoulSecSoulTypeAndSoulLv(skill, level + 1); 
        }


        if (_heroSoulSecDB == null)
        {
            return;
        }

        if (level == 0)
        {
            name.text = Game.GetLanguageByKey(_heroSoulSecDB.SoulName);
        }
        else
        {
            // Above level 0 the bold name carries progress, for example "Name 3/10".
            name.text = string.Format("[b]{0} {1}/{2}", Game.GetLanguageByKey(_heroSoulSecDB.SoulName), level, MaxLv);
        }

        if (level == MaxLv)
        {
            currentSkill.text = Game.GetLanguageByKey("HeroSoulShow005");
        }
        else if (getGrowthData(_heroSoulSecDB.Growth) == true)
        {
            currentSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)_heroSoulSecDB.Growth[0].id, _heroSoulSecDB.Growth[0].count));
        }
        else if (_heroSoulSecDB.Growth.Count != 0)
        {
            currentSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey(CommonDefine.PropertyType(_heroSoulSecDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)_heroSoulSecDB.Growth[0].id, _heroSoulSecDB.Growth[0].count));
        }


        // The current line is hidden when there is no growth or the first growth count is 0, even
        // if text was set above.
        if (_heroSoulSecDB.Growth.Count != 0)
        {
            if (_heroSoulSecDB.Growth[0].count == 0)
            {
                this.currentSkill.gameObject.SetActive(false);
            }
            else
            {
                this.currentSkill.gameObject.SetActive(true);
            }
        }
        else
        {
            this.currentSkill.gameObject.SetActive(false);
        }

        this.currentSkill.SetDirty();


        // Level 0 and middle levels both prefix the next effect with the HeroSoulShow004 header;
        // they differ only in which branch runs.
        if (level == 0)
        {
            if (getGrowthData(nextHeroSoulSecDB.Growth))
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextHeroSoulSecDB.Growth[0].id, nextHeroSoulSecDB.Growth[0].count));
            }
            else if (nextHeroSoulSecDB.Growth.Count != 0)
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey(CommonDefine.PropertyType(nextHeroSoulSecDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextHeroSoulSecDB.Growth[0].id, nextHeroSoulSecDB.Growth[0].count));
            }

            nextSkill.SetDirty();
            ShowNextlabel(300, 5);
        }
        else if (level < MaxLv)
        {
            if (getGrowthData(nextHeroSoulSecDB.Growth))
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextHeroSoulSecDB.Growth[0].id, nextHeroSoulSecDB.Growth[0].count));
            }
            else if (nextHeroSoulSecDB.Growth.Count != 0)
            {
                nextSkill.text = string.Format("{0}{1} +{2}", "[FCB400]" + Game.GetLanguageByKey("HeroSoulShow004") + "[-]\n", Game.GetLanguageByKey(CommonDefine.PropertyType(nextHeroSoulSecDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)nextHeroSoulSecDB.Growth[0].id, nextHeroSoulSecDB.Growth[0].count));
            }
            nextSkill.SetDirty();
            ShowNextlabel(300, 5);
        }
        else
        {
            if (getGrowthData(_heroSoulSecDB.Growth))
            {
                nextSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey("HeroSoulShow006"), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)_heroSoulSecDB.Growth[0].id, _heroSoulSecDB.Growth[0].count));
            }
            else if (_heroSoulSecDB.Growth.Count != 0)
            {
                nextSkill.text = string.Format("{0} +{1}", Game.GetLanguageByKey(CommonDefine.PropertyType(_heroSoulSecDB.Growth[0].id).name), "[81f201]" + CommonDefine.ShowPropertyGrowLabel((CommonDefine.HeroProperty)_heroSoulSecDB.Growth[0].id, _heroSoulSecDB.Growth[0].count));
            }
            nextSkill.SetDirty();
            ShowNextlabel(300, 5);
        }
    }

    /// <summary>
    /// An open skill first hides the next labels and fits the background to the current text. If a
    /// next level exists below, ShowNextlabel shows those labels again and resizes.
    /// </summary>
    public void InitHeroSkill(HeroSkill skill)
    {
        if (skill.ISOpen)
        {
            name.text = Game.GetLanguageByKey(skill.HeroGiftDB.SkillName);
            nextSkill.gameObject.SetActive(false);
            next.gameObject.SetActive(false);

            ShowCurrLabel(450);
        }
        else
        {
            name.text = string.Format("[b]{0}",Game.GetLanguageByKey(skill.HeroGiftDB.SkillName));
        }

        // The effect values are passed as format arguments to the localized description.
        object[] currentEffects = skill.GiftSkillDB.Effect.ToArray();
        currentSkill.text = Game.GetLanguageByKey(skill.GiftSkillDB.SkillDesc, currentEffects);
        currentSkill.SetDirty();

        HeroGiftSkill nextDB = new HeroGiftSkill();
        // At level 0 the next record is looked up at level 2, otherwise at level + 1; for example,
        // level 3 reads level 4.
        if (skill.Level == 0)
        {
           nextDB = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(skill.HeroGiftDB.GiftSkillID, skill.Level + 2);
        }
        else
        {
            nextDB = DBStore.instance.getHeroGiftSkillbyGiftSkillIDAndSkillLevel(skill.HeroGiftDB.GiftSkillID, skill.Level + 1);
        }

        if (nextDB != null)
        {
            object[] nextEffects = nextDB.Effect.ToArray();

            // Gift types 1 and 2 use the HeroUI000088 header; every other type uses HeroUI001004.
            if (skill.HeroGiftDB.GiftType != 1
                    && skill.HeroGiftDB.GiftType != 2)
            {

                next.text = Game.GetLanguageByKey("HeroUI001004");
            }
            else
            {
                next.text = Game.GetLanguageByKey("HeroUI000088");
            }
            nextSkill.text = Game.GetLanguageByKey(nextDB.SkillDesc, nextEffects);
            nextSkill.SetDirty();
            ShowNextlabel(450, 0);
        }
        else
        {
            // With no next record, only the current text stays, and the background fits it.
            next.gameObject.SetActive(false);
            nextSkill.gameObject.SetActive(false);
            ShowCurrLabel(450);
        }
    }

    /// <summary>
    /// wight sets the background width; hUp moves the next text left by that many units from pos.x.
    /// </summary>
    void ShowNextlabel(int wight = 450, int hUp = 0)
    {
        nextSkill.gameObject.SetActive(true);
        int hightNum = 0;
        if (next != null)
        {
            next.gameObject.SetActive(true);
            // For example, with a current height of 40 and next header 20: the header goes to y =
            // 90 - 40 = 50, the next text to y = 90 - 70 = 20, and with a next text of 50 the
            // background is 40 + 20 + 50 + 60 = 170 tall.
            next.transform.localPosition = pos - new Vector3(0, currentSkill.printedSize.y);
            hightNum = (int)nextSkill.printedSize.y + (int)currentSkill.printedSize.y + 60 + (int)next.printedSize.y;
            nextSkill.transform.localPosition = pos - new Vector3(hUp, currentSkill.printedSize.y + next.printedSize.y + 10);
        }
        else if (currentSkill.gameObject.activeSelf)
        { 
            hightNum = (int)nextSkill.printedSize.y + (int)currentSkill.printedSize.y + 60;
            nextSkill.transform.localPosition = pos - new Vector3(hUp, currentSkill.printedSize.y + 10);
        }
        else
        {
            // With the current line hidden, the next text sits 20 units above the point below the
            // current text, and the padding drops to 30.
            hightNum = (int)nextSkill.printedSize.y + (int)currentSkill.printedSize.y + 30;
            nextSkill.transform.localPosition = pos - new Vector3(hUp,  currentSkill.printedSize.y - 20);
        }
        bg.SetDimensions(wight, hightNum);
    }

    void ShowCurrLabel(int wight = 450)
    {
        // Height is the current text's printed height plus 30; for example, 40 gives 70.
        bg.SetDimensions(wight, (int)currentSkill.printedSize.y + 30);
    }

    /// <summary>
    /// Keeps x and sets y to posY; the two-argument Vector3 constructor sets z to 0.
    /// </summary>
    public void MovePos(float posY)
    {
        base.gameObject.transform.localPosition = new Vector3(this.transform.localPosition.x, posY);
    }
}
