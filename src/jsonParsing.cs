/*
 * Shows or hides the Icons object it is given.
 */
using UnityEngine;

public class jsonParsing : MonoBehaviour
{
    public GameObject Icons;

    public void showIcons()
    {
        Icons.SetActive(true);
    }

    public void HideIcons()
    {
        Icons.SetActive(false);
    }
}
