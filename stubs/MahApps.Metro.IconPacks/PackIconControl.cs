// Stand-in for MahApps.Metro.IconPacks' icon controls: a control that keeps its Kind and, having
// none of the real icon drawings, shows the kind's name, scaled into its size, in its Foreground.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MahApps.Metro.IconPacks
{
    public abstract class PackIconControl<TKind> : Control where TKind : struct, Enum
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(TKind), typeof(PackIconControl<TKind>),
                new FrameworkPropertyMetadata(default(TKind), FrameworkPropertyMetadataOptions.AffectsRender));

        static PackIconControl()
        {
            ForegroundProperty.OverrideMetadata(typeof(PackIconControl<TKind>),
                new FrameworkPropertyMetadata(SystemColors.ControlTextBrush, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));
        }

        protected PackIconControl()
        {
            Width = 16;
            Height = 16;
        }

        public TKind Kind
        {
            get => (TKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (ActualWidth <= 0 || ActualHeight <= 0)
            {
                return;
            }
            var text = new FormattedText(Kind.ToString(), CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), 12, Foreground, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            double scale = Math.Min(ActualWidth / Math.Max(text.Width, 1), ActualHeight / Math.Max(text.Height, 1));
            drawingContext.PushTransform(new TranslateTransform((ActualWidth - text.Width * scale) / 2, (ActualHeight - text.Height * scale) / 2));
            drawingContext.PushTransform(new ScaleTransform(scale, scale));
            drawingContext.DrawText(text, new Point());
            drawingContext.Pop();
            drawingContext.Pop();
        }
    }

    public class PackIconMaterial : PackIconControl<PackIconMaterialKind>
    {
    }

    public class PackIconModern : PackIconControl<PackIconModernKind>
    {
    }
}
