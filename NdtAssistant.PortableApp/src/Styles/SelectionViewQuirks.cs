/*
 * Controls a SelectionView's background through a bool attached property. Setting AttachBehavior
 * to true adds a SelectionViewQuirks behavior, and setting it back to false removes the first such
 * behavior found. While attached, the behavior paints the view gray each time a child is added, so
 * the color appears only once the view has children. Views that are not SelectionViews ignore the
 * property.
 */
using System.Linq;
using System.Diagnostics.CodeAnalysis;

using Xamarin.Forms;
using Plugin.InputKit.Shared.Controls;

namespace BrariTia.NdtAssistant.PortableApp.Styles
{
    /// <summary>
    /// Behavior for altering the <see cref="SelectionView"/> appearance.
    /// </summary>
    public class SelectionViewQuirks : Behavior<SelectionView>
    {
        #region Methods

        /// <summary>
        /// The color is reapplied on every ChildAdded event, so it wins over any background set
        /// between child additions.
        /// </summary>
        protected override void OnAttachedTo(BindableObject bindable)
        {
            var sv = (SelectionView)bindable;
            sv.ChildAdded += (_, __) =>
            {
                sv.BackgroundColor = Color.FromHex("#999999");
            };
        }

        #endregion

        #region Attached properties

        /// <summary>
        /// Defaults to false, so no behavior is attached until the property is set to true.
        /// </summary>
        public static readonly BindableProperty AttachBehaviorProperty = BindableProperty.CreateAttached(
            propertyName: "AttachBehavior",
            returnType: typeof(bool),
            declaringType: typeof(SelectionViewQuirks),
            defaultValue: false,
            defaultValueCreator: null,
            propertyChanged: OnAttachBehaviorChanged);

        public static bool GetAttachBehavior(BindableObject view)
        {
            return (bool)view.GetValue(AttachBehaviorProperty);
        }

        public static void SetAttachBehavior(BindableObject view, bool value)
        {
            view.SetValue(AttachBehaviorProperty, value);
        }

        /// <summary>
        /// Xamarin.Forms calls this only when the value actually changes, so setting true twice in
        /// a row adds a single behavior.
        /// </summary>
        private static void OnAttachBehaviorChanged(BindableObject view, object oldValue, object newValue)
        {
            if (!(view is SelectionView selectionView))
            {
                return;
            }

            if ((bool)newValue)
            {
                selectionView.Behaviors.Add(new SelectionViewQuirks());
            }
            else
            {
                // Only the first match is removed.
                var toRemove = selectionView.Behaviors.FirstOrDefault(b => b is SelectionViewQuirks);
                if (toRemove != null)
                {
                    selectionView.Behaviors.Remove(toRemove);
                }
            }
        }

        #endregion
    }
}
