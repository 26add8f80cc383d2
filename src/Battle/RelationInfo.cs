/*
 * Records which parent events each child action is linked to. Links are added and removed one
 * parent-child pair at a time, and hasNoAnyParentEvt tells whether a child has any left. The copy
 * constructor takes an independent snapshot of the whole table.
 */
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// 事件的前后关系信息
    /// </summary>
    public class RelationInfo
    {
        /// <summary>
        /// KEY: child action id
        /// VALUE: a set of parent event ids
        /// </summary>
        private Dictionary<int, Dictionary<int, int>> mChildActionIdAndParentEvtDicDic;

        private bool mSaveStepRelationInfo;

        public RelationInfo()
        {
            mChildActionIdAndParentEvtDicDic = new Dictionary<int, Dictionary<int, int>>();
        }

        /// <summary>
        /// Deep copy: each inner dictionary is rebuilt, so later BuildRelation or RemoveRelation
        /// calls on either instance do not affect the other.
        /// </summary>
        public RelationInfo(RelationInfo info)
        {
            mChildActionIdAndParentEvtDicDic = new Dictionary<int, Dictionary<int, int>>();
            int childActionId;
            Dictionary<int, int> dic;
            Dictionary<int, int> dicClone;
            foreach (KeyValuePair<int, Dictionary<int, int>> a in info.mChildActionIdAndParentEvtDicDic)
            {
                childActionId = a.Key;
                dic = a.Value;
                dicClone = new Dictionary<int, int>(dic);
                mChildActionIdAndParentEvtDicDic.Add(childActionId, dicClone);
            }
        }

        /// <summary>
        /// Adding a pair that already exists is ignored. Each inner dictionary maps a parent id to
        /// itself and serves only as a set.
        /// </summary>
        public void BuildRelation(int parentEvtId, int childActionId)
        {
            Dictionary<int, int> _list;
            if (mChildActionIdAndParentEvtDicDic.TryGetValue(childActionId, out _list))
            {
                if (!_list.ContainsKey(parentEvtId))
                {
                    _list.Add(parentEvtId, parentEvtId);
                }
            }
            else
            {
                _list = new Dictionary<int, int>();
                _list.Add(parentEvtId, parentEvtId);
                mChildActionIdAndParentEvtDicDic.Add(childActionId, _list);
            }
        }

        /// <summary>
        /// Removal leaves the child's inner dictionary in place even when it becomes empty. An
        /// unknown child or parent is a no-op.
        /// </summary>
        public void RemoveRelation(int parentEvtId, int childActionId)
        {
            Dictionary<int, int> _list;
            if (mChildActionIdAndParentEvtDicDic.TryGetValue(childActionId, out _list))
            {
                _list.Remove(parentEvtId);
            }
        }

        /// <summary>
        /// Empty and missing entries both count as no parents. E.g. after BuildRelation(5, 10),
        /// BuildRelation(7, 10) and RemoveRelation(5, 10), child 10 gives false; removing 7 as well
        /// gives true.
        /// </summary>
        public bool hasNoAnyParentEvt(int childActionId)
        {
            Dictionary<int, int> _list;
            if (mChildActionIdAndParentEvtDicDic.TryGetValue(childActionId, out _list))
            {
                if (_list.Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Logs the child's parent ids, separated by spaces, as a Unity warning, or an empty list
        /// when there are none.
        /// </summary>
        public void DebugParentEvtIdList(int childActionId)
        {
            Dictionary<int, int> _list;
            if (mChildActionIdAndParentEvtDicDic.TryGetValue(childActionId, out _list))
            {
                if (_list.Count > 0)
                {
                    string s = string.Empty;
                    foreach (KeyValuePair<int, int> i in _list)
                    {
                        s = s + i.Key.ToString() + " ";
                    }
                    UnityEngine.Debug.LogWarning("ParentId List = " + s);
                }
                else
                {
                    UnityEngine.Debug.LogWarning("ParentId List =");
                }
            }
            else
            {
                UnityEngine.Debug.LogWarning("ParentId List =");
            }
        }
    }
}
