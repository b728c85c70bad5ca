using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Common.ValidationRules
{
    public static class DialogValidator
    {
        /// <summary>
        /// False when the element or any element below it in the logical tree has a validation
        /// error.
        /// </summary>
        public static bool IsValid(DependencyObject parent)
        {
            if (Validation.GetHasError(parent))
            {
                return false;
            }

            return LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>().All(IsValid);
        }
    }
}
