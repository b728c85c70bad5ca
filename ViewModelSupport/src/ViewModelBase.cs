using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace ViewModelSupport
{
    /// <summary>
    /// Base of the view models: change notification, property values kept by name for
    /// Get/Set, and disposal that subclasses extend through Dispose(bool).
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Value last stored by Set for the property, or default(T) before the first Set.
        /// </summary>
        protected T Get<T>(Expression<Func<T>> property)
        {
            object value;
            if (_values.TryGetValue(GetPropertyName(property), out value))
            {
                return (T)value;
            }
            return default(T);
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged, only when it differs from the value Get returns.
        /// </summary>
        protected void Set<T>(Expression<Func<T>> property, T value)
        {
            string name = GetPropertyName(property);
            if (EqualityComparer<T>.Default.Equals(Get(property), value))
            {
                return;
            }
            _values[name] = value;
            RaisePropertyChanged(name);
        }

        private static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
