using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace EmailClient.MVVM.Behaviors;

public static class SelectorBehaviors {
    /// <summary>
    /// Wrapper property to allow for deselecting the items of a selector by clicking in it's empty area. Use on a Selector derivative or a TreeView
    /// </summary>
    public static readonly DependencyProperty EmptyAreaDeselectProperty =
        DependencyProperty.RegisterAttached("EmptyAreaDeselect", typeof(bool), typeof(SelectorBehaviors), new PropertyMetadata(false, EmptyAreaDeselectPropertyChanged));

    /// <summary>
    /// Sets the "EmptyAreaDeselect" property.
    /// </summary>
    /// <param name="element">The element to set the property on.</param>
    public static void SetEmptyAreaDeselect(UIElement element, bool value) {
        if (GetEmptyAreaDeselect(element) != value) {
            element.SetValue(EmptyAreaDeselectProperty, value);
        }
    }

    /// <summary>
    /// Gets the "EmptyAreaDeselect" property.
    /// </summary>
    /// <param name="element">The element to read the property on.</param>
    public static bool GetEmptyAreaDeselect(UIElement element) {
        return (bool)element.GetValue(EmptyAreaDeselectProperty);
    }

    /// <summary>
    /// Mouse down handler for deselection
    /// </summary>
    private static void SelectorMouseDown(object sender, MouseButtonEventArgs e) {
        if (sender is Selector selector) {
            // An index of -1 clears the selection of every Selector.
            selector.SelectedIndex = -1;
            return;
        }
        if (sender is TreeView tree) {
            if (tree.SelectedItem != null) {
                // Only top-level items have containers from the tree's own generator, so a
                // selected nested item is not cleared here.
                TreeViewItem? treeViewItem = (TreeViewItem?)tree.ItemContainerGenerator.ContainerFromItem(tree.SelectedItem);
                if (treeViewItem != null) treeViewItem.IsSelected = false;
            }
        }
    }

    /// <summary>
    /// Manages <see cref="EmptyAreaDeselectProperty"/>
    /// </summary>
    private static void EmptyAreaDeselectPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
        // The type is checked before the value test, so even setting false on a wrong element
        // throws.
        if (dependencyObject is not Selector && dependencyObject is not TreeView)
            throw new System.ArgumentException("Expected Selector subclass or a TreeView", nameof(dependencyObject));

        UIElement element = (UIElement)dependencyObject;

        if (e.OldValue == e.NewValue) return;

        if ((bool)e.NewValue!) {
            element.MouseDown += SelectorMouseDown;
        } else {
            element.MouseDown -= SelectorMouseDown;
        }
    }
}
