/*
 * Keeps one volume and one mute value for each of three battle sound groups (BGM and two effect
 * groups) and applies them to every AudioSource registered in that group. A lazily created single
 * instance holds a per-group table of sources keyed by instance id. Init copies the player's audio
 * settings into the stored values when a battle starts, and ResetFromAudioMgr copies them again
 * and pushes them to every registered source. InsertAudioSource applies the current group values
 * to a source as soon as it is registered. The setters change one group and its sources at once.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class BattleAudioCfgMgr
    {
        private BattleAudioCfgMgr()
        {
            // Indexes 0..2 of all three lists are addressed by casting AudioSourceType to int, so
            // every enum value used must cast to a number in that range. Groups start at volume 1
            // and unmuted.
            int audioSourceTypeCount = 3;
            mAudioSourceDicList = new List<Dictionary<int, AudioSource>>(audioSourceTypeCount);
            mVolumeList = new List<float>(audioSourceTypeCount);
            mMuteList = new List<bool>(audioSourceTypeCount);
            for (int i = 0; i < audioSourceTypeCount; ++i)
            {
                mAudioSourceDicList.Add(new Dictionary<int, AudioSource>());
                mVolumeList.Add(1.0f);
                mMuteList.Add(false);
            }
        }

        static BattleAudioCfgMgr msInstance = null;
        /// <summary>
        /// The instance is created on first access and then reused for every battle.
        /// </summary>
        public static BattleAudioCfgMgr Instance
        {
            get
            {
                if (msInstance == null)
                    msInstance = new BattleAudioCfgMgr();
                return msInstance;
            }
        }

        // 此函数在进入战场的时候调用
        public void Init()
        {
            // Only the stored values change here. Sources that are already registered keep their
            // old volume and mute until they are inserted again or a setter runs. Both effect
            // groups take the same effect volume and mute flag.
            mVolumeList[(int)AudioSourceType.eAST_BGM] = Game.GetAudioManager().GetMusicVolume();
            mVolumeList[(int)AudioSourceType.eAST_Causal] = Game.GetAudioManager().GetEffectAudioVolume();
            mVolumeList[(int)AudioSourceType.eAST_Force] = Game.GetAudioManager().GetEffectAudioVolume();

            mMuteList[(int)AudioSourceType.eAST_BGM] = (!Game.GetAudioManager().isPlayMusic);
            mMuteList[(int)AudioSourceType.eAST_Causal] = (!Game.GetAudioManager().isPlayEffectAudio);
            mMuteList[(int)AudioSourceType.eAST_Force] = (!Game.GetAudioManager().isPlayEffectAudio);
        }

        // 此函数在进入主城后，退出战斗的时候调用
        public void ResetFromAudioMgr()
        {
            mVolumeList[(int)AudioSourceType.eAST_BGM] = Game.GetAudioManager().GetMusicVolume();
            mVolumeList[(int)AudioSourceType.eAST_Causal] = Game.GetAudioManager().GetEffectAudioVolume();
            mVolumeList[(int)AudioSourceType.eAST_Force] = Game.GetAudioManager().GetEffectAudioVolume();

            mMuteList[(int)AudioSourceType.eAST_BGM] = (!Game.GetAudioManager().isPlayMusic);
            mMuteList[(int)AudioSourceType.eAST_Causal] = (!Game.GetAudioManager().isPlayEffectAudio);
            mMuteList[(int)AudioSourceType.eAST_Force] = (!Game.GetAudioManager().isPlayEffectAudio);

            {
                int audioSourceTypeCount = 3;
                AudioSource tmpAudioSource;
                for (int i = 0; i < audioSourceTypeCount; ++i)
                {
                    foreach (KeyValuePair<int, AudioSource> pair in mAudioSourceDicList[i])
                    {
                        tmpAudioSource = pair.Value;
                        // A destroyed Unity object compares equal to null, so sources destroyed
                        // without RemoveAudioSource are skipped, although their entries stay in
                        // the table.
                        if (tmpAudioSource != null)
                        {
                            tmpAudioSource.volume = mVolumeList[i];
                            tmpAudioSource.mute = mMuteList[i];
                        }
                    }
                }
            }
        }
        public void InsertAudioSource(AudioSource audioSource, AudioSourceType audioSourceType)
        {
            int adTypeIndex = (int)audioSourceType;
            int audioSourceId = audioSource.GetInstanceID();
            // Keyed by instance id, so inserting the same source twice just overwrites its entry.
            // Inserting the same source under a second type puts it in both groups.
            mAudioSourceDicList[adTypeIndex][audioSourceId] = audioSource;
            audioSource.volume = mVolumeList[adTypeIndex];
            audioSource.mute = mMuteList[adTypeIndex];
        }
        public void RemoveAudioSource(AudioSource audioSource, AudioSourceType audioSourceType)
        {
            int adTypeIndex = (int)audioSourceType;
            int audioSourceId = audioSource.GetInstanceID();
            // Removing an id that is not present does nothing.
            mAudioSourceDicList[adTypeIndex].Remove(audioSourceId);
        }

        public void SetVolumeAccordingToType(AudioSourceType audioSourceType, float volume)
        {
            int adTypeIndex = (int)audioSourceType;
            mVolumeList[adTypeIndex] = volume;
            AudioSource tmpAudioSource = null;
            foreach (KeyValuePair<int, AudioSource> pair in mAudioSourceDicList[adTypeIndex])
            {
                tmpAudioSource = pair.Value;
                if (tmpAudioSource != null)
                    tmpAudioSource.volume = volume;
            }
        }

        public void EnableVolumeAccordingToType(AudioSourceType audioSourceType, bool enable)
        {
            int adTypeIndex = (int)audioSourceType;
            // A stored mute of true means enable was false. Init and ResetFromAudioMgr later
            // overwrite this value from the player's audio settings.
            mMuteList[adTypeIndex] = !enable;
            AudioSource tmpAudioSource = null;
            foreach (KeyValuePair<int, AudioSource> pair in mAudioSourceDicList[adTypeIndex])
            {
                tmpAudioSource = pair.Value;
                if (tmpAudioSource != null)
                    tmpAudioSource.mute = !enable;
            }
        }

        public void Release()
        {
            // Only the registrations are dropped. Stored volumes and mutes stay, so sources
            // inserted later still get the last values.
            foreach (var audioSourceDic in mAudioSourceDicList)
            {
                audioSourceDic.Clear();
            }
        }

        // 声音列表
        List<Dictionary<int, AudioSource>> mAudioSourceDicList;
        
        // 音量列表
        List<float> mVolumeList;
        
        // 静音表
        List<bool> mMuteList;
    }
}
