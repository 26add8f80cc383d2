/*
 * Holds two serialized integer lists and has no behaviour of its own.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class GuideTip : MonoBehaviour
    {
        public List<int> reportIdx;
        public List<int> focusSkillIdList;
    }
}
