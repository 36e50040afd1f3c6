/*
 * Lets the player step through four control layouts (0–3) with arrow buttons and saves the choice
 * under the PlayerPrefs key "Control". Start records where the four stick images begin as fixed
 * slots. ChangeImagePosByModes moves the images among those slots and sets the shared
 * MissionController.controlMode. Each arrow press changes Modes, saves it and starts a short slide
 * animation. The animation runs with time unpaused and sets Time.timeScale back to 0 when it ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ControlPanelScript : MonoBehaviour
{

    public RectTransform Aileron;
    public RectTransform Elevator;
    public RectTransform Trote;
    public RectTransform Rudder;

    /// <summary>
    /// Slots are read once in Start, before any call to ChangeImagePosByModes, because later
    /// layouts only swap which image sits in which slot.
    /// </summary>
    private Vector3 RightSide;
    private Vector3 RightTop;
    private Vector3 LeftTop;
    private Vector3 LeftSide;

    public GameObject rightArrow;
    public GameObject leftArrow;
    public GameObject ControlBG;
    public Text numberMode;

    Button leftbutton;
    Button rightbutton;

    public int Modes;

    void Start()
    {
        RightSide = Aileron.position;
        RightTop = Elevator.position;
        LeftTop = Trote.position;
        LeftSide = Rudder.position;
        leftbutton = leftArrow.GetComponent<Button>();
        rightbutton = rightArrow.GetComponent<Button>();
        // A missing key reads as 0, so the first layout is the default. A stored value outside 0–3
        // matches no branch below and leaves the images where they are.
        Modes = PlayerPrefs.GetInt("Control");
        // The label is one-based, so Modes 2 shows "3".
        numberMode.text = (Modes + 1).ToString();
        ChangeImagePosByModes();
        if (Modes == 0)
        {

            leftArrow.SetActive(false);
        }
        if (Modes == 3)
        {

            rightArrow.SetActive(false);
        }
    }

    public void RightArrow()
    {

        // The bound keeps Modes at most 3. The second check hides the right arrow once the last
        // layout is reached.
        if (Modes < 3)
        {
            Modes++;
            leftArrow.SetActive(true);
            StartCoroutine(RightAnim());
        }
        if (Modes == 3)
        {
            rightArrow.SetActive(false);
        }
        // Saved on every press, even one that changed nothing.
        PlayerPrefs.SetInt("Control", Modes);
        PlayerPrefs.Save();
    }

    public void LeftArrow()
    {

        if (Modes > 0)
        {
            Modes--;
            rightArrow.SetActive(true);
            StartCoroutine(LeftAnim());
        }
        if (Modes == 0)
        {

            leftArrow.SetActive(false);
        }
        PlayerPrefs.SetInt("Control", Modes);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Both buttons are disabled while the panel slides 20 units and back. timeScale is set to 1 so
    /// the tween and WaitForSeconds advance, then set to 0 at the end, which leaves the game paused
    /// afterward.
    /// </summary>
    IEnumerator LeftAnim()
    {
        ChangeImagePosByModes();
        leftbutton.enabled = false;
        rightbutton.enabled = false;
        Time.timeScale = 1F;
        iTween.MoveTo(ControlBG, iTween.Hash("x", -20f, "time", 0.3f, "easeType", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.3f);
        // The label changes at the midpoint, while the panel is at its offset.
        numberMode.text = (Modes + 1).ToString();
        iTween.MoveTo(ControlBG, iTween.Hash("x", 0f, "time", 0.3f, "easeType", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.3f);
        leftbutton.enabled = true;
        rightbutton.enabled = true;
        Time.timeScale = 0F;
    }

    IEnumerator RightAnim()
    {
        ChangeImagePosByModes();
        leftbutton.enabled = false;
        rightbutton.enabled = false;
        Time.timeScale = 1F;
        iTween.MoveTo(ControlBG, iTween.Hash("x", 20f, "time", 0.3f, "easeType", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.3f);
        numberMode.text = (Modes + 1).ToString();
        iTween.MoveTo(ControlBG, iTween.Hash("x", 0f, "time", 0.3f, "easeType", iTween.EaseType.spring));
        yield return new WaitForSeconds(0.3f);
        leftbutton.enabled = true;
        rightbutton.enabled = true;
        Time.timeScale = 0F;

    }

    /// <summary>
    /// Mode 1 returns every image to its starting slot. Mode 0 swaps Elevator and Trote, mode 3
    /// swaps Aileron and Rudder, and mode 2 swaps both pairs. Each call also changes the static
    /// control mode used in play.
    /// </summary>
    public void ChangeImagePosByModes()
    {
        if (Modes == 0)
        {
            MissionController.controlMode = MissionController.ControlMode.MirrorDefaultVariation;
            Aileron.position = RightSide;
            Elevator.position = LeftTop;
            Trote.position = RightTop;
            Rudder.position = LeftSide;

        }
        else if (Modes == 1)
        {
            MissionController.controlMode = MissionController.ControlMode.DefaultMode;
            Rudder.position = LeftSide;
            Elevator.position = RightTop;
            Trote.position = LeftTop;
            Aileron.position = RightSide;
        }
        else if (Modes == 2)
        {
            MissionController.controlMode = MissionController.ControlMode.MirrorDefault;
            Rudder.position = RightSide;
            Trote.position = RightTop;
            Elevator.position = LeftTop;
            Aileron.position = LeftSide;

        }
        else if (Modes == 3)
        {
            MissionController.controlMode = MissionController.ControlMode.DefaultVariation;
            Aileron.position = LeftSide;
            Trote.position = LeftTop;
            Elevator.position = RightTop;
            Rudder.position = RightSide;

        }

    }
}
