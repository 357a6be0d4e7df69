using UnityEngine;

namespace meUI
{
    /// <summary>
    /// Base popup that only switches root on and off. Unlike UIBaseProperty it does not add itself
    /// to UIRoot's navigation list, so the screen under it stays the last one there.
    /// </summary>
    public class UIMonoProperty : MonoBehaviour
    {
        public GameObject root;

        public virtual void Show()
        {
            root.SetActive(true);
        }

        public virtual void Hide()
        {
            root.SetActive(false);
        }
    }
}
