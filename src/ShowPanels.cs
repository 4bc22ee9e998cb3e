/*
 * Switches screens by hiding the character-select panel and activating the prep panel, both
 * assigned from outside.
 */
using UnityEngine;

public class ShowPanels : MonoBehaviour
{
    public GameObject selectCharPanel;
    public GameObject prepPanel;

    public void HideSelectCharPanel()
    {
        selectCharPanel.SetActive(false);
    }

    public void ShowPrepPanel()
    {
        prepPanel.SetActive(true);
    }
}
