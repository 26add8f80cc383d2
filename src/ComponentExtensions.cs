/*
 * PublicFunction's child lookup called on a component (a Transform, a widget, a behaviour): it
 * searches below the component's game object.
 */
using UnityEngine;

public static class ComponentExtensions
{
    public static T GetComponentByLocalPath<T>(this Component comp, string localPath) where T : Component
    {
        return PublicFunction.GetComponentByLocalPath<T>(comp.gameObject, localPath, true);
    }
}
