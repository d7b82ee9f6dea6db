/*
 * Awake publishes the latest LevelManager through the static Instance, next to an active flag.
 */
using UnityEngine;

namespace Game
{
    public class LevelManager : MonoBehaviour
    {
        public static LevelManager Instance;
        public bool active;

        void Awake()
        {
            Instance = this;
        }
    }
}
