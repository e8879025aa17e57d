// Stand-in for TylorsTech.HandyClasses, which is not served: a plain INotifyPropertyChanged base.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TylorsTech.HandyClasses.Base;

public abstract class BaseModel : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
}
