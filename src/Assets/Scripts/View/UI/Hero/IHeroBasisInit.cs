/*
 * Declares two Init overloads: one takes an int tid, the other a THeroCard.
 */
using SanGuo.Protocol;

namespace Assets.Scripts.View.UI.Hero 
{
    interface IHeroBasisInit 
    {
        void Init(int tid);
        void Init(THeroCard info);
    }
}
