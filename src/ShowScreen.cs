/*
 * Button hook that shows its serialized screen through the scene's UIManagerNew and remembers the
 * current view.
 */
using UnityEngine;

public class ShowScreen : MonoBehaviour
{
    UIManagerNew uiManager;

    [SerializeField]
    View screen;

    private void Awake()
    {
        uiManager = FindAnyObjectByType<UIManagerNew>();
    }

    public void ShowUIScreen()
    {
        uiManager.Show(screen);
    }
}
