/*
 * An empty behaviour; the example moves its Transform by hand each step.
 */
using UnityEngine;

namespace Game
{
    public class DemoVehicle : MonoBehaviour
    {
    }
}
