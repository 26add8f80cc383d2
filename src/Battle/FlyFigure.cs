/*
 * Spawns and drives a flying number that combines the shared FlyWord motion with a
 * CharacterCombination row. The prefab is held in a static reference: LoadAsset must run before
 * CreateInstanceFromAsset, and UnloadAsset only drops that reference. ShowAt3DPos starts the
 * flight, lays out the text and then applies depth. SetContent only re-lays the text on a number
 * already in flight.
 */
using UnityEngine;

namespace Battle
{
    public class FlyFigure : FlyWord
    {
        private static UnityEngine.Object msAsset = null;
        public CharacterCombination chaCombination;


        public static void LoadAsset()
        {
            if (null == msAsset)
            {
                // The prefab is loaded once and repeated calls do nothing; every instance is
                // cloned from it.
                msAsset = UnityEngine.Resources.Load("Prefabs/Battle/BattleHud/FlyFigure");
            }
        }

        public static void UnloadAsset()
        {
            if (null != msAsset)
            {
                // Only clears the cached reference; instances already created stay in the scene.
                msAsset = null;
            }
        }

        public static FlyFigure CreateInstanceFromAsset()
        {
            // Relies on LoadAsset having stored the prefab; the instance returned still needs
            // initialising before use.
            var flyFigGameObj = GameObject.Instantiate(msAsset) as GameObject;
            return flyFigGameObj.GetComponent<FlyFigure>();
        }

        protected override void onInit()
        {
            base.onInit();
            // The base class initialises first and the row after it; onRelease tears them down in
            // the reverse order.
            chaCombination.Init();
        }

        protected override void onRelease()
        {
            chaCombination.Release();
            base.onRelease();
        }

        public void ShowAt3DPos(FlyFigureParam flyFigureParam, Camera cam, Transform followTrans, Vector2 offset, string flyWordStyle, int depth, bool alwaysFollow, FlyOverDelegate del)
        {
            // The flight starts before the text is laid out. Depth is applied last, so it covers
            // the sprites SetText just activated.
            Fly(cam, followTrans, offset, flyWordStyle, alwaysFollow, del);

            chaCombination.SetText(
                flyFigureParam.preWordId,
                flyFigureParam.figurePrefix,
                flyFigureParam.figure,
                flyFigureParam.showSgn,
                flyFigureParam.sgnBeforeZero,
                flyFigureParam.isPercent,
                flyFigureParam.postWordId,
                flyFigureParam.alignMode,
                flyFigureParam.closeToPixel,
                flyFigureParam.gradientColorType,
                flyFigureParam.Stroke
                );

            chaCombination.SetDepth(depth);
        }

        /// <summary>
        /// Changes only the displayed text; the flight, its callback and the depth stay as they
        /// are.
        /// </summary>
        public void SetContent(FlyFigureParam flyFigureParam)
        {
            chaCombination.SetText(
                flyFigureParam.preWordId,
                flyFigureParam.figurePrefix,
                flyFigureParam.figure,
                flyFigureParam.showSgn,
                flyFigureParam.sgnBeforeZero,
                flyFigureParam.isPercent,
                flyFigureParam.postWordId,
                flyFigureParam.alignMode,
                flyFigureParam.closeToPixel,
                flyFigureParam.gradientColorType,
                flyFigureParam.Stroke
                );
        }
    }
}
