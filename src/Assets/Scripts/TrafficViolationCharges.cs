/*
 * Writes the reward amount, prefixed with $, into this object's Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficViolationCharges : MonoBehaviour {
    public bool _startCounter;
    public float _rewards;
    public float _earnedRewards;
    public Text _thistext;
    public bool _dbgTest;

    // Use this for initialization
    void Start () {
        _thistext = gameObject.GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        // One-shot debug flag; the text set here is replaced below in the same frame.
        if (_dbgTest)
        {
            _dbgTest = false;
            _rewards = _earnedRewards;
            _thistext.text = _rewards.ToString();
        }

        if (_startCounter)
        {

            // Both branches copy the earned value, so going from 0 toward 50 shows 50 at once, and
            // counting stops on the next frame.
            if (_rewards < _earnedRewards)
            {
                _rewards = _earnedRewards;
            }
            else if(_rewards >= _earnedRewards)
            {
                _rewards = _earnedRewards;
                _startCounter = false;
            }          
        }
        _thistext.text = "$" + _rewards.ToString();

    }
}
