/*
 * Opens at most one details window and one edit window per email, each owned by the main window.
 * Asking again for the same email brings the open window to the front instead of opening another.
 * Each window is removed from its dictionary when it closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using EmailClient.MVVM.ViewModel;
using EmailClient.MVVM.Views;

namespace EmailClient.MVVM.Services;

public class DialogService : IDialogService {
    /// <summary>
    /// The key type is object because RemoveDetailsView looks entries up by window.DataContext.
    /// </summary>
    private Dictionary<object, EmailDetailsView> _detailViews = new();
    private Dictionary<EmailViewModel, EmailEditView> _editViews = new();

    public void ShowDetails(EmailViewModel email) {
        if (_detailViews.TryGetValue(email, out EmailDetailsView? view)) {
            view.Activate();
            return;
        }

        // RemoveDetailsView finds the entry through DataContext, so DataContext must still be the
        // same email when the window closes.
        EmailDetailsView newView = new() { DataContext = email, Owner = System.Windows.Application.Current.MainWindow };
        _detailViews[email] = newView;
        newView.Closed += RemoveDetailsView;
        newView.Show();
    }

    private void RemoveDetailsView(object? sender, EventArgs e) {
        Window window = (Window)sender!;
        _detailViews.Remove(window.DataContext);
        window.Closed -= RemoveDetailsView;
    }

    public void EditDetails(EmailViewModel email) {
        if (_editViews.TryGetValue(email, out EmailEditView? view)) {
            view.Activate();
            return;
        }

        EmailEditView newView = new() { DataContext = email, Owner = System.Windows.Application.Current.MainWindow };
        _editViews[email] = newView;
        // Send and CancelEdit raise EditClose; the handler goes with the window it closes.
        EventHandler close = (_, _) => newView.Close();
        email.EditClose += close;
        // Unsubscribing when the window closes drops the email's reference to the closed window,
        // so a later EditClose does nothing to it.
        newView.Closed += (_, _) => email.EditClose -= close;
        newView.Closed += RemoveEditView;
        newView.Show();
    }

    private void RemoveEditView(object? sender, EventArgs e) {
        Window window = (Window)sender!;
        _editViews.Remove((EmailViewModel)window.DataContext);
        window.Closed -= RemoveEditView;
    }
}
