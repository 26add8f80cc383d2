/*
 * Per-unit battle HUD widget that projects a world position into NGUI coordinates each frame. It
 * also drives its child blood bar, buff bar, arms badge and a row of bean sprites. LoadAsset must
 * run before CreateInstanceFromAsset, which clones the cached prefab. StaticInit must run before
 * Update3DPos, because it caches the UI root height used for projection. Update3DPos stores the
 * viewport depth in z, which Comparer and CompareTo use to put farther parts first, and the depth
 * setters forward draw order to the children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class BloodAngryPart : EntBase
    {

        /// <summary>
        /// Orders parts by descending z, so the part farthest from the camera comes first, and
        /// equal z compares as 0. For example, with z 10 and z 4, Compare returns -1 and the z 10
        /// part sorts ahead.
        /// </summary>
        public class Comparer : IComparer<BloodAngryPart>
        {
            public Comparer() { }

            public int Compare(BloodAngryPart x, BloodAngryPart y)
            {
                if (x.z > y.z)
                {
                    return -1;
                }
                if (x.z < y.z)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Shared instance, so sorting does not need a new comparer each time.
        /// </summary>
        public static Comparer cmp = new Comparer();

        /// <summary>
        /// Set only by StaticInit; until then both are 0 and Update3DPos places every visible part
        /// at (0, 0).
        /// </summary>
        private static float msNguiScreenHeight;
        private static float msHalfNguiScreenHeight;

        /// <summary>
        /// Cached prefab. UnloadAsset clears the reference, after which CreateInstanceFromAsset has
        /// nothing to clone until LoadAsset runs again.
        /// </summary>
        private static UnityEngine.Object msAsset = null;

        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                msAsset = UnityEngine.Resources.Load("Prefabs/Battle/BattleHud/BloodAngryHud");
            }
        }

        public static void UnloadAsset()
        {
            if (null != msAsset)
            {
                msAsset = null;
            }
        }

        public static BloodAngryPart CreateInstanceFromAsset()
        {
            // Needs LoadAsset to have run; returns null if the clone's root carries no
            // BloodAngryPart.
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(msAsset) as UnityEngine.GameObject;
            return go.GetComponent<BloodAngryPart>();
        }

        public static void StaticInit()
        {
            // The root's manual height is the virtual screen height that viewport y is mapped
            // into; half of it recentres the origin.
            msNguiScreenHeight = Game.GetUIManager().uiRoot.manualHeight;
            msHalfNguiScreenHeight = msNguiScreenHeight * 0.5f;
        }

        public uint intkey;
        public BloodArms mBloodArms;
        /// <summary>
        /// The unit's own arms type, set by ShowArms and read by GetRestraint.
        /// </summary>
        private BloodArms.BloodArmsType mMyType;
        public BloodHud bloodHud;
        public AngerHud angryHud;
        public UISprite bkg;
        public BufHud bufHud;
        public UnityEngine.GameObject bkgEffect;
        private UISprite bkgEffectSprite;
        /// <summary>
        /// Last state given to ChangeFuncActive, so the blood bar is stopped only on a change from
        /// true to false.
        /// </summary>
        private bool mFuncActive;
        /// <summary>
        /// Viewport depth from the last Update3DPos call; zero or below means the point was not in
        /// front of the camera.
        /// </summary>
        public float z;
        private UnityEngine.Vector3 mTmpNguiPos;

        /// <summary>
        /// Gun suppresses Cavalry, Cavalry suppresses Bow and Bow suppresses Gun; the reverse
        /// pairings give BeSuppressed, and the same type or any unlisted type gives Null. For
        /// example, mMyType Bow against Gun returns Suppressed.
        /// </summary>
        public BloodArms.BloodArmsRestraint GetRestraint(BloodArms.BloodArmsType type)
        {
            switch (mMyType) 
            {
                // With no type of its own, the part also hides any restraint display before
                // returning Null.
                case BloodArms.BloodArmsType.Null:
                    CloseArmsBattle();
                    break;
                case BloodArms.BloodArmsType.Gun:
                    {
                        if (type == BloodArms.BloodArmsType.Gun)
                        {
                            return BloodArms.BloodArmsRestraint.Null;
                        }
                        else if (type == BloodArms.BloodArmsType.Cavalry)
                        {
                            return BloodArms.BloodArmsRestraint.Suppressed;
                        }
                        else if (type == BloodArms.BloodArmsType.Bow)
                        {
                            return BloodArms.BloodArmsRestraint.BeSuppressed;
                        }
                        break;
                    }
                    
                case BloodArms.BloodArmsType.Cavalry:
                    {
                        if (type == BloodArms.BloodArmsType.Gun)
                        {
                            return BloodArms.BloodArmsRestraint.BeSuppressed;
                        }
                        else if (type == BloodArms.BloodArmsType.Cavalry)
                        {
                            return BloodArms.BloodArmsRestraint.Null;
                        }
                        else if (type == BloodArms.BloodArmsType.Bow)
                        {
                            return BloodArms.BloodArmsRestraint.Suppressed;
                        }
                        break;
                    }
                    
                case BloodArms.BloodArmsType.Bow:
                    {
                        if (type == BloodArms.BloodArmsType.Gun)
                        {
                            return BloodArms.BloodArmsRestraint.Suppressed;
                        }
                        else if (type == BloodArms.BloodArmsType.Cavalry)
                        {
                            return BloodArms.BloodArmsRestraint.BeSuppressed;
                        }
                        else if (type == BloodArms.BloodArmsType.Bow)
                        {
                            return BloodArms.BloodArmsRestraint.Null;
                        }
                        break;
                    }
                    
            }
            return BloodArms.BloodArmsRestraint.Null;
        }

        //显示兵种克制
        public void ShowArmsBattle(BloodArms.BloodArmsRestraint restraint)
        {
            if (mBloodArms != null)
            {
                mBloodArms.ShowArmsBattle(restraint);
            }
        }

        //关闭克制显示
        public void CloseArmsBattle()
        {
            if (mBloodArms != null)
            {
                mBloodArms.CloseArmsBattle();
            }
        }

        /// <summary>
        /// The type is stored before the null check, so GetRestraint works even without an
        /// mBloodArms child.
        /// </summary>
        public void ShowArms(BloodArms.BloodArmsType type, uint armslv)
        {
            mMyType = type;
            if (mBloodArms != null)
            {
                mBloodArms.ShowArms(type, armslv);
            }
        }


        /// <summary>
        /// Shows the "Tr" child only when id is a key in mGetTRIdDic. Each child must be named by
        /// an integer, and it gets the Bean1 sprite when its number is below the mGetTRDataDic
        /// value for id, otherwise Bean2. For example, with a value of 2 and children "0", "1" and
        /// "2", children 0 and 1 get Bean1 and child 2 gets Bean2.
        /// </summary>
        public void ShowTR(uint id)
        {
            UnityEngine.Transform mTR = PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(this.gameObject, "Tr");
            if (mTR != null)
            {
                if (InterCmdCtrl.sInstance.mGetTRIdDic.ContainsKey(id))
                {
                    mTR.gameObject.SetActive(true);
                    for (int i = 0; i < mTR.childCount; i++)
                    {
                        UISprite intsprite = mTR.GetChild(i).GetComponent<UISprite>();

                        // int.Parse throws on any child name that is not an integer.
                        if (int.Parse(intsprite.gameObject.name) < InterCmdCtrl.sInstance.mGetTRDataDic[id])
                        {
                            // Only a child switching into the Bean1 state turns on its Effect
                            // child and toggles itself off and on, so this happens once per switch
                            // rather than on every call.
                            if (intsprite.spriteName != "SG2_UI_Fight_TreasureBean1")
                            {
                                intsprite.spriteName = "SG2_UI_Fight_TreasureBean1";

                                PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(intsprite.gameObject, "Effect").gameObject.SetActive(true);
                                intsprite.gameObject.SetActive(false);
                                intsprite.gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(intsprite.gameObject, "Effect").gameObject.SetActive(false);
                            intsprite.spriteName = "SG2_UI_Fight_TreasureBean2";
                        }

                    }
                }
                else
                {
                    mTR.gameObject.SetActive(false);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("Not find UISprite in " + this.gameObject.name);
            }
        }
        /// <summary>
        /// ShowTR(0) first sets the bean row from entry 0, which hides it if there is no such
        /// entry. Then the child HUDs initialize, and the background effect starts hidden with an 8
        /// fps looping animation if one is attached. The bkgEffectDepth setter needs the sprite
        /// cached here.
        /// </summary>
        protected override void onInit()
        {
            ShowTR(0);
            bloodHud.Init();
            bufHud.Init();
            bkgEffect.SetActive(false);
            bkgEffectSprite = bkgEffect.GetComponent<UISprite>();
            mFuncActive = false;
            UISpriteAnimationEx anim = bkgEffect.GetComponent<UISpriteAnimationEx>();
            if (anim != null)
            {
                anim.framesPerSecond = 8;
                anim.loop = true;
            }
        }

        /// <summary>
        /// BloodHud.Release destroys the slider's object. The buff bar is cleared and mFuncActive
        /// returns to its initial false.
        /// </summary>
        protected override void onRelease()
        {
            bloodHud.Release();
            bufHud.Clear();
            mFuncActive = false;
        }

        /// <summary>
        /// Unlike Comparer, this never returns 0: equal z gives -1 in both directions, and
        /// otherwise larger z comes first.
        /// </summary>
        public int CompareTo(BloodAngryPart other)
        {
            if (z < other.z)
            {
                return 1;
            }
            return -1;
        }

        public void SetBloodHudColor(BloodHud.ColorMode colorMode)
        {
            bloodHud.SetColor(colorMode);
        }

        /// <summary>
        /// Only a change to false does more than set the flag: it calls BloodHud.Stop, which
        /// settles the fade and heal animations.
        /// </summary>
        public void ChangeFuncActive(bool active)
        {
            if (mFuncActive != active)
            {
                mFuncActive = active;
                if (!active)
                {
                    bloodHud.Stop();
                }
            }
        }

        /// <summary>
        /// Maps the viewport position (0..1 on each axis) into NGUI units centred on the screen,
        /// using the cached height and the camera aspect for the width. For example, height 720
        /// with aspect 16/9 gives width 1280, so viewport (0.75, 0.5) becomes (320, 0).
        /// </summary>
        public void Update3DPos(UnityEngine.Camera cam, UnityEngine.Vector3 pos,UnityEngine.Transform tran)
        {
            Vector3 viewportPos = cam.WorldToViewportPoint(pos);
            if (viewportPos.z > 0)
            {
                float nguiScreenWidth = msNguiScreenHeight * cam.aspect;
                mTmpNguiPos.x = viewportPos.x * nguiScreenWidth - nguiScreenWidth * 0.5f;
                mTmpNguiPos.y = viewportPos.y * msNguiScreenHeight - msHalfNguiScreenHeight;
                mTmpNguiPos.z = 0;
                // Both coordinates are rounded to whole units.
                mTmpNguiPos.x = Mathf.RoundToInt(mTmpNguiPos.x);
                mTmpNguiPos.y = Mathf.RoundToInt(mTmpNguiPos.y);
                cachedTransform.localPosition = mTmpNguiPos;
            }
            else
            {
                // A point not in front of the camera is moved to Util.FarPoint with z set to 0.
                mTmpNguiPos = Util.FarPoint;
                mTmpNguiPos.z = 0;
                cachedTransform.localPosition = mTmpNguiPos;
            }
            // tran must have a parent and a grandparent; the grandparent becomes the blood bar's
            // model link, which BloodHud uses to report HP to a BattleActor and to find a skill
            // effect to destroy.
            bloodHud.modeladd = tran.parent.parent;
            Transform tr = tran.parent.parent.GetComponent<Transform>();
            if (tr != null)
            {
                // If this skill effect exists under the model, it is given the blood bar's
                // transform.
                BattleEffect efx = PublicFunction.GetComponentByLocalPath<BattleEffect>(tr.gameObject, "KEY_EffectRoot/SkillEffect23161SkillEffect23161(Clone)");
                if (efx != null)
                {
                    efx.UImodeladd = bloodHud.transform;
                }
            }
            // z is written even when the point is behind the camera, so sorting still sees its
            // depth.
            z = viewportPos.z;
        }


        /// <summary>
        /// Setter-only depths forward NGUI draw order to the children; this one needs onInit to
        /// have cached bkgEffectSprite.
        /// </summary>
        public int bkgEffectDepth
        {
      
            set { bkgEffectSprite.depth = value; }
        }
        
        public int backGrdDepth
        {
            set { bkg.depth = value; }
        }
        
        public int bloodFadeDepth
        {
            set { bloodHud.fadeDepth = value; }
        }

        /// <summary>
        /// One depth value is shared by the slider foreground and the buff bar.
        /// </summary>
        public int bloodForeGrdDepth
        {
            set 
            { 
                bloodHud.depth = value;
                bufHud.SetDepth(value);
            }
        }

        public int angryElemDepth
        {
            set
            {
            }
        }
    }

}
