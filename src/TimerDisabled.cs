using UnityEngine;

/// <summary>
/// Hides its object after _time seconds and restores the duration for the next activation.
/// </summary>
public class TimerDisabled : MonoBehaviour
{
    public float _time;
    public float SaveTime;
    // Use this for initialization
    void Start()
    {
        SaveTime = _time;
    }

    // Update is called once per frame
    void Update()
    {
        _time -= Time.deltaTime;
        if (_time < 0)
        {
            _time = SaveTime;
            gameObject.SetActive(false);
        }
    }
}
