/*
 * Change-notification contracts: handler delegates for adding new items, for collection changes
 * and for properties about to change, interfaces that raise those events, and the kinds of
 * collection change.
 */
namespace Newtonsoft.Json.ObservableSupport
{
    public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);

    public interface INotifyCollectionChanged
    {
        event NotifyCollectionChangedEventHandler CollectionChanged;
    }

    /// <summary>
    /// Raised before a property changes, not after.
    /// </summary>
    public interface INotifyPropertyChanging
    {
        event PropertyChangingEventHandler PropertyChanging;
    }

    public enum NotifyCollectionChangedAction
    {
        Add,
        Remove,
        Replace,
        Move,
        Reset,
    }

    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);

    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
