/*
 * Offers a fluent way to subscribe to one property's changes. OnChangeOf reads the property name
 * from a lambda and wraps it with the source. Do then attaches a PropertyChanged handler that
 * compares each event's name with that name and passes the source to the action.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace BrariTia.NdtAssistant.Foundation
{
    public static class PropertyChangedExpression
    {
        /// <summary>
        /// Starts a subscription to changes of one property: source.OnChangeOf(s => s.X).Do(...).
        /// </summary>
        public static PropertyChangedExpression<TSource, TProperty> OnChangeOf<TSource, TProperty>(this TSource source,
            Expression<Func<TSource, TProperty>> property)
            where TSource : INotifyPropertyChanged
        {
            // The lambda body must be a plain member access such as s => s.X; any other expression
            // shape fails this cast with InvalidCastException.
            var propertyName = ((MemberExpression)property.Body).Member.Name;
            return new PropertyChangedExpression<TSource, TProperty>(source, propertyName);
        }
    }

    public class PropertyChangedExpression<TSource, TProperty>
        where TSource : INotifyPropertyChanged
    {
        private readonly TSource _source;
        private readonly string _propertyName;

        internal PropertyChangedExpression(TSource source, string propertyName)
        {
            _source = source;
            _propertyName = propertyName;
        }

        /// <summary>
        /// Runs the action after every PropertyChanged of the property; nothing runs at registration.
        /// </summary>
        public void Do(Action<TSource> action)
        {
            // The handler is never removed. The names are compared exactly, so an event with a
            // null or empty name, which signals that all properties changed, does not run the
            // action.
            _source.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == _propertyName)
                    action(_source);
            };
        }
    }
}
