/*
 * Wraps a Folder for binding. Its emails and subfolders appear as read-only observable collections
 * of view models, and the whole subfolder tree is built recursively in the constructor. Handlers
 * on the model's collection events replay each Add, Remove, Replace and Move onto private mirror
 * lists by index, so each mirror keeps the model's order. PropertyChanged events from the folder
 * are raised again under the same name, which keeps Name current in bindings, since Name reads
 * straight from the model.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.ComponentModel;
using EmailClient.DomainModel;

namespace EmailClient.MVVM.ViewModel;

public partial class FolderViewModel : ObservableObject {
    /// <summary>
    /// The account is passed to every email and subfolder view model this class creates.
    /// </summary>
    private readonly Account _account;
    private readonly Folder _folder;
    /// <summary>
    /// Only the change handlers modify these lists; outside code sees them only through the
    /// read-only Emails and SubFolders wrappers.
    /// </summary>
    private readonly ObservableCollection<EmailViewModel> _emailViewModels;
    private readonly ObservableCollection<FolderViewModel> _subFolderViewModels;

    public FolderViewModel(Account account, Folder folder) {
        _account = account;
        _folder = folder;
        _folder.PropertyChanged += PropagatePropertyChanged;
        _emailViewModels = new ObservableCollection<EmailViewModel>(_folder.Emails.Select(e => new EmailViewModel(_account, _folder, e)));
        Emails = new ReadOnlyObservableCollection<EmailViewModel>(_emailViewModels);
        // Each subfolder view model builds its own subtree and subscribes to its own folder's
        // events.
        _subFolderViewModels = new ObservableCollection<FolderViewModel>(_folder.SubFolders.Select(f => new FolderViewModel(_account, f)));
        SubFolders = new ReadOnlyObservableCollection<FolderViewModel>(_subFolderViewModels);
        // The handlers are attached after the first snapshot, so the mirrors start equal to the
        // model and later event indices line up with them.
        folder.SubFolders.CollectionChanged += SubFoldersChanged;
        folder.Emails.CollectionChanged += EmailsChanged;
    }

    private void EmailsChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
        switch (e.Action) {
            case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                int start = e.NewStartingIndex;
                foreach (Email email in e.NewItems!) {
                    // Inserting at a rising index keeps the new items in their order; for example,
                    // two emails added at index 3 land at 3 and 4.
                    _emailViewModels.Insert(start++, new(_account, _folder, email));
                }
                break;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                start = e.OldStartingIndex;
                // Each removal shifts the next item down into the same slot, so removing two items
                // at index 5 calls RemoveAt(5) twice.
                for (int i = 0; i < e.OldItems!.Count; i++) {
                    _emailViewModels.RemoveAt(start);
                }
                break;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                start = e.NewStartingIndex;
                foreach (Email email in e.NewItems!) {
                    // A replaced email gets a new view model; the old wrapper is not reused.
                    _emailViewModels[start++] = new(_account, _folder, email);
                }
                break;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Move: {
                // Moving forward goes from the last item to the first so that earlier moves don't
                // shift items that have yet to move. For example, in a b c d e f, moving b and c
                // from index 1 to index 4 first moves index 2 to 5, then index 1 to 4, which gives
                // a d e f b c.
                if (e.NewStartingIndex > e.OldStartingIndex) {
                    for (int i = e.OldItems!.Count - 1; i >= 0; i--) {
                        _emailViewModels.Move(e.OldStartingIndex + i, e.NewStartingIndex + i);
                    }
                } else {
                    // Moving backward goes from the first item to the last for the same reason,
                    // mirrored.
                    for (int i = 0; i < e.OldItems!.Count; i++) {
                        _emailViewModels.Move(e.OldStartingIndex + i, e.NewStartingIndex + i);
                    }
                }
                break;
            }
            case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                _emailViewModels.Clear();
                break;
        }
    }

    /// <summary>
    /// Uses the same index rules as EmailsChanged. Each added or replacing folder gets a new view
    /// model along with its own recursive subtree.
    /// </summary>
    private void SubFoldersChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
        switch (e.Action) {
            case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                int start = e.NewStartingIndex;
                foreach (Folder folder in e.NewItems!) {
                    _subFolderViewModels.Insert(start++, new(_account, folder));
                }
                break;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                start = e.OldStartingIndex;
                for (int i = 0; i < e.OldItems!.Count; i++) {
                    _subFolderViewModels.RemoveAt(start);
                }
                break;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                start = e.NewStartingIndex;
                foreach (Folder folder in e.NewItems!) {
                    _subFolderViewModels[start++] = new(_account, folder);
                }
                break;
            case System.Collections.Specialized.NotifyCollectionChangedAction.Move: {
                if (e.NewStartingIndex > e.OldStartingIndex) {
                    for (int i = e.OldItems!.Count - 1; i >= 0; i--) {
                        _subFolderViewModels.Move(e.OldStartingIndex + i, e.NewStartingIndex + i);
                    }
                } else {
                    for (int i = 0; i < e.OldItems!.Count; i++) {
                        _subFolderViewModels.Move(e.OldStartingIndex + i, e.NewStartingIndex + i);
                    }
                }
                break;
            }
            case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                _subFolderViewModels.Clear();
                break;
        }
    }

    /// <summary>
    /// Every property name from the folder is raised here as given, including names this class has
    /// no property for.
    /// </summary>
    private void PropagatePropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e) {
        OnPropertyChanged(e.PropertyName);
    }

    /// <summary>
    /// The setter raises no event itself; bindings learn of a new name only if the folder raises
    /// PropertyChanged, which is then relayed above.
    /// </summary>
    public string Name {
        get => _folder.Name;
        set => _folder.Name = value;
    }

    public ReadOnlyObservableCollection<EmailViewModel> Emails { get; }
    public ReadOnlyObservableCollection<FolderViewModel> SubFolders { get; }

    /// <summary>
    /// Lets code elsewhere in this assembly reach the underlying Folder.
    /// </summary>
    internal Folder Model => _folder;

    /// <summary>
    /// The toolkit generates an IsSelected property with change notification; this selection state
    /// lives only in the view model, not in the Folder.
    /// </summary>
    [ObservableProperty] private bool _isSelected = false;
}
