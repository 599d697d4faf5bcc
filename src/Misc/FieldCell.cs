using System;
using UnityEngine;

namespace Misc
{
    /// <summary>
    /// One cell of the garden field, with the progress bar of what grows in it.
    /// </summary>
    public class FieldCell : MonoBehaviour
    {
        [Serializable]
        public class FieldCellInfo
        {
            public bool isSeeded;
        }

        public GameObject progressBar;
        FieldCellInfo info = new FieldCellInfo();

        public void SetFieldInfo(FieldCellInfo fieldInfo)
        {
            info = fieldInfo;
        }

        public FieldCellInfo GetFieldInfo()
        {
            return info;
        }

        /// <summary>
        /// Turns the cell on, and its progress bar towards the mini-game camera; the bar shows only
        /// on a seeded cell.
        /// </summary>
        public void SetFieldCell(Camera miniGameCamera)
        {
            gameObject.SetActive(true);
            progressBar.transform.rotation = miniGameCamera.transform.rotation;
            progressBar.SetActive(info.isSeeded);
        }

        public void DisableProgressBar()
        {
            progressBar.SetActive(false);
        }

        public void DisableCell()
        {
            DisableProgressBar();
            gameObject.SetActive(false);
        }
    }
}
