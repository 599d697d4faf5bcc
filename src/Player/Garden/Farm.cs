/*
 * Holds the garden's field cells and vegetable icons, and passes each request on to every cell:
 * saving and loading per-cell info, checking for seeded cells, and enabling or disabling cells and
 * their progress bars. The icon methods show, hide and move the icon for currentVegType.
 */
using UnityEngine;
using UnityEngine.UI;
using Misc;

namespace Player.Garden
{
    public class Farm : MonoBehaviour
    {
        public bool miniGameStarted;
        public Vegetable[] vegPrefabs;

        public Image[] VegIcons;
        public Vegetable.VegetableType currentVegType;
        public FieldCell[] fieldCells;

        public void SetFieldcells(FieldCell.FieldCellInfo[] fieldCellInfos)
        {
            // Cell i takes info i, so the array must be at least as long as fieldCells and in the
            // order GetFieldcells returns; a shorter array throws IndexOutOfRangeException.
            for (int i = 0; i < fieldCells.Length; i++)
            {
                fieldCells[i].SetFieldInfo(fieldCellInfos[i]);
            }
        }

        public FieldCell.FieldCellInfo[] GetFieldcells()
        {
            FieldCell.FieldCellInfo[] infos = new FieldCell.FieldCellInfo[fieldCells.Length];

            for (int i = 0; i < fieldCells.Length; i++)
            {
                infos[i] = fieldCells[i].GetFieldInfo();
            }

            Debug.Log("field cell " + fieldCells.Length);

            return infos;
        }

        public bool IsAnyCropPlaneted()
        {
            // Stops at the first seeded cell; with no cells it returns false.
            for (int i = 0; i < fieldCells.Length; i++)
            {
                if (fieldCells[i].GetFieldInfo().isSeeded)
                {
                    return true;
                }
            }

            return false;
        }

        public void SetFieldCellProgressBar(Camera miniGameCamera)
        {
            for (int i = 0; i < fieldCells.Length; i++)
            {
                fieldCells[i].SetFieldCell(miniGameCamera);
            }
        }

        public void DisableFieldCells()
        {
            for (int i = 0; i < fieldCells.Length; i++)
            {
                fieldCells[i].DisableCell();
            }
        }

        public void DisableFieldProgressBar(FieldCell script)
        {
            for (int i = 0; i < fieldCells.Length; i++)
            {
                // Every cell except the given one hides its bar, so the caller's bar stays as it
                // was.
                if (fieldCells[i] != script)
                {
                    fieldCells[i].DisableProgressBar();
                }
            }
        }

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void EnableIcon()
        {
            // The enum's integer value indexes VegIcons, so the icons must be listed in the same
            // order as VegetableType.
            VegIcons[(int)currentVegType].gameObject.SetActive(true);
        }

        public void DisableIcon()
        {
            for (int i = 0; i < VegIcons.Length; i++)
            {
                VegIcons[i].gameObject.SetActive(false);
            }
        }

        public void UpdateIcon(Vector2 position)
        {
            // Moves the icon to the mouse pointer's screen-pixel position on each call.
            VegIcons[(int)currentVegType].transform.position = Input.mousePosition;
        }
    }
}
