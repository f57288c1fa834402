/// <summary>
/// Receiver that is handed a new value of type T through OnValueChanged.
/// </summary>
public interface IListener<T>
{
    void OnValueChanged(T value);
}
