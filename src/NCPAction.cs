/*
 * Drives one or two townsfolk figures that play idle animations. On Start it takes the Animation
 * components from the Mesh and Mesh1 children and starts the Idle clip. When the game database is
 * loaded, it asks the resource manager to load a model for each slot, chosen by hero id or else by
 * the other key. The load callbacks parent each new model under objparent or objparent1, strip its
 * capsule collider, hide its particle effects and replace anim or anim1 with the model's own
 * Animation. Update then plays SpeIdle on both figures at random intervals between TimeMin and
 * TimeMax seconds, and each figure falls back to Idle afterwards.
 */
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;

public class NCPAction : MonoBehaviour
{
    /// <summary>
    /// When set, SetHeroModel moves every transform under this object onto the layer with this
    /// name.
    /// </summary>
    public string Layer;
    public GameObject objparent;
    /// <summary>
    /// A nonzero heroid takes priority over other, which is used as the resource key only when
    /// heroid is 0. The same rule holds for heroid1 and other1.
    /// </summary>
    public int heroid = 0;
    public string other;

    public GameObject objparent1;
    public int heroid1 = 0;
    public string other1;

    /// <summary>
    /// SetHeroModel and SetHeroModel1 overwrite these with the loaded model's Mesh Animation. Both
    /// receive the same Idle and SpeIdle calls.
    /// </summary>
    public Animation anim;
    public Animation anim1;

    /// <summary>
    /// Seconds left until the next special idle, counted down in Update.
    /// </summary>
    private float timedata = 0;

    public float TimeMin = 4.0f;
    public float TimeMax = 8.0f;

    public string Idle = "Idle";
    public string SpeIdle = "SpeIdle";
    void Start()
	{

        anim = PublicFunction.GetComponentByLocalPath<Animation>(this.gameObject, "Mesh");
        anim1 = PublicFunction.GetComponentByLocalPath<Animation>(this.gameObject, "Mesh1");

        // Setting clip as well as cross-fading makes Idle the component's default clip, not just
        // the one playing now.
        if(anim != null && !string.IsNullOrEmpty(Idle))
        {
            anim.CrossFade(Idle);
            anim.clip = anim.GetClip(Idle);

        }

        if (anim1 != null && !string.IsNullOrEmpty(Idle))
        {
            anim1.CrossFade(Idle);
            anim1.clip = anim1.GetClip(Idle);
        }

        // The first wait is random, so figures started in the same frame do not all fire SpeIdle
        // at the same moment.
        timedata = Random.Range(TimeMin, TimeMax);
        if (DBStore.instance != null)
        {
            if (heroid != 0)
            {
                // If heroid is not in the hero table, nothing loads for this slot, and it does not
                // fall back to other.
                if (DBStore.instance.HeroDic().ContainsKey(heroid))
                {
                    // The load is asynchronous: SetHeroModel runs later as the callback, with the
                    // loaded asset.
                    Game.GetResourceManager().LoadResByKey(DBStore.instance.getHero(heroid).Model, SetHeroModel, null);
                }
            }
            else if(!string.IsNullOrEmpty(other))
            {
                Game.GetResourceManager().LoadResByKey(other, SetHeroModel, null);
            }

            if (heroid1 != 0)
            {
                if (DBStore.instance.HeroDic().ContainsKey(heroid1))
                {
                    Game.GetResourceManager().LoadResByKey(DBStore.instance.getHero(heroid1).Model, SetHeroModel1, null);
                }
            }
            else if(!string.IsNullOrEmpty(other1))
            {
                Game.GetResourceManager().LoadResByKey(other1, SetHeroModel1, null);
            }

        }
  
    }

    /// <summary>
    /// Restarts Idle on both figures each time the object is enabled. On the first enable, Start
    /// has not run yet, so anim and anim1 are null unless they were assigned in the inspector.
    /// </summary>
    void OnEnable()
    {

        if(string.IsNullOrEmpty(Idle))
        {
            return;
        }
        if (anim != null)
        {
            anim.clip = anim.GetClip(Idle);
            anim.CrossFade(Idle);
        }

        if (anim1 != null)
        {
            anim1.clip = anim1.GetClip(Idle);
            anim1.CrossFade(Idle);
        }
    }


	void Update()
	{


        // With TimeMin 4 and TimeMax 8, a draw of 5.3 means SpeIdle starts after about 5.3 seconds
        // of frames, and a new interval is drawn in the same step.
        if (timedata > 0)
            timedata -= Time.deltaTime;
        else
        {
            timedata = Random.Range(TimeMin, TimeMax);
            if(anim != null)
            {
                // CrossFadeQueued holds Idle until SpeIdle finishes, so the figure returns to its
                // loop without another Update step.
                anim.CrossFade(SpeIdle);
                anim.CrossFadeQueued(Idle);
            }
            if(anim1 != null)
            {
                anim1.CrossFade(SpeIdle);
                anim1.CrossFadeQueued(Idle);
            }

        }
	}

