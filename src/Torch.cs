/*
 * Runs a torch's particle effect either continuously or in a timed on/off cycle. Start only picks
 * the initial state from selfActive. Activate and Deactivate each start the other by name when
 * their wait ends, so once either runs the torch keeps alternating, by default 2 seconds on and 3
 * off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class Torch : MonoBehaviour
    {        
        [SerializeField]
        bool selfActive;

        bool active;
        ParticleSystem particles;
        [SerializeField]
        float activeTime = 2f;
        [SerializeField]
        float pauseTime = 3f;

        // Use this for initialization
        void Start()
        {            
            particles = GetComponentInChildren<ParticleSystem>();
            if (selfActive)
            {
                particles.Play();                
            }
            else
            {
                particles.Stop();
            }
        }

        IEnumerator Activate()
        {
            particles.Play();
            active = true;
            yield return new WaitForSeconds(activeTime);
            // Starting Deactivate from here keeps the cycle going, and this coroutine then ends.
            StartCoroutine("Deactivate");
        }

        IEnumerator Deactivate()
        {
            particles.Stop();
            active = false;
            yield return new WaitForSeconds(pauseTime);
            // Restarts the on phase, so the cycle repeats with a period of activeTime plus
            // pauseTime.
            StartCoroutine("Activate");
        }
        
    }
}
