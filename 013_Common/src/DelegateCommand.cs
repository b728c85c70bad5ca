using System;

namespace Common
{
    /// <summary>
    /// A command that runs a delegate with a typed parameter, enabled by an optional predicate.
    /// </summary>
    public class DelegateCommand<T> : RelayCommand
    {
        public DelegateCommand(Action<T> execute, Predicate<T> canExecute = null)
            : base(Typed(execute), canExecute == null ? null : p => canExecute((T)p))
        {
        }

        private static Action<object> Typed(Action<T> execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            return p => execute((T)p);
        }
    }
}