	/// <summary>
	/// Resource callback for the first slot. It does nothing when the loaded asset or objparent is
	/// null.
	/// </summary>
	void SetHeroModel(string id, Object obj, object userData = null)
	{
        if (obj != null && objparent != null)
        {


			var heroModel = Instantiate(obj) as GameObject;
            float scal = (heroModel).transform.localScale.x;

            if (heroModel.gameObject == null)
            {
                return;
            }
            if (objparent.gameObject == null)
            {
                return;
            }
            // The local transform is reset so the model sits exactly at objparent's pivot with no
            // rotation and unit scale, whatever values the prefab carried.
            heroModel.transform.parent = objparent.transform;
            heroModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            heroModel.transform.localScale = new Vector3(1, 1, 1);
            heroModel.transform.localPosition = new Vector3(0, 0, 0);

            if (heroModel == null)
            {
                Debug.LogWarning("heroModel == null");
                return;
            }

            if (heroModel.GetComponent<CapsuleCollider>() != null)
            {
                DestroyImmediate(heroModel.GetComponent<CapsuleCollider>());
            }


            FindAndSetRenderer(heroModel);

            // A null entry ends the whole callback, which skips the bounds, animation and layer
            // steps below.
            ParticleSystem[] BodyEffects = heroModel.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var mCollider in BodyEffects)
            {
                if (mCollider == null)
                {
                    Debug.LogWarning("mCollider == null");
                    return;
                }
                mCollider.gameObject.SetActive(false);
            }

            SkinnedMeshRenderer[] BodyWeaponEffects = heroModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (var mCollider in BodyWeaponEffects)
            {
                if (mCollider == null)
                {
                    Debug.LogWarning("mCollider == null");
                    return;
                }

                // Every skinned mesh gets local bounds with a half-size of 0.5 on each axis, a 1
                // by 1 by 1 box around the existing centre, which Unity uses for visibility
                // culling.
                Bounds bounds = mCollider.localBounds;
                bounds.extents = new Vector3(0.5f, 0.5f, 0.5f);
                mCollider.localBounds = bounds;
            }
            // The model's own Mesh Animation replaces the one found in Start, so later SpeIdle
            // calls drive the loaded model.
            if (Util.FindTransformByName(heroModel.gameObject.transform, "Mesh") != null)
            {
                anim = Util.FindTransformByName(heroModel.gameObject.transform, "Mesh").GetComponent<Animation>();
            }

            if (anim != null && !string.IsNullOrEmpty(Idle))
            {
                anim.CrossFade(Idle);
                anim.clip = anim.GetClip(Idle);
            }

            // Only the object named NPC13 calls SendReqGetBunState on the PlayerProxy, once per
            // model load.
            if (transform.name == "NPC13")
            {
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                playerProxy.SendReqGetBunState();
            }

            // This runs after parenting, so the loaded model's transforms are relabelled too.
            if (!string.IsNullOrEmpty(Layer))
            {
                Transform[] allChildren = this.gameObject.GetComponentsInChildren<Transform>(true);
                foreach (Transform child in allChildren)
                {
                    child.gameObject.layer = LayerMask.NameToLayer(Layer);
                }
            }


        }
	}


    /// <summary>
    /// Callback for the second slot. It works like SetHeroModel but leaves collider removal and
    /// particle hiding to FindAndSetRenderer, and does not resize bounds, change layers or send a
    /// request.
    /// </summary>
    void SetHeroModel1(string id, Object obj, object userData = null)
    {
        if (obj != null && objparent1 != null)
        {


            var heroModel = Instantiate(obj) as GameObject;
            float scal = (heroModel).transform.localScale.x;

            heroModel.transform.parent = objparent1.transform;
            heroModel.transform.localEulerAngles = new Vector3(0, 0, 0);
            heroModel.transform.localScale = new Vector3(1, 1, 1);
            heroModel.transform.localPosition = new Vector3(0, 0, 0);

            if (heroModel == null)
            {
                Debug.LogWarning("heroModel == null");
                return;
            }


            FindAndSetRenderer(heroModel);
           
            if (Util.FindTransformByName(heroModel.gameObject.transform, "Mesh") != null)
            {
                anim1 = Util.FindTransformByName(heroModel.gameObject.transform, "Mesh").GetComponent<Animation>();
            }

            if (anim1 != null && !string.IsNullOrEmpty(Idle))
            {
                anim1.CrossFade(Idle);
                anim1.clip = anim1.GetClip(Idle);
            }
        }
    }

    /// <summary>
    /// Prepares a loaded model. It removes the root CapsuleCollider, hides every particle object
    /// (inactive ones included) and gives each renderer a SceneObjSetActive component. A component
    /// is added only where one is missing, so repeated calls add no duplicates.
    /// </summary>
    void FindAndSetRenderer(GameObject obj)
    {

        if (obj.GetComponent<CapsuleCollider>() != null)
        {
            DestroyImmediate(obj.GetComponent<CapsuleCollider>());
        }

        ParticleSystem[] BodyEffects = obj.gameObject.GetComponentsInChildren<ParticleSystem>(true);
        foreach (var mCollider in BodyEffects)
        {
            if (mCollider == null)
            {
                Debug.LogWarning("mCollider == null");
                return;
            }
            mCollider.gameObject.SetActive(false);
        }
        Renderer[] mRenders = obj.GetComponentsInChildren<Renderer>(true);
        foreach (var mRender in mRenders)
        {
            if (mRender.GetComponent<SceneObjSetActive>() == null)
            {
                mRender.gameObject.AddComponent<SceneObjSetActive>();
            }
        }
    }
}
