/*
 * Holds the client's logic entities, one for each ELogicSystemType; Game hands it out
 * (Game.GetModelAssembly). The puzzle map (BattleMap) is one of them from the start.
 */
using System.Collections.Generic;

public class ModelAssembly
{
    private Dictionary<ELogicSystemType, object> mEntities = new Dictionary<ELogicSystemType, object>();

    public ModelAssembly()
    {
        mEntities[ELogicSystemType.Map] = new BattleMap();
    }

    /// <summary>
    /// The entity kept for the type; when there is none, a new one is made and kept if create is
    /// true, else null is returned.
    /// </summary>
    public object GetEntity(ELogicSystemType type, bool create)
    {
        object entity;
        if (mEntities.TryGetValue(type, out entity))
        {
            return entity;
        }
        if (!create)
        {
            return null;
        }
        switch (type)
        {
            case ELogicSystemType.Map:
                entity = new BattleMap();
                break;
        }
        if (entity != null)
        {
            mEntities[type] = entity;
        }
        return entity;
    }
}
