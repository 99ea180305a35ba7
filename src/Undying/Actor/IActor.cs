namespace Undying.Actor
{
    /// <summary>
    /// A save record, known by its name hash and its serialized GUID.
    /// </summary>
    public interface IActor
    {
        int GetActorId();
        byte[] GetSerializedId();
    }
}
