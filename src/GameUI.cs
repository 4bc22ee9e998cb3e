/*
 * Drives the UI objects it is handed: the countdown text and panel, the pause panel and the
 * winner's message. FadeUp runs a coroutine that lowers the black image's alpha each frame for
 * fadeTime seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public GameObject countDownPanel;
    public Text countDownText;
    public GameObject pausePanel;
    public GameObject gameOverPanel;
    public Text gameOverText;
    public Image fadeImage;
    public float fadeTime = 1f;

    public void ChangeCountDownText(string text)
    {
        countDownText.text = text;
    }

    public void HideCountDownPanel()
    {
        countDownPanel.SetActive(false);
    }

    //Fades the screen in from black
    public void FadeUp()
    {
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {
        // With fadeTime 1 at 60 frames per second, alpha falls by about 1/60 per frame; the loop
        // stops before t reaches fadeTime, so the line after it sets exactly 0.
        for (float t = 0; t < fadeTime; t += Time.deltaTime)
        {
            fadeImage.color = new Color(0, 0, 0, 1 - t / fadeTime);
            yield return null;
        }
        fadeImage.color = new Color(0, 0, 0, 0);
    }

    public void DoPause()
    {
        pausePanel.SetActive(true);
    }

    public void HidePausePanel()
    {
        pausePanel.SetActive(false);
    }

    // player is the 0-based index of the winner
    public void GameOver(int player)
    {
        gameOverPanel.SetActive(true);
        gameOverText.text = "Player " + (player + 1) + " wins!";
    }
}
