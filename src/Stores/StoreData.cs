using System;

namespace Stores
{
    /// <summary>
    /// A food or potion kept in the player's inventory.
    /// </summary>
    [Serializable]
    public class FoodSave
    {
    }

    /// <summary>
    /// A texture item (cloth, eyes, fur) the player owns.
    /// </summary>
    [Serializable]
    public class SavedPlayerTextureData
    {
    }

    /// <summary>
    /// A model item (hat, glasses) the player owns.
    /// </summary>
    [Serializable]
    public class SavedPlayerModelData
    {
    }
}
