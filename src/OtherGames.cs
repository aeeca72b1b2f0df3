/*
 * Toggles an Animator between two states on each accepted Action call, with a 0.4 second cooldown
 * counted down in Update.
 */
using UnityEngine;

public class OtherGames : MonoBehaviour
{
    private Animator _animator;
    /// <summary>
    /// Dob holds which state the last accepted toggle chose; Play flags a running cooldown.
    /// </summary>
    bool Dob; bool Play; float _time;
    // Start is called before the first frame update
    void Start()
    {
        _animator = GetComponent<Animator>();
    }

    public void Action()
    {
        if (_time <= 0)
        {
            Play = true;
            _time = 0.4f;
            if(Dob == false)
            { 
                Dob = true;
                _animator.Play("Dob");
                _animator.SetBool("StrelkiOpen", true);
            }
            else
            {
                Dob = false;
                _animator.Play("Return");
                _animator.SetBool("StrelkiOpen", false);
            }
        }
    }

    void Update()
    {
        if (Play == true)
        {
            _time -= Time.deltaTime;
            // Counting stops here, leaving _time at or below zero so the next Action is accepted.
            if(_time <= 0)
            {
                Play = false;
            }
        }
    }
}
