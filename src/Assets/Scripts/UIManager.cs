/*
 * Switches among the playing, win and lost panels. Each show method first hides all three, so
 * exactly one panel is active afterwards.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public GameObject playingUI;
    public GameObject winUI;
    public GameObject lostUI;

    public void cleanAll()
    {
        playingUI.SetActive(false);
        winUI.SetActive(false);
        lostUI.SetActive(false);
    }

    public void showPlayingUI()
    {
        cleanAll();
        playingUI.SetActive(true);
    }

    public void showWinUI()
    {
        cleanAll();
        winUI.SetActive(true);
    }

    public void showLostUI()
    {
        cleanAll();
        lostUI.SetActive(true);
    }


}
