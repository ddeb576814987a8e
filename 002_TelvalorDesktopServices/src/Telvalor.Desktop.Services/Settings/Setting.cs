using System.Reactive.Subjects;

namespace Telvalor.Desktop.Settings;

/// <summary>
/// Keeps the last value of a setting and pushes each written value to its subscribers at once.
/// </summary>
public class Setting<T> : ISetting<T>
{
    private readonly BehaviorSubject<T> _subject;

    public Setting(T initialValue)
    {
        _subject = new BehaviorSubject<T>(initialValue);
    }

    public IObservable<T> Value => _subject;

    public T LastValue => _subject.Value;

    public void Write(T value) => _subject.OnNext(value);
}
