/*
 * Runs the main-city scene around the player object held in NPC. Each frame it moves this rig onto
 * the player, fades whatever the camera ray passes through near one city character, and turns
 * wheel or pinch input into a short camera tween between two preset viewpoints. Start must run
 * first: it caches the mall proxy, replaces the player with a fresh clone, restores its saved
 * position, sets lighting and weather from weighted draws keyed on server time, and starts a
 * repeating check. That check finds the nearest city character and asks the server for players
 * there. CloneOtherPlayers spawns them, and ShowDoorplateUpdate keeps their nameplates placed by
 * index.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class CameraWay : MonoBehaviour
{
    public  bool    OpenDebug           = false;
    /// <summary>
    /// Set to the live instance in Start so other code can reach the scene without a lookup; it
    /// stays null until then.
    /// </summary>
    public static   CameraWay   pCameraWay          = null;

    /// <summary>
    /// Template for other players; CloneOtherPlayers copies it under the same parent and scale.
    /// </summary>
    public GameObject OtherPlayersMainObj;

    /// <summary>
    /// Assigned in Start, so ReqLoadHeroNPC sends no request if it is called before Start has run.
    /// </summary>
    private MallProxy mMallProxy;

    public GameObject weather;

    public GameObject camweather;
    
    public GameObject NPC;
    public GameObject Pet;
    public Camera m_cam;

    /// <summary>
    /// Screen offsets for the nameplates, matched by index to m_modelTransforms; CloneOtherPlayers
    /// appends to both lists so the pairs stay aligned.
    /// </summary>
    public List<Vector2> majorDoorplateOffsets;

    public Vector2 majorDoorplateOffsetsSelf;

    public List<Transform> m_modelTransforms;

    /// <summary>
    /// Renderers that were faded by the camera ray and must be restored to full opacity later.
    /// </summary>
    private List<Renderer> colliderObject = new List<Renderer>();
    /// <summary>
    /// City characters placed in the scene; their names are matched against server NPC names and
    /// their positions serve as spawn and query points.
    /// </summary>
    public List<GameObject> mMainSceneNPC = new List<GameObject>();


    private Vector2 tmpV2 = Vector2.zero;
    private Vector3 tmpV3 = Vector3.zero;

    /// <summary>
    /// Reads the UI root height once and caches it; 0 means not read yet, so a root that really had
    /// height 0 would be read again on every call.
    /// </summary>
    private int PropUiRootSizeY
    {
        get
        {
            if (uiRootSizeY == 0)
            {
                uiRootSizeY = (int)Game.GetUIRootSize().y;
            }
            return uiRootSizeY;
        }
    }

    /// <summary>
    /// Places nameplate i over model i, skipping any index that has no model or offset yet. The raw
    /// NGUI position is raised by (14.4 - camera local y) * 8: with the camera at y 12.4 the plate
    /// moves up 16 units, and at 14.4 it does not move.
    /// </summary>
    public void ShowDoorplateUpdate(List<Transform> doorplateUIs)
    {
        for (int i = 0; i < doorplateUIs.Count; i++)
        {
            if (i < m_modelTransforms.Count && i < majorDoorplateOffsets.Count && m_cam != null)
            {
                tmpV2 = Util.CaculateNguiPos(m_cam, m_modelTransforms[i], majorDoorplateOffsets[i], PropUiRootSizeY);
                tmpV3.x = tmpV2.x;
                tmpV3.y = tmpV2.y + (14.4f - m_cam.transform.localPosition.y) * 8;
                tmpV3.z = 0f;
                doorplateUIs[i].localScale = m_modelTransforms[i].localScale;
                doorplateUIs[i].localPosition = tmpV3;
            }
        }
    }

    /// <summary>
    /// Same placement as ShowDoorplateUpdate, but for the player's own plate, anchored on NPC with
    /// the single self offset and with no scale copied.
    /// </summary>
    public void ShowSelfUpdate(Transform tran)
    {
        tmpV2 = Util.CaculateNguiPos(m_cam, NPC.transform, majorDoorplateOffsetsSelf, PropUiRootSizeY);
        tmpV3.x = tmpV2.x;
        tmpV3.y = tmpV2.y + (14.4f - m_cam.transform.localPosition.y) * 8;
        tmpV3.z = 0f;
        tran.localPosition = tmpV3;
    }

    /// <summary>
    /// Start position of each city character, keyed by object name; it is static so it outlives
    /// this component and can be read without an instance.
    /// </summary>
    public static Dictionary<string, Vector3> MainSceneNPCWay = new Dictionary<string, Vector3>();  

    /// <summary>
    /// Field of view of the main camera, captured in Start.
    /// </summary>
    private float MainfieldOfView = 0;

    private float MainfieldOfViewLess = 50f;

    /// <summary>
    /// Set on press by myOnMouseDown; while true, Update calls the drag handler every frame.
    /// </summary>
    private bool isOperateMain = false;

    /// <summary>
    /// Last two touch positions, compared with the current ones to tell a pinch out from a pinch
    /// in.
    /// </summary>
    private Vector2 oldPosition1 = Vector2.zero;
    private Vector2 oldPosition2 = Vector2.zero;

    /// <summary>
    /// Static NPC table from DBStore, searched by fiveSecondRun for the nearest character's key.
    /// </summary>
    private Dictionary<int, NPC> NPCDic;

    /// <summary>
    /// Preset camera poses: VisualAngle2 is the zoomed-in target and VisualAngle1 the zoomed-out
    /// one.
    /// </summary>
    public GameObject VisualAngle1;
    public GameObject VisualAngle2;

    /// <summary>
    /// LightMap随机控制光照效果
    /// </summary>
    public bool LightMapSign = false;
    /// <summary>
    /// Replaced in Start by the length of LightMap1, which sets the size of both lightmap arrays.
    /// </summary>
    int LightMapNum = 3;
    public Texture2D[] LightMap1;

    /// <summary>
    /// Read with the same indices as LightMap1, so it needs at least as many entries.
    /// </summary>
    public Texture2D[] LightMap2;

    private LightmapData[] mLightmapData1;
    private LightmapData[] mLightmapData2;

    public Texture2D SunBg;
    public Texture2D NightBg;

    public Color DayfogColor;

    public Color NightfogColor;

    public float DayfogStartDistance;
    public float DayfogEndDistance;

    public float NightfogStartDistance;
    public float NightfogEndDistance;

    /// <summary>
    /// Loads the NPC table in Awake so it is ready before the first repeating check that Start
    /// schedules.
    /// </summary>
    private void Awake()
    {
        if (null != DBStore.instance)
        {
            NPCDic = DBStore.instance.NPCDic();
        }
    }

    /// <summary>
    /// Asks the server for up to 20 offline players, then calls fiveSecondRun at once and every 2
    /// seconds after.
    /// </summary>
    public void ReqLoadHeroNPC()
    {
        if (mMallProxy != null)
        {
            MallProxy.SendNGReqPullOfflinePersons(20);
        }

        InvokeRepeating("fiveSecondRun", 0, 2f);
    }

    private int uiRootSizeY;

    /// <summary>
    /// Order matters: the proxy is cached before ReqLoadHeroNPC, and the player is cloned before
    /// the pet is bound to it and before its saved position is restored.
    /// </summary>
    void Start ()
    {
        pCameraWay  = this;

        mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;

        if (mMallProxy != null)
        {
            // Empties the client cache of other players' info so entries from an earlier visit are
            // not reused.
            mMallProxy.mClientPersonInfoDic.Clear();
        }

        Camera cam = PublicFunction.GetComponentByLocalPath<Camera>(gameObject, "Main Camera");

        MainfieldOfView = cam.fieldOfView;
      
        // Records each city character's position under its name; an entry with the same name
        // overwrites the older one.
        for (int i = 0; i < mMainSceneNPC.Count; i++)
        {
            MainSceneNPCWay[mMainSceneNPC[i].name] = mMainSceneNPC[i].transform.localPosition;
        }

        if (Game.GetUIManager() != null && Game.GetUIManager().GetWnd(MainSceneWnd.NAME) != null && Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>() != null)
        {
            Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().SetTweenCol();
        }
        MainSceneWndComponent.TweenColbol = true;

        // Every plate offset is set to (0, 70 - fov); with a field of view of 40 that is (0, 30).
        for (int i = 0; i < majorDoorplateOffsets.Count; i++)
        {
            majorDoorplateOffsets[i] = new Vector2(0, 70 - cam.fieldOfView);
        }
        majorDoorplateOffsetsSelf = new Vector2(0, 70 - cam.fieldOfView);


        if (Game.GetAudioManager() != null)
        {
            SetWeather(Game.GetAudioManager().isWeather);
        }

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy != null)
        {
            if (playerProxy.playerBaseInfo != null)
            {
                // Adds a zero entry for this player if none is stored, so the lookup after the
                // clone always finds a value.
                if (!AgentLocomotion.mMainSelfVector.ContainsKey(playerProxy.playerBaseInfo.userID))
                {
                    AgentLocomotion.mMainSelfVector[playerProxy.playerBaseInfo.userID]=Vector3.zero;
                }
            }
        }

        if (null != DBStore.instance)
        {
            // Replaces the scene player with an active clone at the local origin, with the same
            // parent, rotation, scale and name. The original is destroyed at once and NPC points
            // to the clone, so every later reference, the pet's included, uses the clone.
            GameObject TempObj = GameObject.Instantiate(NPC);
            TempObj.transform.parent = NPC.transform.parent;
            TempObj.transform.localEulerAngles = NPC.transform.localEulerAngles;
            TempObj.transform.localScale = NPC.transform.localScale;
            TempObj.transform.localPosition = new Vector3(0, 0, 0);
            TempObj.gameObject.SetActive(true);
            TempObj.name = NPC.gameObject.name;
            GameObject.DestroyImmediate(NPC);
            NPC = TempObj;
        }

        // Binds the pet to the clone, since the object it knew before has just been destroyed.
        Pet.GetComponent<PetAgentLocomotion>().player = NPC;
        Pet.transform.localPosition = new Vector3(0, 0, 0) ;

        ReqLoadHeroNPC();

        // Puts the player and the pet back at the last position stored for this user, or at the
        // origin for a first visit.
        if (playerProxy != null && AgentLocomotion.mMainSelfVector.ContainsKey(playerProxy.playerBaseInfo.userID))
        {
            NPC.transform.localPosition = AgentLocomotion.mMainSelfVector[playerProxy.playerBaseInfo.userID];
            Pet.transform.localPosition = AgentLocomotion.mMainSelfVector[playerProxy.playerBaseInfo.userID];
        }

        if (null != DBStore.instance)
        {
            // For each Rising whose Time is below the server time, draws one state id weighted by
            // count. Each qualifying entry overwrites the previous draw, so the last one in
            // dictionary order decides Rans; with none, Rans stays 0.
            List<Rising> Risings = new List<Rising>(DBStore.instance.RisingDic().Values);
            int secondsOfDay = 0;
            secondsOfDay = Game.GetTimeManager().serverRemainTime();
            Rans = 0;
            for (int i = 0; i < Risings.Count; i++)
            {
            	if(secondsOfDay > Risings[i].Time)
                {
                    List<Advert> candidates = new List<Advert>();
                    for (int j = 0; j < Risings[i].State.Count; j++)
                    {
                        candidates.Add(new Advert() { id = Risings[i].State[j].id, Weight = Risings[i].State[j].count });
                    }
                    Rans=PublicFunction.GetRandomList(candidates, 1)[0].id;
                }
            }

            // State 1 takes the day set, as the main window's blurred backdrop takes its first
            // texture for it; any other draw, 0 included, takes the night set.
            LightMapSign = Rans == 1;

            // Builds day and night lightmap sets from the two texture arrays, entry by entry.
            LightMapNum = LightMap1.Length;
            mLightmapData1 = new LightmapData[LightMapNum];
            mLightmapData2 = new LightmapData[LightMapNum];
            for (int i = 0; i < LightMapNum; i++)
            {
                mLightmapData1[i] = new LightmapData();
                mLightmapData1[i].lightmapColor = LightMap1[i];
                mLightmapData2[i] = new LightmapData();
                mLightmapData2[i].lightmapColor = LightMap2[i];
            }

            // Day setup: day lightmaps, day sky texture and day fog distances and colour.
            if (LightMapSign)
            {
                LightmapSettings.lightmaps = mLightmapData1;
                if (SunBg != null)
                {
                    PublicFunction.GetComponentByLocalPath<Renderer>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject, "MainSceneModel1/Base/MainScene_Sky").material.mainTexture = SunBg;
                }
                RenderSettings.fogStartDistance = DayfogStartDistance;
                RenderSettings.fogEndDistance = DayfogEndDistance;
                RenderSettings.fogColor = DayfogColor;

            }
            else
            {
                // Night setup: night lightmaps, the Night object shown, a SceneObjSetActive added
                // once to each of its particle systems, night sky and night fog.
                LightmapSettings.lightmaps = mLightmapData2;
                PublicFunction.GetComponentByLocalPath<Transform>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject, "MainSceneModel1/Night").gameObject.SetActive(true);
                ParticleSystem[] parSystems = PublicFunction.GetComponentByLocalPath<Transform>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject, "MainSceneModel1/Night").gameObject.GetComponentsInChildren<ParticleSystem>(true);
                foreach (ParticleSystem parSys in parSystems)
                {
                    if (null == parSys.GetComponent<SceneObjSetActive>())
                    {
                        parSys.gameObject.AddComponent<SceneObjSetActive>();
                    }
                }

                if (NightBg != null)
                {
                    PublicFunction.GetComponentByLocalPath<Renderer>(NPC.GetComponent<AgentLocomotion>().MainSceneModel.gameObject, "MainSceneModel1/Base/MainScene_Sky").material.mainTexture = NightBg;
                }

                RenderSettings.fogStartDistance = NightfogStartDistance;
                RenderSettings.fogEndDistance = NightfogEndDistance;
                RenderSettings.fogColor = NightfogColor;
            }
        }
    }

    /// <summary>
    /// Moves the player to vec and the pet 1 unit along x from it. Each object is moved only if it
    /// exists.
    /// </summary>
    public void SetVector(Vector3 vec)
    {
        if (NPC != null)
        {
            NPC.transform.localPosition = vec;
        }
        if (Pet != null)
        {
            Pet.transform.localPosition =  vec = vec + new Vector3(1,0,0);
        }
    }

    void Update ()
    {
        if (NPC != null)
        {
            // Keeps the camera rig on the player's world position every frame.
            transform.position = NPC.transform.position;
        }

        // Occlusion fading runs only while the player is within 25 units of the second city
        // character.
        if (PublicFunction.GetDistance(NPC.transform.localPosition, mMainSceneNPC[1].transform.localPosition) < 25)
        {
            // Collects everything within 100 units along the camera's view line. With more than
            // one hit, something lies between the camera and the scene.
            RaycastHit[] hit = Physics.RaycastAll(m_cam.transform.position, m_cam.transform.forward, 100f);

            if (hit.Length > 1)
            {
                if (OpenDebug)
                    Debug.Log(" hit.Length =" + hit.Length);

                for (int i = 0; i < hit.Length; i++)
                {
                    Renderer rendererColID = hit[i].collider.gameObject.GetComponent<Renderer>();
                    // Skips any collider that has no Renderer and goes on with the remaining hits.
                    if (rendererColID == null) continue;
                    if (rendererColID.gameObject.name != "SG_Env_MainScene_Snow")
                    {
                        // Every non-snow hit is recorded once for restoring and faded to alpha
                        // 0.5.
                        if (!colliderObject.Contains(rendererColID))
                        {
                            colliderObject.Add(rendererColID);
                        }
                        SetMaterialsColor(rendererColID, 0.5f);
                    }
                    else if (rendererColID.gameObject.name =="SG_Env_MainScene_Snow" && hit.Length == 2)
                    {
                        for (int j = 0; j < colliderObject.Count; j++)
                        {
                            SetMaterialsColor(colliderObject[j], 1);
                        }
                    }

                    rendererColID = null;
                }
            }
            else
            {
                // With one hit or none, nothing is in the way, so the recorded renderers are
                // restored.
                for (int i = 0; i < colliderObject.Count; i++)
                {
                    SetMaterialsColor(colliderObject[i], 1);
                }
            }

            hit = null;
        }

        // Editor and desktop builds zoom with the mouse wheel: scrolling up zooms in and scrolling
        // down zooms out. Other platforms use touches.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0)
            {
                setCamPos(true);
            }
            else if (Input.GetAxis("Mouse ScrollWheel") < 0)
            {
                setCamPos(false);
            }
            {
                if (Input.GetMouseButtonDown(0))
                {
                    myOnMouseDown();
                }
                if (isOperateMain)
                {
                    myOnMouseDrag();
                }
            }
        }
        else
        {
            if (Input.touchCount > 1)
            {
                // A pinch is handled only on frames where one of the first two touches has moved.
                // The old positions are set when a finger of the pair lands, so the first moving
                // frame compares against the spread of this gesture.
                if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    oldPosition1 = Input.GetTouch(0).position;
                    oldPosition2 = Input.GetTouch(1).position;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    Vector3 tempPos1 = Input.GetTouch(0).position;
                    Vector3 tempPos2 = Input.GetTouch(1).position;
                    if (isEnlarge(oldPosition1, oldPosition2, tempPos1, tempPos2))
                    {
                        setCamPos(true);
                    }
                    else
                    {
                        setCamPos(false);
                    }
                    oldPosition1 = tempPos1;
                    oldPosition2 = tempPos2;
                }
            }
            else
            {
                // With exactly one finger, a touch that begins acts as a press and a moving touch
                // acts as a drag.
                if (Input.touchCount > 0)
                {
                    if (Input.touchCount == 1)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            myOnMouseDown();
                        }
                        if (isOperateMain)
                        {
                            if (Input.GetTouch(0).phase == TouchPhase.Moved)
                            {
                                myOnMouseDrag();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Spawns another player from the template. It is shrunk to zero scale when players are masked,
    /// so it still exists and moves but is not seen.
    /// </summary>
    public GameObject CloneOtherPlayers(uint npcid, PersonInfo info)
    {
        GameObject Player;

        Player = Instantiate(OtherPlayersMainObj.gameObject);
        Player.transform.parent = OtherPlayersMainObj.transform.parent;
        Player.transform.localScale = OtherPlayersMainObj.transform.localScale;

        if (Game.GetAudioManager().isMaskPlayer)
        {
            Player.transform.localScale = Vector3.zero;
        }

        // Places the clone within 4 units on x and z of the city character whose name matches
        // npcid. If no name matches, it appears at the local player's position; with an empty
        // character list it stays inactive.
        for (int i = 0; i < mMainSceneNPC.Count; i++)
        {
            if (mMainSceneNPC[i].name == mMallProxy.GetNameFromNPCId(npcid))
            {
                Player.transform.localPosition = mMainSceneNPC[i].transform.localPosition + new Vector3(Random.Range(-4f, 4f), 0, Random.Range(-4f, 4f));
                Player.gameObject.SetActive(true);
                break;
            }
            else
            {
                if (i == mMainSceneNPC.Count - 1)
                {
                    Player.transform.localPosition = NPC.transform.localPosition;
                    Player.gameObject.SetActive(true);
                }
            }
        }

        Player.GetComponent<AIMainSceneOtherPlayers>().InitData(info);
        
        // Adds a zero offset and the new transform together so nameplate indices stay paired.
        majorDoorplateOffsets.Add(new Vector2());
        m_modelTransforms.Add(Player.transform);

        return Player;
    }


    // 寻找切换至下一个Npc
    public void ChangeEndWay(string npcName,PersonInfo info)
    {
        // Matches only models whose object name equals the player's uid. A model with a negative
        // WalkWait stops walking and starts its search at once; otherwise the first argument is a
        // random whole number from 1 to 7.
        for (int i = 0; i < m_modelTransforms.Count; ++i)
        {
            if (m_modelTransforms[i].gameObject.name == info.uid.ToString())
            {
                AIMainSceneOtherPlayers AI = m_modelTransforms[i].GetComponent<AIMainSceneOtherPlayers>();
                if (AI.WalkWait < 0)
                {
                    AI.IamWalking = false;
                    AI.StartFind(0, npcName);
                }
                else
                {
                    AI.StartFind(UnityEngine.Random.Range(1, 8), npcName);
                }
            }
        }
    }

    /// <summary>
    /// false turns weather on and picks it; true turns both weather roots off.
    /// </summary>
    public void SetWeather(bool bol)
    {
        if (!bol)
        {
            weather.gameObject.SetActive(true);
            camweather.gameObject.SetActive(true);

            // Same weighted draw as the Start lighting, but over the Weather entries. The last
            // qualifying Rising wins, and the sign stays 0 if none qualifies.
            List<Rising> Risings = new List<Rising>(DBStore.instance.RisingDic().Values);
            int secondsOfDay = 0;
            secondsOfDay = Game.GetTimeManager().serverRemainTime();
            int weathersign = 0;
            for (int i = 0; i < Risings.Count; i++)
            {
                if (secondsOfDay > Risings[i].Time)
                {
                    List<Advert> candidates = new List<Advert>();
                    for (int j = 0; j < Risings[i].Weather.Count; j++)
                    {
                        candidates.Add(new Advert() { id = Risings[i].Weather[j].id, Weight = Risings[i].Weather[j].count });
                    }
                    weathersign = PublicFunction.GetRandomList(candidates, 1)[0].id;
                }
            }
            SetWeather(weathersign);
        }
        else
        {
            weather.gameObject.SetActive(false);
            camweather.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides every child of both weather roots, then shows only the child named by the number, such
    /// as "2", in each root that has one.
    /// </summary>
    public  void SetWeather(int weathersign)
    {
        Transform tmpTransforms = weather.transform;
        for (int i = 0; i < tmpTransforms.childCount; i++)
        {
            tmpTransforms.GetChild(i).gameObject.SetActive(false);
        }
        tmpTransforms = camweather.transform;
        for (int i = 0; i < tmpTransforms.childCount; i++)
        {
            tmpTransforms.GetChild(i).gameObject.SetActive(false);
        }

        if (PublicFunction.GetComponentByLocalPath<Transform>(weather, weathersign.ToString()) != null)
        {
            weather.gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(weather, weathersign.ToString()).gameObject.SetActive(true);
        }
        if (PublicFunction.GetComponentByLocalPath<Transform>(camweather, weathersign.ToString()) != null)
        {
            camweather.gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(camweather, weathersign.ToString()).gameObject.SetActive(true);
        }
    }

    //设置半透
    private void SetMaterialsColor(Renderer _renderer, float Transpa)
    {
        if (_renderer)
        {
            if (_renderer.gameObject.name == "SG_Env_MainScene_Snow" || _renderer.gameObject.tag == "Terrain") return;

            if (Transpa == 1)
            {
                _renderer.material.shader = Shader.Find("Transparent/Cutout/Diffuse");
                _renderer.material.color = new Color(_renderer.material.color.r, _renderer.material.color.g, _renderer.material.color.b, Transpa);
            }
            else
            {
                _renderer.material.shader = Shader.Find("Transparent/Diffuse");
                _renderer.material.color = new Color(_renderer.material.color.r, _renderer.material.color.g, _renderer.material.color.b, Transpa);
            }

        }
    }

    /// <summary>
    /// Removes any running position tween before adding a new one, so only one tween drives the
    /// camera. It starts from the current pose, so a zoom that interrupts another continues from
    /// where the camera is and reaches the target in 0.5 seconds.
    /// </summary>
    private void setCamPos(bool isEnl)
    {
        if (m_cam.GetComponent<TweenPosition>() != null)
        {
            DestroyImmediate(m_cam.GetComponent<TweenPosition>());
        }

        TweenPosition TempPos = m_cam.gameObject.AddComponent<TweenPosition>();
        TempPos.from = m_cam.transform.localPosition;
        if (isEnl)
        {
            TempPos.to = VisualAngle2.transform.localPosition;
        }
        else
        {
            TempPos.to = VisualAngle1.transform.localPosition;
        }
        TempPos.duration = 0.5f;
        TempPos.delay = 0;
        TempPos.ignoreTimeScale = false;
        TempPos = null;

        //相机角度
        if (m_cam.GetComponent<TweenRotation>() != null)
        {
            DestroyImmediate(m_cam.GetComponent<TweenRotation>());
        }

        TweenRotation TempEule = m_cam.gameObject.AddComponent<TweenRotation>();
        TempEule.from = m_cam.transform.localEulerAngles;
        if (isEnl)
        {
            TempEule.to = VisualAngle2.transform.localEulerAngles;
        }
        else
        {
            TempEule.to = VisualAngle1.transform.localEulerAngles;
        }
        TempEule.duration = 0.5f;
        TempEule.delay = 0;
        TempEule.ignoreTimeScale = false;
        TempEule = null;
    }

    /// <summary>
    /// Compares squared finger gaps: 100 pixels apart before and 120 after gives 10000 &lt; 14400,
    /// so it returns true and the camera zooms in; an equal gap counts as a zoom out.
    /// </summary>
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float leng1 = (oP1 - oP2).sqrMagnitude;
        float leng2 = (nP1 - nP2).sqrMagnitude;
        if (leng1 < leng2)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void myOnMouseDown()
    {
        isOperateMain = true;
    }

    private void myOnMouseUp()
    {
        isOperateMain = false;
    }

    private void myOnMouseDrag()
    {
    }

    private string NowNearNPCName;

    /// <summary>
    /// Finds the nearest city character; characters 999 or more units away are never picked. Only
    /// when the nearest one changes does it leave the current server module, join the new
    /// character's module and request as many players as it can still accept there, sending nothing
    /// when that number is 0 or less.
    /// </summary>
    public  void    fiveSecondRun()
    {
        string oldNPC = NowNearNPCName;

        float mindistance = 999;

        for (int i = 0; i < mMainSceneNPC.Count; i++)
        {
            float handistance = (float)PublicFunction.GetDistance(NPC.transform.localPosition, mMainSceneNPC[i].transform.localPosition);

            if (mindistance > handistance)
            {
                mindistance = handistance;
                NowNearNPCName = mMainSceneNPC[i].name;
            }
        }

        if (oldNPC != NowNearNPCName)
        {
            if (NPCDic != null)
            {
                foreach (NPC npc in NPCDic.Values)
                {
                    // Every NPC entry whose key matches repeats the leave, join and pull requests,
                    // so duplicate keys send them more than once.
                    if (npc.NpcKey.Equals(NowNearNPCName.ToString()))
                    {
                        MallProxy.SendNGReqLeaveModule();
                        MallProxy.SendNGReqJoinModule(mMallProxy.GetNPCIdFromName(NowNearNPCName));
                        
                        if (PublicFunction.ShowLogSign)
                            Debug.Log("NPC变更，开始请求最近玩家信息,NPCid = " + npc + "NPCname = " + NowNearNPCName);

                        int CanAckNum = mMallProxy.GetLessCanAckNPCNum(NowNearNPCName);

                        if (CanAckNum > 0)
                        {
                            MallProxy.SendNGReqPullModulePersons(mMallProxy.GetNPCIdFromName(NowNearNPCName), ((uint)(CanAckNum)));
                        }
                        else
                        {
                            if (PublicFunction.ShowLogSign)
                                Debug.Log("该NPC附近玩家已满，无需请求");
                        }
                    }
                }
            }
            else
            {
                Debug.LogWarning("NPCDic == null");
            }
        }
    }

    /// <summary>
    /// Id from the weighted state draw in Start; it is static so other code can read it without an
    /// instance.
    /// </summary>
    public static int Rans;
}
