/*
 * Event handlers for UI controls: they pause and resume the game through Time.timeScale, swap
 * panels, control video playback, check typed answers, open links and quit. Many handlers hide
 * transform.parent, so this component must sit on a child of the panel it should close. Play,
 * ContinueButton, BackButton and Correct set the time scale back to 1, and PauseButton sets it to
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class Buttons : MonoBehaviour
{
    public void Play(GameObject playPanel)
    {
        playPanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void PauseButton(Button p)
    {
        // A time scale of 0 stops physics and deltaTime-based motion, but UI events still fire, so
        // the continue buttons can still be clicked.
        Time.timeScale = 0;
        ColorBlock colorBlock = p.colors;
        colorBlock.pressedColor = Color.HSVToRGB(99 / 255f, 241 / 255f, 193 / 255f);
        p.colors = colorBlock;
    }

    public void ContinueButton()
    {
        Time.timeScale = 1;
        // This hides the panel that contains this component's object, not the button itself.
        transform.parent.gameObject.SetActive(false);
    }

    public void NextPanel(GameObject obj)
    {
        obj.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }

    public void PauseVideo(VideoPlayer vp)
    {
        vp.Pause();
    }

    public void ContinueVideo(VideoPlayer vp)
    {
        vp.Play();
    }

    /// <summary>
    /// ShowTheAnswer and NextPanelEfterAnswer both read this shared field, so it must be assigned
    /// in the Inspector before either is called.
    /// </summary>
    public InputField uppcomingAnswer;
    public void ShowTheAnswer(Text txt)
    {
        txt.text = uppcomingAnswer.text;
    }
    
    public void NextPanelEfterAnswer(GameObject obj)
    {
        // Only an empty string blocks moving on; text made only of spaces counts as an answer.
        if (uppcomingAnswer.text == "")
        {
            Debug.Log("Not answered");
            return;
        }
        
        obj.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }

    public void BackButton(GameObject obj)
    {
        // The menu is taken to be the first child of obj's parent, so that sibling order must be
        // kept in the hierarchy.
        GameObject menuPanel = obj.transform.parent.GetChild(0).gameObject;
        obj.transform.parent.gameObject.SetActive(false);
        transform.parent.gameObject.SetActive(false);
        menuPanel.SetActive(true);
        Time.timeScale = 1;
    }

    public void Incorrect(Button inc)
    {
        // A wrong answer only changes the colour and leaves the panel open with the game still
        // paused, unlike Correct, which also closes the panel and resumes time.
        ColorBlock colorBlock = inc.colors;
        colorBlock.pressedColor = Color.red;
        inc.colors = colorBlock;
    }

    public void Correct(Button corr)
    {
        ColorBlock colorBlock = corr.colors;
        colorBlock.pressedColor = Color.green;
        corr.colors = colorBlock;
        transform.parent.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void AssignmentViaLink(string länk)
    {
        // The link comes from the handler's string argument, which is set in the Inspector.
        Application.OpenURL(länk);
    }

    public void Quit()
    {
        Application.Quit();
        Debug.Log("I Quit");
    }
}
