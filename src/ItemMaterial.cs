using System;

/// <summary>
/// A material id and how many of it a cost takes.
/// </summary>
[Serializable]
public class ItemMaterial
{
    public string itemId;
    public int count;
}
