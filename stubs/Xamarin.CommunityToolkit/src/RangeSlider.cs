// Stand-in for Xamarin.CommunityToolkit (Xamarin.CommunityToolkit.UI.Views.RangeSlider): written from the app's
// calls, not the real library.
using System;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// Picks a range [<see cref="LowerValue"/>, <see cref="UpperValue"/>] inside
    /// [<see cref="MinimumValue"/>, <see cref="MaximumValue"/>] with two sliders, one per thumb. Values snap to
    /// <see cref="StepValue"/> (when above 0); a thumb cannot be moved past the other one.
    /// </summary>
    public class RangeSlider : ContentView
    {
        public static readonly BindableProperty MinimumValueProperty = BindableProperty.Create(
            nameof(MinimumValue), typeof(double), typeof(RangeSlider), 0d, propertyChanged: OnRangeChanged);

        public static readonly BindableProperty MaximumValueProperty = BindableProperty.Create(
            nameof(MaximumValue), typeof(double), typeof(RangeSlider), 1d, propertyChanged: OnRangeChanged);

        public static readonly BindableProperty StepValueProperty = BindableProperty.Create(
            nameof(StepValue), typeof(double), typeof(RangeSlider), 0d, propertyChanged: OnRangeChanged);

        public static readonly BindableProperty LowerValueProperty = BindableProperty.Create(
            nameof(LowerValue), typeof(double), typeof(RangeSlider), 0d, BindingMode.TwoWay,
            coerceValue: (b, v) => ((RangeSlider)b).Coerce((double)v),
            propertyChanged: (b, o, n) => ((RangeSlider)b).Show(((RangeSlider)b)._lower, (double)n));

        public static readonly BindableProperty UpperValueProperty = BindableProperty.Create(
            nameof(UpperValue), typeof(double), typeof(RangeSlider), 1d, BindingMode.TwoWay,
            coerceValue: (b, v) => ((RangeSlider)b).Coerce((double)v),
            propertyChanged: (b, o, n) => ((RangeSlider)b).Show(((RangeSlider)b)._upper, (double)n));

        public static readonly BindableProperty TrackHighlightColorProperty = BindableProperty.Create(
            nameof(TrackHighlightColor), typeof(Color), typeof(RangeSlider), Color.Default,
            propertyChanged: (b, o, n) =>
            {
                var slider = (RangeSlider)b;
                slider._lower.MaximumTrackColor = (Color)n;
                slider._upper.MinimumTrackColor = (Color)n;
            });

        /// <summary>
        /// Each thumb is a core Forms Slider, the two stacked one above the other, and
        /// TrackHighlightColor only tints the lower slider's track right of its thumb and the upper
        /// slider's track left of its thumb. The toolkit's RangeSlider instead draws one track with
        /// two thumbs moved by pan gestures, and paints the highlight between them.
        /// </summary>
        private readonly Slider _lower = new Slider(0, 1, 0);
        private readonly Slider _upper = new Slider(0, 1, 1);

        /// <summary>
        /// Set while this control moves the sliders itself, so that only a person's move sets a value.
        /// </summary>
        private bool _updating;

        public RangeSlider()
        {
            _lower.ValueChanged += (s, e) =>
            {
                if (!_updating)
                {
                    LowerValue = Math.Min(e.NewValue, UpperValue);
                }
            };
            _upper.ValueChanged += (s, e) =>
            {
                if (!_updating)
                {
                    UpperValue = Math.Max(e.NewValue, LowerValue);
                }
            };
            Content = new StackLayout { Children = { _lower, _upper } };
        }

        public double MinimumValue
        {
            get => (double)GetValue(MinimumValueProperty);
            set => SetValue(MinimumValueProperty, value);
        }

        public double MaximumValue
        {
            get => (double)GetValue(MaximumValueProperty);
            set => SetValue(MaximumValueProperty, value);
        }

        public double StepValue
        {
            get => (double)GetValue(StepValueProperty);
            set => SetValue(StepValueProperty, value);
        }

        public double LowerValue
        {
            get => (double)GetValue(LowerValueProperty);
            set => SetValue(LowerValueProperty, value);
        }

        public double UpperValue
        {
            get => (double)GetValue(UpperValueProperty);
            set => SetValue(UpperValueProperty, value);
        }

        public Color TrackHighlightColor
        {
            get => (Color)GetValue(TrackHighlightColorProperty);
            set => SetValue(TrackHighlightColorProperty, value);
        }

        private static void OnRangeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var slider = (RangeSlider)bindable;
            if (slider.MaximumValue <= slider.MinimumValue)
            {
                return;
            }

            slider._updating = true;
            foreach (var thumb in new[] { slider._lower, slider._upper })
            {
                // A slider refuses a minimum at or above its maximum, so the bound that moves away goes first.
                if (slider.MinimumValue >= thumb.Maximum)
                {
                    thumb.Maximum = slider.MaximumValue;
                    thumb.Minimum = slider.MinimumValue;
                }
                else
                {
                    thumb.Minimum = slider.MinimumValue;
                    thumb.Maximum = slider.MaximumValue;
                }
            }

            slider._updating = false;
            slider.LowerValue = slider.Coerce(slider.LowerValue);
            slider.UpperValue = slider.Coerce(slider.UpperValue);
        }

        private void Show(Slider thumb, double value)
        {
            _updating = true;
            thumb.Value = value;
            _updating = false;
        }

        private double Coerce(double value)
        {
            if (StepValue > 0)
            {
                value = MinimumValue + (Math.Round((value - MinimumValue) / StepValue) * StepValue);
            }

            return Math.Max(MinimumValue, Math.Min(MaximumValue, value));
        }
    }
}
