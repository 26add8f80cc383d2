/*
 * Carries all SetText settings for one flying number. By default the sign is shown, the row is
 * left aligned and the gradient is Auto; a null word means no prefix or suffix.
 */
using UnityEngine;

namespace Battle
{
    public class FlyFigureParam
    {
        public string preWordId = null;
        public string figurePrefix = null;
        public int figure = 0;
        public bool showSgn = true;
        public SgnBeforeZero sgnBeforeZero = SgnBeforeZero.None;
        public bool isPercent = false;
        public string postWordId = null;
        public CharacterCombination.AlignMode alignMode = CharacterCombination.AlignMode.Left;
        public int closeToPixel = 0;
        public Color Stroke;
        public FlyWorldGradientType gradientColorType = FlyWorldGradientType.Auto;
    }
}
