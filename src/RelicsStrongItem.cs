/*
 * Animates a relic strength label from its previous total to its new total after a strength level
 * rises, and resets an experience glow sprite. ShowNameEff looks up both levels' strength rows and
 * starts an iTween value tween. iTween then calls MoveStrongValue by name on each update to redraw
 * the label.
 */
using UnityEngine;
using System.Collections;

public class RelicsStrongItem : MonoBehaviour
{
    UILabel name;
    int propertyID;

    void Start()
    {

    }

    void Update()
    {
        
    }

    public void ShowNameEff(RelicsProxy.RelicsData.StrengthProperty property)
    {
        name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Name");
        // A non-zero addLevel means the level just rose by that amount; zero means there is
        // nothing to animate.
        if(property.addLevel != 0)
        {

            // With level 5 and addLevel 2, add is the level 3 row and sub is the level 5 row, so
            // the label counts from level 3's total to level 5's.
            SanGuo.DB.RelicsStrength add = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getRelicsStrengthbyTypeAndLevel((int)property.type, (int)(property.level - property.addLevel));
            SanGuo.DB.RelicsStrength sub = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getRelicsStrengthbyTypeAndLevel((int)property.type, (int)property.level);
            if (add != null && sub != null)
            {
                // Clearing addLevel makes a repeated call not replay the tween; if either row is
                // missing it stays set.
                property.addLevel = 0;
                propertyID = add.TotalValue[0].id;
                Hashtable args = new Hashtable();
                args.Add("from", add.TotalValue[0].count);
                args.Add("to", sub.TotalValue[0].count);
                args.Add("time", 0.3f);
                // iTween invokes this method by name, so renaming MoveStrongValue silently stops
                // the label updates.
                args.Add("onupdate", "MoveStrongValue");
                iTween.ValueTo(gameObject, args);
            }
        }
    }

    public void ShowShadeEff(RelicsProxy.RelicsData.StrengthProperty property)
    {
    }

    /// <summary>
    /// Disables the alpha tween, rewinds it and forces the sprite fully transparent, so the glow
    /// stays hidden.
    /// </summary>
    void CloseUIEff()
    {
        UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Exp/UIEff");
        sprite.GetComponent<TweenAlpha>().enabled = false;
        sprite.GetComponent<TweenAlpha>().ResetToBeginning();
        sprite.alpha = 0;
    }

    void MoveStrongValue(float value)
    {
        // The tweened float is truncated to an int, and propertyID picks the localized property
        // name shown before it.
        name.text = string.Format("[b]{0}+{1}", Game.GetLanguageByKey(CommonDefine.PropertyType(propertyID).name), (int)value);
    }
}
