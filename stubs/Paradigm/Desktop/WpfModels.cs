// Stand-in for Paradigm.Desktop.WPF, which is not served.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace Paradigm.Desktop.WPF.Models;

/// <summary>
/// A view's loading and error state; starting a new load clears the last error.
/// </summary>
public class StateModel : INotifyPropertyChanged
{
    private bool _loading;

    public event PropertyChangedEventHandler? PropertyChanged;

    public bool Loading
    {
        get => _loading;
        set
        {
            _loading = value;
            if (value)
            {
                ErrorMessage = null;
                Exception = null;
                RetryCommand = null;
            }
            Changed();
        }
    }

    public string? ErrorMessage { get; private set; }
    public Exception? Exception { get; private set; }
    public ICommand? RetryCommand { get; private set; }
    public bool HasError => ErrorMessage != null;

    public void SetError(string message, Exception exception, ICommand? retryCommand)
    {
        _loading = false;
        ErrorMessage = message;
        Exception = exception;
        RetryCommand = retryCommand;
        Changed();
    }

    // An empty name tells the bindings that every property changed.
    private void Changed() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
}

/// <summary>
/// An ObservableCollection that adds a range with one Reset notification, which WPF lists take.
/// </summary>
public class WpfObservableRangeCollection<T> : ObservableCollection<T>
{
    public void AddRange(IEnumerable<T> items)
    {
        foreach (var item in items)
            Items.Add(item);
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
}
