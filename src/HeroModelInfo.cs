/*
 * Loads a hero's 3D model for display. ShowHeroModelInfo stores the hero id and status and asks
 * the resource manager to load hero.Model. SetHeroModel, run as the load callback, replaces the
 * previous model under heroObj, scales it, sets _HideHeight on weapon-shader materials and
 * switches off its particle systems. isModelDone stays false until the callback has placed a
 * model.
 */
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;
public class HeroModelInfo : MonoBehaviour
{
    public GameObject mEffct;
    GameObject heroModel;
    int tid;
    public GameObject heroObj;
    public GameObject tenWnd;
    private HeroInfo heroinfo;
    private NGTRecruitHero data = new NGTRecruitHero();
    private byte herostatu = 4;

    private bool isModelDone = false;
    int mcountID = -1;
    void Awake()
    {
        isModelDone = false;
    }
    public void ShowHeroModelInfo(Hero hero, byte status,int countID = -1)
    {
        mcountID = countID;
        isModelDone = false;
        herostatu = status;
        this.tid = hero.HeroID;
        
        Game.GetResourceManager().LoadResByKey(hero.Model, SetHeroModel, null);
        
    }
    void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (heroObj != null)
        {
            // heroObj is pointed at the newest model after each load, so while it still is, it is
            // moved back to that model's parent to keep the new model under the same container.
            if (heroModel != null && heroModel == heroObj && heroModel.transform.parent != null)
            {
                heroObj = heroModel.transform.parent.gameObject;
            }
            NGUITools.DestroyImmediate(heroModel);
            GameObject model = Instantiate(obj) as GameObject;
            float jhighSet = model.transform.localScale.x;
            int jscaleSet = DBStore.instance.getHero(tid).Scale;
            // Scale = 90 × model x-scale × table Scale / 100000; e.g. x-scale 1 and Scale 1000
            // give 0.9, applied on all three axes.
            float scale = (float)90 * jhighSet * jscaleSet / 100000;
            heroModel = model;
            model.transform.parent = heroObj.transform;
            heroObj.layer = 9;
            model.transform.localRotation = new Quaternion(0, 180f, 0f, 0f);
            model.transform.localScale = new Vector3(scale, scale, scale);
            model.transform.localPosition = Vector3.zero;
            FindWeaponMatAndModify(model);
            heroObj = model;
            isModelDone = true;
            // The model goes on the "Player" layer after the container was set to layer 9.
            CommonFunc.SetLayer(heroObj.transform, LayerMask.NameToLayer("Player"));
            // All particle systems, inactive ones included, are switched off.
            ParticleSystem[] ps = heroModel.GetComponentsInChildren<ParticleSystem>(true);
            if (null != ps)
            {
                for (int i = 0; i < ps.Length; ++i)
                {
                    ps[i].gameObject.SetActive(false);
                }
            }
        }
    }
    private void FindWeaponMatAndModify(GameObject model)
    {
        string weaponShaderName = "SanGuo/CharWeapon";

        MeshRenderer[] allRenders = model.GetComponentsInChildren<MeshRenderer>(true);
        foreach (MeshRenderer renderer in allRenders)
        {
            // renderer.material gives each renderer its own material instance, so only this
            // model's weapon materials get _HideHeight -90000; mesh and skinned renderers are both
            // covered.
            if (renderer.material.shader.name.CompareTo(weaponShaderName) == 0)
            {
                renderer.material.SetFloat("_HideHeight", -90000f);
            }
        }

        SkinnedMeshRenderer[] allSkinRenders = model.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        foreach (SkinnedMeshRenderer renderer in allSkinRenders)
        {
            if (renderer.material.shader.name.CompareTo(weaponShaderName) == 0)
            {
                renderer.material.SetFloat("_HideHeight", -90000f);
            }
        }
    }
}
