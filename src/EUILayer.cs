/*
 * Layers of the UI root. A window's panel depth is its layer times UIManager.ONE_LAYER_DEPTH.
 * Windows opened with MaxLayer take the next free layer above the highest open one, starting
 * from UILayer1; AddUI moves anything at MaxLayer or above down to LoadLayer. The loading, error
 * and guide windows sit on LoadLayer and GuideLayer, above the stack of ordinary windows.
 */
public enum EUILayer
{
    BaseCover = 0,
    UILayer1 = 1,
    PopLayer = 5,
    GuideLayer = 28,
    LoadLayer = 29,
    MaxLayer = 30,
}
