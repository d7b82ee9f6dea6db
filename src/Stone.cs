/*
 * Pushes a 2D body forward once, as soon as the level allows. When a LevelManager exists, Start
 * polls it every 0.1 seconds until it is active, then calls Activate.
 */
using System.Collections;
using UnityEngine;

namespace Game
{
    public class Stone : MonoBehaviour
    {
		Rigidbody2D body;		    
        public bool activated;
        [SerializeField]
        float force = 20f;
        [SerializeField]
        bool selfActive = true;

        void Awake()
        {
            body = GetComponent<Rigidbody2D>();
        }

        IEnumerator Start()
        {
            if(selfActive && !activated)
            {
                if (LevelManager.Instance)
                {
                    while (!LevelManager.Instance.active)
                        yield return new WaitForSeconds(0.1f);

                    Activate();
                }
                else
                    Activate();
            }            
        }

        public void Activate()
        {
            activated = true;
            // The impulse is scaled by mass, so the speed change equals force whatever the mass:
            // 20 units per second by default.
            body.AddForce(transform.right * body.mass * force, ForceMode2D.Impulse);
        }        
    }
}
