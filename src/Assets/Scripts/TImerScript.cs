/*
 * Counts a mission timer down from a minutes-and-seconds value and writes it as "MM : SS" to a
 * Text on the same GameObject. A caller loads the start value with ConvertSecondsToMinutes and
 * then sets startCounter. Each frame, Update subtracts the frame time, borrows 60 seconds from
 * minutes when seconds run out, and stops at zero. At zero it asks PlayManager for panel 20 if a
 * mission is still active. If PlayManager reports no active mission while counting, the timer
 * stops and clears itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TImerScript : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so other scripts reach the most recently awakened timer.
    /// </summary>
    public static TImerScript instance;
    public Text timerText;
    public bool startCounter;
    public float goTimer;
    public int realSeconds;
    public float seconds;
    public float minutes;
    public bool once = true;
    public NewUIManager _uimng;
    public float _thetimetaken;
    float ms;


    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        timerText = gameObject.GetComponent<Text>();
        _uimng = FindObjectOfType<NewUIManager>();

    }

    void Update()
    {

        if (startCounter)
        {
            if (seconds > 0)
            {
                seconds = seconds - Time.deltaTime;
                // Adds up the time actually spent counting; ConvertSecondsToMinutes sets it back
                // to zero.
                _thetimetaken += Time.deltaTime;
                ms = (int)(seconds * 1000) % 1000;
            }
            else
            {
                if (seconds == 0 || seconds < 0)
                {
                    if (minutes > 0)
                    {
                        // Borrows a minute and still takes off this frame's time: seconds -0.02
                        // and minutes 2 at a delta of 0.016 become 59.964 and 1.
                        seconds += 60 - Time.deltaTime;
                        minutes = minutes - 1;
                    }

                }
                if (seconds == 0 || seconds < 0)
                {
                    if (minutes == 0)
                    {

                        startCounter = false;

                        timerText.text = "00 : 00";
                        if(PlayManager.instance.MissionActive) {
                            PlayManager.instance.PanelSettings(20);
                        }
                        
                    }
                }
            }
            if (!PlayManager.instance.MissionActive) {
                startCounter = false;
                ResetTImer();
            }
            
        }
        // Pads minutes and whole seconds with a leading zero below 10, so 3 minutes 7.4 seconds
        // shows "03 : 07". This formatting runs every frame, even when not counting.
        if (minutes < 10 && seconds >= 10)
        {
            timerText.text = "0" + minutes.ToString() + " : " + ((int)seconds).ToString();

        }
        else if (minutes > 9 && seconds < 10)
        {
            timerText.text = minutes.ToString() + " : 0" + ((int)seconds).ToString();
        }
        else if (minutes < 10 && seconds < 10)
        {
            timerText.text = "0" + minutes.ToString() + " : 0" + ((int)seconds).ToString();
        }
        else
        {
            timerText.text = minutes.ToString() + " : " + ((int)seconds).ToString();

        }
    }

    public void ResetTImer()
    {
        timerText.text = "00 : 00";
        seconds = 0;
        minutes = 0;

    }

    public void ConvertSecondsToMinutes(float _totalSeconds)
    {
        // Truncates to whole seconds, so 125.7 gives minutes 2 and seconds 5; it does not set
        // startCounter.
        int SecondsInInt = (int)_totalSeconds;
        ms = (int)(_totalSeconds * 1000) % 1000;
        seconds = SecondsInInt % 60;
        minutes = SecondsInInt / 60;       
        _thetimetaken = 0;
    }


}
