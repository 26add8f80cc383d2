/*
 * The component on a battle actor's model. The prefab carries the named moments of its
 * animations (animTimeEventArr) and whether it leaves a dead body; BattleSceneSys gives it its
 * actor id and keeps its battle state (alpha, death count, hidden mesh, hp shown on the model).
 */
using UnityEngine;

namespace Battle
{
    public class BattleActor : MonoBehaviour
    {
        [System.Serializable]
        public class AnimTimeEvent
        {
            public string anim;
            public TimeEvent[] atkTimeEventArr;
        }

        public int actorId;
        public AnimTimeEvent[] animTimeEventArr;
        public bool hasDeadBody;
        public string curAnim;
        public float alpha = 1f;
        public int dieCount;
        public float hpPercent = 1f;
        public bool meshHidden;

        /// <summary>
        /// Called on the loaded prefab before its settings are read: a prefab without its moments
        /// gets an empty list.
        /// </summary>
        public void InitOnRes()
        {
            if (animTimeEventArr == null)
            {
                animTimeEventArr = new AnimTimeEvent[0];
            }
        }

        /// <summary>
        /// The named moments of anim, or null when the prefab gives none.
        /// </summary>
        public TimeEvent[] GetAnimTimeEvents(string anim)
        {
            if (animTimeEventArr == null)
            {
                return null;
            }
            for (int i = 0; i < animTimeEventArr.Length; i++)
            {
                if (animTimeEventArr[i].anim == anim)
                {
                    return animTimeEventArr[i].atkTimeEventArr;
                }
            }
            return null;
        }

        public void AddDie()
        {
            dieCount++;
        }

        /// <summary>
        /// true hides the model's mesh (an invisibility effect starts), false shows it again.
        /// </summary>
        public void SetMesh(bool hide)
        {
            meshHidden = hide;
        }

        public void HpMove(float percent)
        {
            hpPercent = percent;
        }
    }
}
