/// <summary>
/// Contract for an item that can be reset and indexed, and can have its layer and parent set.
/// </summary>
public interface IHightlightable
{
    void Reset();
    int Index { get; set; }
    string Layer { set; }
    UnityEngine.Transform Parent { set; }
}
