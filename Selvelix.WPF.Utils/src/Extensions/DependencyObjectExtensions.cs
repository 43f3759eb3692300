namespace Selvelix.WPF.Utils.Extensions
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Controls;

    /// <summary>
    /// Class providing a convenience extension methods.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// Finds the child control of specific type in specified parent.
        /// </summary>
        /// <typeparam name="T">Type of control we are looking for.</typeparam>
        /// <param name="instance">Parent to look into.</param>
        /// <returns>Child control instance or <c>null</c> if not found.</returns>
        public static T FindChildOfType<T>(this DependencyObject instance) where T : DependencyObject
        {
            // Depth-first search in child order. A deep match under an earlier child wins over a
            // shallow match under a later one.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(instance); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(instance, i);
                if (child != null && child is T)
                {
                    return (T)child;
                }

                if (child == null)
                {
                    return null;
                }

                T inChild = child.FindChildOfType<T>();
                if (inChild != null)
                {
                    return inChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets visual children with specified type recursively.
        /// </summary>
        /// <typeparam name="T">Specified type.</typeparam>
        /// <param name="instance">The instance.</param>
        /// <returns>Instances of type T.</returns>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject instance) where T : DependencyObject
        {
            // A null instance yields nothing instead of throwing.
            if (instance != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(instance); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(instance, i);
                    // A match is not searched further, so a T nested inside another T is never
                    // returned.
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }
                    else if (child != null)
                    {
                        // The tree is walked lazily while the caller enumerates, one nested
                        // enumerator per level of depth.
                        foreach (T childOfChild in child.FindVisualChildren<T>())
                        {
                            yield return childOfChild;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the checked radio button within the element.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>Checked radio button element.</returns>
        public static RadioButton GetCheckedRadioButton(this DependencyObject instance)
        {
            // Returns null when nothing is checked. It throws InvalidOperationException when more
            // than one radio button is checked, for example from separate groups. An indeterminate
            // (null) IsChecked counts as unchecked.
            return instance.FindVisualChildren<RadioButton>().SingleOrDefault(rb => rb.IsChecked.HasValue && rb.IsChecked.Value);
        }

        /// <summary>
        /// Gets the visual ancestor of specified generic type.
        /// </summary>
        /// <typeparam name="T">Type of ancestor.</typeparam>
        /// <param name="instance">The instance.</param>
        /// <param name="tryLogicalTree">if set to <c>true</c> tries logical tree if visual tree contains no item of type <typeparamref name="T"/>.</param>
        /// <returns>Visual ancestor or null if no relation found.</returns>
        public static T FindAncestor<T>(this DependencyObject instance, bool tryLogicalTree = false) where T : DependencyObject
        {
            // The search starts at the parent, so the instance itself is never returned. It ends
            // at the first null parent.
            DependencyObject parentObject = instance;
            do
            {
                parentObject = parentObject.GetParent(tryLogicalTree);
                if (parentObject is T)
                {
                    return parentObject as T;
                }
            }
            while (parentObject != null);

            return null;
        }

        /// <summary>
        /// Extension method that gets parent.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="tryLogicalTree">if set to <c>true</c> tries logical tree if visual tree contains no item.</param>
        /// <returns>Parent of the instance.</returns>
        public static DependencyObject GetParent(this DependencyObject instance, bool tryLogicalTree = false)
        {
            // Content elements are not visuals, so VisualTreeHelper cannot be asked for their
            // parent. The content parent is tried first, then the logical parent.
            ContentElement contentElement = instance as ContentElement;
            if (contentElement != null)
            {
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null)
                {
                    return parent;
                }

                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                // For content elements the logical parent is used regardless of tryLogicalTree.
                return fce != null ? fce.Parent : null;
            }

            DependencyObject parentObject = VisualTreeHelper.GetParent(instance);
            // The logical parent is used only when there is no visual parent and the caller asked
            // for it.
            if (parentObject == null && tryLogicalTree)
            {
                parentObject = LogicalTreeHelper.GetParent(instance);
            }

            return parentObject;
        }
    }
}
