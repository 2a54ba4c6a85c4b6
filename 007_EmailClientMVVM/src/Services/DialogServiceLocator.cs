/*
 * Holds one DialogService, created once and shared by all callers.
 */
namespace EmailClient.MVVM.Services;

public static class DialogServiceLocator {
    public static IDialogService Instance { get; } = new DialogService();
}
