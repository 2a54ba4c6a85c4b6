/*
 * Adds a Save/Discard prompt to a Window when it closes, driven by attached properties. Setting
 * SaveCommand or DiscardCommand locally turns on the read-only HasDialog flag, and its change
 * callback hooks the window's Closing event. When the window closes and either command can
 * execute, a Yes/No/Cancel box appears: Yes runs the save command, No runs the discard command,
 * and Cancel keeps the window open. Text and Caption change the box's wording; when they are
 * empty, the box says "Save changes?" and uses the window title as its caption.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace EmailClient.MVVM.Behaviors;

/// <summary>
/// Allows for a generic Save/Discard dialogue over any target
/// <para>Note that Save and Discard commands are called without arguments.
/// To modify this behaviour, edit the WindowClosing handler.</para>
/// </summary>
public static class SaveDialog {
    /// <summary>
    /// A change to either command runs EnsureHandlerSet, which recomputes HasDialog from both
    /// commands.
    /// </summary>
    public static DependencyProperty SaveCommandProperty = DependencyProperty.RegisterAttached("SaveCommand", typeof(ICommand), typeof(SaveDialog), new PropertyMetadata(null, EnsureHandlerSet));
    public static DependencyProperty DiscardCommandProperty = DependencyProperty.RegisterAttached("DiscardCommand", typeof(ICommand), typeof(SaveDialog), new PropertyMetadata(null, EnsureHandlerSet));
    public static DependencyProperty CaptionProperty = DependencyProperty.RegisterAttached("Caption", typeof(string), typeof(SaveDialog), new PropertyMetadata(string.Empty));
    public static DependencyProperty TextProperty = DependencyProperty.RegisterAttached("Text", typeof(string), typeof(SaveDialog), new PropertyMetadata(string.Empty));
    /// <summary>
    /// Only this class can set it, through the key. Its change callback adds or removes the Closing
    /// handler, so setting a command on anything other than a Window throws ArgumentException.
    /// </summary>
    private static DependencyPropertyKey HasDialogPropertyKey = DependencyProperty.RegisterAttachedReadOnly("HasDialog", typeof(bool), typeof(SaveDialog), new PropertyMetadata(false, AddClosingHandler));
    public static DependencyProperty HasDialogProperty = HasDialogPropertyKey.DependencyProperty;


    private static void AddClosingHandler(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
        if (dependencyObject is not Window window) throw new ArgumentException("Expected a Window", nameof(dependencyObject));
        if (e.OldValue == e.NewValue) return; // Idempotence
        if ((bool)e.NewValue!) {
            window.Closing += ConfirmWindowClosing;
        } else {
            window.Closing -= ConfirmWindowClosing;
        }
    }

    /// <summary>
    /// Values that come from a style, inheritance or the default do not count, and neither does a
    /// value set with SetCurrentValue, so setting a command in any of those ways leaves the prompt
    /// off.
    /// </summary>
    private static bool HasProperty(this DependencyObject dependencyObject, DependencyProperty property) {
        var source = DependencyPropertyHelper.GetValueSource(dependencyObject, property);
        // The behaviour is engaged if there is no animation or coercion, the value is layout-independent, and defined on the dependency object
        return source.BaseValueSource == BaseValueSource.Local && !source.IsAnimated && !source.IsCoerced && !source.IsCurrent;
    }

    /// <summary>
    /// Caption and Text never turn the prompt on; only the two commands do.
    /// </summary>
    private static bool HasAnyProperties(this DependencyObject dependencyObject) {
        return HasProperty(dependencyObject, SaveCommandProperty) || HasProperty(dependencyObject, DiscardCommandProperty);
    }

    public static bool GetHasDialog(DependencyObject dependencyObject) {
        return (bool)dependencyObject.GetValue(HasDialogProperty);
    }

    /// <summary>
    /// Clearing the value instead of storing false brings back the default of false, and that
    /// change fires AddClosingHandler to detach the handler.
    /// </summary>
    private static void SetHasDialog(DependencyObject dependencyObject, bool value) {
        if (value == GetHasDialog(dependencyObject)) return;
        if (value) {
            dependencyObject.SetValue(HasDialogPropertyKey, true);
        } else {
            dependencyObject.ClearValue(HasDialogPropertyKey);
        }
    }

    public static ICommand? GetSaveCommand(DependencyObject dependencyObject) {
        return dependencyObject.GetValue(SaveCommandProperty) as ICommand;
    }

    public static void SetSaveCommand(DependencyObject dependencyObject, ICommand? value) {
        dependencyObject.SetValue(SaveCommandProperty, value);
    }

    public static ICommand? GetDiscardCommand(DependencyObject dependencyObject) {
        return dependencyObject.GetValue(DiscardCommandProperty) as ICommand;
    }

    public static void SetDiscardCommand(DependencyObject dependencyObject, ICommand? value) {
        dependencyObject.SetValue(DiscardCommandProperty, value);
    }

    public static string? GetCaption(DependencyObject dependencyObject) {
        return (string?)dependencyObject.GetValue(CaptionProperty);
    }

    public static void SetCaption(DependencyObject dependencyObject, string? value) {
        dependencyObject.SetValue(CaptionProperty, value);
    }

    public static string? GetText(DependencyObject dependencyObject) {
        return (string?)dependencyObject.GetValue(TextProperty);
    }

    public static void SetText(DependencyObject dependencyObject, string? value) {
        dependencyObject.SetValue(TextProperty, value);
    }

    /// <summary>
    /// Assigning null to a command is still a local value, so HasDialog goes back to false only
    /// after both commands are cleared with ClearValue.
    /// </summary>
    private static void EnsureHandlerSet(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
        SetHasDialog(dependencyObject, HasAnyProperties(dependencyObject));
    }

    /// <summary>
    /// Runs on the UI thread while the window is closing; nothing shown here calls it directly.
    /// </summary>
    private static void ConfirmWindowClosing(object? sender, System.ComponentModel.CancelEventArgs e) {
        if (sender is not Window window || !HasAnyProperties(window)) return;
        var saveCommand = GetSaveCommand(window);
        var discardCommand = GetDiscardCommand(window);
        // If neither command can execute at this moment, the window closes without asking.
        if (saveCommand?.CanExecute(null) != true && discardCommand?.CanExecute(null) != true) return;

        // A null or empty Text falls back to the default question.
        string text = GetText(window)!;
        if (string.IsNullOrEmpty(text)) {
            text = "Save changes?";
        }
        string caption = GetCaption(window)!;
        if (string.IsNullOrEmpty(caption)) {
            caption = window.Title!;
        }
        
        // The box is modal and owned by the closing window; closing it without choosing a button
        // returns Cancel.
        MessageBoxResult result = MessageBox.Show(window, text, caption, MessageBoxButton.YesNoCancel);
        switch (result) {
            case MessageBoxResult.Yes:
                // CanExecute is checked again before running the command. If it now returns false,
                // nothing runs, and the window still closes because e.Cancel stays false.
                if (saveCommand?.CanExecute(null) == true) {
                    saveCommand.Execute(null);
                }
                break;
            case MessageBoxResult.No:
                if (discardCommand?.CanExecute(null) == true) {
                    discardCommand.Execute(null);
                }
                break;
            case MessageBoxResult.Cancel:
                // Cancelling the Closing event keeps the window open.
                e.Cancel = true;
                break;
        }
    }
}
