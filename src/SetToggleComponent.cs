/*
 * Drives one row of a settings list: InitItemData gives it a switch ID, its starting state and the
 * owning AudioSetWndComponent, then draws the toggle and attaches click handlers once. For most
 * rows the sprite "SG2_UI_BSet_kaiguan1" means on and "kaiguan2" means off; row 12 is inverted and
 * row 3 swaps two labels by rotating a single sprite. A click first runs OnclickAlltog, which
 * flips the sprite and stores the new state in nowState, then the handler chosen for the ID;
 * multicast delegates run in the order they were added. Rows with no dedicated handler record
 * their new state in the owner's changeList, and voice channel rows 13 to 16 are kept mutually
 * exclusive through its yyChatList. Click handling reads the GameObject's name as the row ID, so
 * the object name must match the switch ID.
 */
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;

public class SetToggleComponent : MonoBehaviour {
    public UILabel togname;
    public UISprite toggleSp;
    public UILabel perfect;
    public UILabel smooth;
    /// <summary>
    /// Row ID given to InitItemData; it picks the label, the handler and the tid written to
    /// changeList.
    /// </summary>
    private int SysSwitchID;
    /// <summary>
    /// State the row was set to by the last click, written in OnclickAlltog and read by
    /// OnclickOtherTog.
    /// </summary>
    private bool nowState;
    private AudioSetWndComponent audioComp;
    /// <summary>
    /// Guards against adding the click handlers twice, since += would make every later InitItemData
    /// call stack another copy.
    /// </summary>
    private bool isEnentListenAdd;
    private bool initState = true;

    void Start () {
		
    }

    void Update () {
		
    }

    public void InitItemData (bool isOpen, bool togstate, int index, AudioSetWndComponent comp) {
        SysSwitchID = index;
        audioComp = comp;
        initState = togstate;
        // IDs 0 and 20 get fixed label keys, but a matching SysSwitch table entry overwrites
        // either label.
        if (SysSwitchID == 0) {
            togname.text = Game.GetLanguageByKey ("SystemSettingsID1000041");
        } else if (SysSwitchID == 20) {
            togname.text = Game.GetLanguageByKey ("SystemSettingsID1000042");
        }
        SysSwitch sysSwitchNode = DBStore.instance.getSysSwitch (SysSwitchID);
        if (sysSwitchNode != null) {
            togname.text = Game.GetLanguageByKey (sysSwitchNode.Name);
        }
        // Rows passed isOpen false are drawn at half alpha and get no click handlers from this
        // call.
        if (isOpen) {
            if (isEnentListenAdd == false) {
                isEnentListenAdd = true;
                UIEventListener.Get (this.gameObject).onClick += OnclickAlltog;
                if (SysSwitchID == 1) {
                    UIEventListener.Get (this.gameObject).onClick += OnClickAudioBg;
                } else if (SysSwitchID == 2) {
                    UIEventListener.Get (this.gameObject).onClick += OnClickAudioEff;
                } else if (SysSwitchID == 3) {
                    UIEventListener.Get (this.gameObject).onClick += OnClickBattleEff;
                } else if (SysSwitchID == 0) {
                    UIEventListener.Get (this.gameObject).onClick += OnClickMaskPlayer;
                }else if (SysSwitchID == 20) {
                    UIEventListener.Get (this.gameObject).onClick += OnClickWeather;
                } else {
                    UIEventListener.Get (this.gameObject).onClick += OnclickOtherTog;
                }
           }
        } else {
            togname.alpha = 0.5f;
            toggleSp.alpha = 0.5f;
        }
        // On Android the voice rows 4 and 5 lose their collider, so they cannot be clicked, and
        // are drawn off with a black tint whatever togstate says.
        if (SysSwitchID == 4 || SysSwitchID == 5) {
            //语音复选框处理
            if (Application.platform == RuntimePlatform.Android) {
                this.gameObject.GetComponent<BoxCollider> ().enabled = false; 
                toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
                toggleSp.color = new Color (0, 0, 0, 1);
            } else {
                this.gameObject.GetComponent<BoxCollider> ().enabled = true; 
                toggleSp.color = new Color (1, 1, 1, 1);
                if (togstate) {
                    toggleSp.spriteName = "SG2_UI_BSet_kaiguan1";
                } else {
                    toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
                }
            }
        }else if (togstate) {
            toggleSp.spriteName = "SG2_UI_BSet_kaiguan1";
        } else {
            toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
        }
        // Row 3 uses the "kaiguan3" sprite and shows its state by rotation: true keeps the
        // unrotated sprite and outlines the perfect label in white, false rotates it and outlines
        // the smooth label instead, giving the other label the brown tint.
        if (index == 3) {
            toggleSp.spriteName = "SG2_UI_BSet_kaiguan3";
            if (togstate) {
                toggleSp.transform.localRotation = Quaternion.identity; 
                if (perfect != null && smooth != null) {
                    perfect.color = new Color (1, 1, 1);
                    perfect.effectStyle = UILabel.Effect.Outline;
                    smooth.color = new Color (0.64f, 0.47f, 0.24f);
                    smooth.effectStyle = UILabel.Effect.None;
                }
            } else {
                toggleSp.transform.localRotation = new Quaternion (0, 180, 0, 0);
                if (perfect != null && smooth != null) {
                    perfect.color = new Color (0.64f, 0.47f, 0.24f);
                    perfect.effectStyle = UILabel.Effect.None;
                    smooth.color = new Color (1, 1, 1);
                    smooth.effectStyle = UILabel.Effect.Outline;
                }
            }
        }
        // Row 12 draws its state inverted: false shows "kaiguan1" and true shows "kaiguan2".
        if (index == 12) {
            if (togstate == false) {
                toggleSp.spriteName = "SG2_UI_BSet_kaiguan1";
            } else {
                toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
            }
        }
    }

