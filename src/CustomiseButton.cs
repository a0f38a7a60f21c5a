using Core.Analytics;
using Core.Audio;
using Core.Utils;
using Core.XP;
using Evrario;
using EvrarioObjects;
using UI;
using UnityEngine;


/// <summary>
/// CustomiseButton
/// Used to trigger the customisation screen and send the relevant analytics
/// </summary>
public class CustomiseButton : BaseBehaviour
{
    [SerializeField] private GameObject m_ftue;
    [SerializeField] private string m_customiseScreenName;
    
    private const string AUDIO_MENU_SELECT = "MENU_SELECT";
    private GameObject m_ftueObject;

    protected override void Start()
    {
        TryShow();
    }

    /// <summary>
    /// TryShow
    /// If Conditions are upheld we show the FTUE
    /// </summary>
    protected void TryShow()
    {
        var hasSeenFtue = SaveDataManager.GetBool("has_seen_ftue", false);
        // The flag is checked twice; both checks must hold, and the saved flag
        // makes the hint one-time across sessions.
        if (m_ftue != null && !hasSeenFtue)
        {
            GameSettings settings = GameSettingsManager.Instance.GetGameSettings();
            GameSettings.XPSystemSettings xpData = settings.xpSystemSettings;

            // The hint appears only once the player's level reaches the configured threshold and
            // the subclass criteria pass.
            if (XPManager.Instance.GetLevel() >= xpData.forceFTUEAfterXLevels && !hasSeenFtue && ProjectCriteria())
            {
                ShowFTUE();
                // The flag is saved before the delayed spawn runs, so the hint is not retried if
                // that spawn never happens.
                SaveDataManager.SetBool("has_seen_ftue",true);
            }
        }
    }

    /// <summary>
    /// Defines extra criteria required to show the FTUE that can be called externally
    /// </summary>
    protected virtual bool ProjectCriteria()
    {
        return true;
    }
    /// <summary>
    /// OnCustomisePressed
    /// A delegate function that is called from button press, triggering the customisation
    /// screen, and sending relevant analytics.
    ///
    /// </summary>
    public void OnCustomisePressed()
    {
        AudioManager.Instance.PlayOneShot(AUDIO_MENU_SELECT);
        Dispatcher.SendEvent("cosmetics_pressed");
        // Removes the hint once the button is used, so it does not stay above the pushed screen.
        if(m_ftueObject!=null)
            Destroy(m_ftueObject);
        ScreenManager.Instance.PushScreen(m_customiseScreenName);
    }
    
    private void ShowFTUE()
    {
        
        //Delayed as it is called from start and the canvas could be setting up!
        Invoke(ShowFTUEPart2,0.1f);
    }

    /// <summary>
    /// Runs about 0.1 seconds after Start, once the canvas has had time to set up.
    /// </summary>
    private void ShowFTUEPart2()
    {
        var canvas = ScreenManager.Instance.GetCanvas();
        var canvasTransform = canvas.transform;

        m_ftueObject = Instantiate(m_ftue, canvasTransform);
        var ftueScript = m_ftueObject.GetComponent<CustomiseFTUE>();
        // Passes this button and the hint object so the copy made inside the hint can clear it
        // when pressed.
        ftueScript.Init(gameObject,m_ftueObject);

    }

    //Called from FTUE to allow it to move with this object
    public void SetFTUEObject(GameObject ftue)
    {
        m_ftueObject = ftue;
    }

    public bool FTUEIsPlaying()
    {
        return m_ftueObject != null;
    }
}
