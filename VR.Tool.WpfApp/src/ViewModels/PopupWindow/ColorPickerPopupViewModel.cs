/*
 * Color picker popup state: a Color, plus byte Red, Green and Blue views over it. Setting any
 * channel rebuilds the whole Color.
 */
using System.Windows.Media;

namespace VR.Tool.WpfApp.ViewModels.PopupWindow
{
    public class ColorPickerPopupViewModel : DecisionPopupViewModel
    {
        private Color _color;

        public Color Color
        {
            get => _color;
            // Also notifies Red, Blue and Green, so channel bindings follow a whole-color change.
            set => SetProperty(ref _color, value, propertyDependentOn: new[] { "Red", "Blue", "Green", });

        }

        public byte Red
        {
            get => _color.R;
            // Color.FromRgb sets alpha to 255, so editing a channel makes the color opaque. For
            // example, a color with A=128 becomes A=255 once Red is set to 10.
            set => Color = Color.FromRgb(value, _color.G, _color.B);
        }

        public byte Green
        {
            get => _color.G;
            set => Color = Color.FromRgb(_color.R, value, _color.B);
        }
        public byte Blue
        {
            get => _color.B;
            set => Color = Color.FromRgb(_color.R, _color.G, value);
        }
    }
}
