/*
 * Slides the shop panel in and out and switches among its five tabs. Each tab method enables its
 * own canvas group, disables the other four, tints the background and calls SlideShop, which
 * starts the opening coroutine only when the panel is closed. Pressing the speed, grease or
 * restless tab while it is already showing tries the matching upgrade. The code detects this when
 * the background already has that tab's color. While the shop is open SpinnerControl.canSpin is
 * false, and closing restores it after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{

    enum PanelState
    {
        OPENED,
        OPENING,
        CLOSED,
        CLOSING
    }

    /// <summary>
    /// Tracks the slide. Only CLOSED lets SlideShop open the panel and only OPENED lets
    /// CloseShopPanelMethod close it, so taps made during a slide do not move the panel.
    /// </summary>
    PanelState panelState;

    [Header("Managers")]
    public GameController GC;
    public TextManager TM;
    public SoundController SC;

    public Image ShopBgImage;
    public UpgradeManager UM;

    [Header("Canvas Groups")]
    public CanvasGroup SPINNERS_CG;
    public CanvasGroup SPEED_CG;
    public CanvasGroup GREASE_CG;
    public CanvasGroup RESTLESS_CG;
    public CanvasGroup SETTINGS_CG;

    [Header("Back To Game Image")]
    public Image BackToGameImage;

    [Header("OPENED / CLOSED Positions")]
    public GameObject PanelOpenedPos;
    public GameObject PanelClosedPos;
    public float smoothTime;

    [Header("Panel Colors")]
    Color32 Pink;
    Color32 Red;
    Color32 Blue;
    Color32 Green;
    Color32 Orange;
    Color32 thisColor;

    Vector3 panelMoveRefVelocity;
    Vector3 panelCloseRefVelocity;

    public GameObject email;

    void Start()
    {

        panelState = PanelState.CLOSED;

        // The overlay starts invisible and ignores raycasts, so it does not block taps before the
        // shop opens.
        Color tempColor = BackToGameImage.color;
        tempColor.a = 0f;
        BackToGameImage.color = tempColor;
        BackToGameImage.raycastTarget = false;

        thisColor = GetComponent<Image>().color;

        Pink = new Color32(174, 81, 207, 255);
        // OpenSpeedPanel uses it to detect that the speed tab is already selected.
        Red = new Color32(224, 79, 95, 255);
        Blue = new Color32(71, 133, 191, 255);
        Green = new Color32(120, 180, 83, 255);
        Orange = new Color32(239, 166, 63, 255);

        // Whether the email object is shown follows the channel check in ChannelManager.
        email.SetActive(ChannelManager.Instance.IsVivo());
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OpenSpinnersPanel()
    {

        GC.EnableCG(SPINNERS_CG);
        GC.DisableCG(SPEED_CG);
        GC.DisableCG(GREASE_CG);
        GC.DisableCG(RESTLESS_CG);
        GC.DisableCG(SETTINGS_CG);

        thisColor = Pink;
        ShopBgImage.color = thisColor;

        SlideShop();

    }

    void SlideShop()
    {

        if (panelState == PanelState.CLOSED && panelState != PanelState.OPENED)
        {
            // Tab presses while the panel is opening, opened or closing only switch the tab
            // content and color.
            StartCoroutine("OpenShopPanel");

            Color tempColor = BackToGameImage.color;
            // While the shop is up, the overlay is 80% opaque and catches raycasts.
            tempColor.a = 0.8f;
            BackToGameImage.color = tempColor;
            BackToGameImage.raycastTarget = true;

            SpinnerControl.canSpin = false;

            TM.UpdateSpinnerLevelText();
        }
    }

    public void OpenSpeedPanel()
    {

        GC.EnableCG(SPEED_CG);
        GC.DisableCG(SPINNERS_CG);
        GC.DisableCG(GREASE_CG);
        GC.DisableCG(RESTLESS_CG);
        GC.DisableCG(SETTINGS_CG);

        thisColor = Red;
        // The Color32 value converts to Color for this comparison. A match means the speed tab was
        // already showing, so this press tries the upgrade instead of only selecting the tab.
        if (ShopBgImage.color == thisColor)
        {

            UM.TryUpgradeSpeed();
        }
        ShopBgImage.color = thisColor;

        SlideShop();

    }

    public void OpenGreasePanel()
    {

        GC.EnableCG(GREASE_CG);
        GC.DisableCG(SPEED_CG);
        GC.DisableCG(SPINNERS_CG);
        GC.DisableCG(RESTLESS_CG);
        GC.DisableCG(SETTINGS_CG);

        thisColor = Green;
        if (ShopBgImage.color == thisColor)
        {

            UM.TryUpgradeGrease();
        }
        ShopBgImage.color = thisColor;

        SlideShop();

    }

    public void OpenRestlessPanel()
    {

        GC.EnableCG(RESTLESS_CG);
        GC.DisableCG(SPEED_CG);
        GC.DisableCG(GREASE_CG);
        GC.DisableCG(SPINNERS_CG);
        GC.DisableCG(SETTINGS_CG);

        thisColor = Orange;
        if (ShopBgImage.color == thisColor)
        {

            UM.TryUpgradeRestless();
        }
        ShopBgImage.color = thisColor;

        SlideShop();

    }

    public void OpenSettingsPanel()
    {

        GC.EnableCG(SETTINGS_CG);
        GC.DisableCG(SPEED_CG);
        GC.DisableCG(GREASE_CG);
        GC.DisableCG(RESTLESS_CG);
        GC.DisableCG(SPINNERS_CG);

        thisColor = Blue;
        ShopBgImage.color = thisColor;

        SlideShop();
    }

    public void CloseShopPanelMethod()
    {

        if (panelState == PanelState.OPENED)
        {
            StartCoroutine("CloseShopPanel");

            Color tempColor = BackToGameImage.color;
            tempColor.a = 0f;
            BackToGameImage.color = tempColor;
            BackToGameImage.raycastTarget = false;

            // canSpin comes back 0.1 seconds later, keeping spin input blocked through the frame
            // of the closing tap.
            Invoke("CanSpinAfterSomeTime", 0.1f);
        }
    }

    void CanSpinAfterSomeTime()
    {
        SpinnerControl.canSpin = true;
    }


    IEnumerator OpenShopPanel()
    {

        SC.PlayOpenShopPanelSound();

        panelState = PanelState.OPENING;

        // SmoothDamp steps the panel about every 0.01 seconds until it is within one unit below
        // the open position, then snaps it there. The loop expects the panel to move upward, and
        // the velocity field persists between openings.
        while (transform.position.y < PanelOpenedPos.transform.position.y - 1f)
        {
            transform.position = Vector3.SmoothDamp(transform.position, PanelOpenedPos.transform.position, ref panelMoveRefVelocity, smoothTime);
            yield return new WaitForSeconds(0.01f);
        }

        transform.position = PanelOpenedPos.transform.position;
        panelState = PanelState.OPENED;

        yield return null;
    }

    IEnumerator CloseShopPanel()
    {
        SC.PlayOpenShopPanelSound();

        // Resets the background to a color no tab uses, so the first tab press after reopening
        // selects the tab rather than upgrading.
        ShopBgImage.color = new Color(255, 255, 255, 255);
        panelState = PanelState.CLOSING;

        // Mirror of the opening loop: moves the panel down until it is within one unit above the
        // closed position, then snaps it.
        while (transform.position.y > PanelClosedPos.transform.position.y + 1f)
        {
            transform.position = Vector3.SmoothDamp(transform.position, PanelClosedPos.transform.position, ref panelCloseRefVelocity, smoothTime);
            yield return new WaitForSeconds(0.01f);

        }

        transform.position = PanelClosedPos.transform.position;
        panelState = PanelState.CLOSED;

        yield return null;
    }

}