    /// <summary>
    /// Flips the sprite and sets nowState from what it showed before the click. On most rows,
    /// "kaiguan2" becomes "kaiguan1" with nowState true; on row "12" the same change gives false.
    /// Row 3 carries "kaiguan3", which matches neither branch, so only the rotation block below
    /// decides its state.
    /// </summary>
    private void OnclickAlltog (GameObject obj) {
        Game.GetAudioManager().PlayUIAudio(700039);
        if(obj.name.Equals("12")){
            if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan2") {
                nowState = false;
                toggleSp.spriteName = "SG2_UI_BSet_kaiguan1";
            } else if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan1") {
                nowState = true;
                toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
            }            
        }else {
            if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan2") {
                nowState = true;
                toggleSp.spriteName = "SG2_UI_BSet_kaiguan1";
            } else if (toggleSp.spriteName == "SG2_UI_BSet_kaiguan1") {
                nowState = false;
                toggleSp.spriteName = "SG2_UI_BSet_kaiguan2";
            }         
        }
        if (obj.name.Equals("3")) {
            Quaternion rotation180 = new Quaternion (0, 180, 0, 0); 
            // A row currently rotated turns back and becomes true; any other rotation is treated
            // as false and rotated.
            if (toggleSp.transform.localRotation == rotation180) {
                nowState = true;
                toggleSp.transform.localRotation = Quaternion.identity; 
                if (perfect != null && smooth != null) {
                    perfect.color = new Color (1, 1, 1);
                    perfect.effectStyle = UILabel.Effect.Outline;
                    smooth.color = new Color (0.64f, 0.47f, 0.24f);
                    smooth.effectStyle = UILabel.Effect.None;
                }
            } else {
                nowState = false;
                toggleSp.transform.localRotation = new Quaternion (0, 180, 0, 0);
                if (perfect != null && smooth != null) {
                    perfect.color = new Color (0.64f, 0.47f, 0.24f);
                    perfect.effectStyle = UILabel.Effect.None;
                    smooth.color = new Color (1, 1, 1);
                    smooth.effectStyle = UILabel.Effect.Outline;
                }
            }
        }
    } 
    /// <summary>
    /// Records the click as a tid/count pair with count 1 for on and 0 for off. Turning on one of
    /// the voice channel rows 13 to 16 while any entry in yyChatList already has count 1 is
    /// refused: OnclickAlltog runs again to flip the toggle back and a notification carries the
    /// message, with nothing recorded. Otherwise changeList keeps one entry per tid, updated in
    /// place or appended, and the yyChatList entry for this row takes the same count.
    /// </summary>
    private void OnclickOtherTog (GameObject obj) {
        bool alreadyInChangeList = false;
        SanGuo.Protocol.NGTCodeBackItem newItem = new SanGuo.Protocol.NGTCodeBackItem ();
        newItem.tid = (uint)SysSwitchID;
        newItem.count = (uint)(nowState ? 1 : 0);

        //先判断是否有与里面语音互斥项
        int selectId = 0;
        int.TryParse (obj.name, out selectId);
        bool isOpenSameYY = false;
        if (selectId == 13 || selectId == 14 || selectId == 15 || selectId == 16) {
            if (nowState) {
                foreach (var item in audioComp.yyChatList) {
                    if(item.count == 1){
                        isOpenSameYY = true;
                        break;
                    }
                }
            }
        }
        //判断是否需要刷新界面按钮
        if(isOpenSameYY){
            // Calling the flip again restores the sprite and nowState to what they were before
            // this click.
            OnclickAlltog(obj); 
            Facade.Instance.SendNotification(1114117, "自动播放语音设置，频道同时只能开启一个");
        }else{
            //处理是否变化 与互斥list列表
            foreach (var item in audioComp.changeList) {
                if (item.tid == newItem.tid) {
                    alreadyInChangeList = true;
                    item.count = newItem.count;
                }
            }
            if (alreadyInChangeList == false) {
                audioComp.changeList.Add (newItem);
            }
            foreach (var item in audioComp.yyChatList) {
                if (item.tid == selectId) {
                    item.count = newItem.count;
                }
            }
        }
    }
    /// <summary>
    /// The music flag and the battle background music volume are flipped together so the two always
    /// match after a click.
    /// </summary>
    void OnClickAudioBg (GameObject obj) {
        if (Game.GetAudioManager().isPlayMusic) {
            Game.GetAudioManager().isPlayMusic = false;
            Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.BkgMusic,false);
        } else {
            Game.GetAudioManager().isPlayMusic = true;
            Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.BkgMusic,true);
        }
    }

    /// <summary>
    /// The effect toggle also switches UI sounds, and in battle both effect and model sounds.
    /// </summary>
    void OnClickAudioEff (GameObject obj) {
        if (Game.GetAudioManager().isPlayEffectAudio) {
            Game.GetAudioManager().isPlayEffectAudio = false;
            Game.GetAudioManager().isPlayUIAudio = false;
            Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.EffectSound,false);
            Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.ModelSound,false);
        } else {
            Game.GetAudioManager().isPlayEffectAudio = true;
            Game.GetAudioManager().isPlayUIAudio = true;
            Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.EffectSound,true);
            Battle.BattleAudioCfgMgr.Instance.EnableVolumeAccordingToType(Battle.AudioSourceType.ModelSound,true);
        }
    }

    /// <summary>
    /// Smooth becomes Perfect; any other mode, Perfect included, becomes Smooth.
    /// </summary>
    void OnClickBattleEff (GameObject obj) {
        if (GameConfig.Instance.graphicPerformanceMode == GameConfig.GraphicPerformanceMode.Smooth) {
            GameConfig.Instance.graphicPerformanceMode = GameConfig.GraphicPerformanceMode.Perfect;
        } else {
            GameConfig.Instance.graphicPerformanceMode = GameConfig.GraphicPerformanceMode.Smooth;
        }
    }
    /// <summary>
    /// Flips the mask-player flag on the audio manager; row 0 is wired to this handler.
    /// </summary>
    void OnClickMaskPlayer (GameObject obj) {
        if (Game.GetAudioManager().isMaskPlayer) {
            Game.GetAudioManager().isMaskPlayer = false;
        } else {
            Game.GetAudioManager().isMaskPlayer = true;
        }
      
    }
    /// <summary>
    /// Flips the weather flag on the audio manager; row 20 is wired to this handler.
    /// </summary>
    void OnClickWeather (GameObject obj) {
        if (Game.GetAudioManager().isWeather) {
            Game.GetAudioManager().isWeather = false;
        } else {
            Game.GetAudioManager().isWeather = true;
        }   
    }
}
