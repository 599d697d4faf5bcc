using UnityEngine;

namespace Misc
{
    /// <summary>
    /// A crop of the garden.
    /// </summary>
    public class Vegetable : MonoBehaviour
    {
        /// <summary>
        /// In the order of the fills that the player state keeps.
        /// </summary>
        public enum VegetableType
        {
            PUMPKIN,
            CABBAGE,
            CARROT,
            CORN
        }
    }
}
