/*
 * Declares a setting that can be observed as a stream, read as its latest value, or written.
 */
namespace Telvalor.Desktop.Settings;

public interface ISetting<T>
{
    IObservable<T> Value { get; }

    T LastValue { get; }

    void Write(T value);
}
