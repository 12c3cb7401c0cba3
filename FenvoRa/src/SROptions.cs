/*
 * Options object whose OnPropertyChanged raises the typed PropertyChanged event first, then the
 * INotifyPropertyChanged one. One instance is made after the first scene loads and exposed through
 * Current, which is null before then.
 */
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Scripting;

/// <summary>
/// Preserve keeps Unity's code stripping from removing this class.
/// </summary>
[Preserve]
public class SROptions : INotifyPropertyChanged
{
    private static SROptions _current;

    /// <summary>
    /// Explicit, because the public PropertyChanged event below has the same name but another
    /// delegate type, so interface subscribers go to the private event instead.
    /// </summary>
    event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
    {
        add
        {
            InterfacePropertyChangedEventHandler += value;
        }
        remove
        {
            InterfacePropertyChangedEventHandler -= value;
        }
    }

    [DisplayName("Show Mediation Debugger")]
    public void ShowMediationDebugger()
    {
        MaxSdk.ShowMediationDebugger();
    }

    public static SROptions Current => _current;

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
    public static void OnStartup()
    {
        _current = new SROptions();
    }

    public event SROptionsPropertyChanged PropertyChanged;

    public void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, propertyName);
        InterfacePropertyChangedEventHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private event PropertyChangedEventHandler InterfacePropertyChangedEventHandler;
}
