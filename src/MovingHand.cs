/*
 * Moves this hand along the points of an existing line while drawing a copy of that line behind
 * it, paced by a vehicle's horizontal position. Start copies the source line's points and collider
 * shape into a new instance from the prefab, then hides the source. FixedUpdate eases the hand
 * toward the next point and adds one point to the new line each physics step while that point is
 * less than 6 units ahead of the vehicle in x. The hand turns itself off once every point but the
 * last is drawn and the vehicle has nearly caught up.
 */
using UnityEngine;

namespace Game
{
    public class MovingHand : MonoBehaviour
    {
        [SerializeField] private LineRenderer oldLine;
        [SerializeField] private GameObject linePrefab;
        Transform tVehicle;
        Vector3 targetPosition;
        int curpos;
        Vector3[] coords;

        LineRenderer newLine;
        EdgeCollider2D oldCollider;
        EdgeCollider2D newCollider;
        GameObject newObj;

        float smoothTime = 2.0f;

        // Use this for initialization
        void Start()
        {
            // Sized from the source line so GetPositions below can fill every point.
            coords = new Vector3[oldLine.positionCount];
            oldCollider = oldLine.GetComponent<EdgeCollider2D>();
            oldLine.GetPositions(coords);
            newObj = Instantiate(linePrefab);
            newLine = newObj.GetComponent<LineRenderer>();
            newCollider = newObj.GetComponent<EdgeCollider2D>();
            // The new collider gets the full shape at once, while the visible line is built up
            // point by point.
            newCollider.points = oldCollider.points;
            oldLine.gameObject.SetActive(false);
            tVehicle = FindObjectOfType<DemoVehicle>().GetComponent<Transform>();
            curpos = 0;
        }

        private void FixedUpdate()
        {
            if (curpos < coords.Length - 2)
            {
                // The target stops advancing once curpos reaches coords.Length - 2.
                targetPosition = coords[curpos + 1];
            }            
            // The blend factor grows with distance, so far targets are approached quickly: at
            // distance 3, step 0.02 and smoothTime 2 it is 0.12 of the remaining gap.
            transform.position = Vector3.Lerp(transform.position, targetPosition, Vector3.Distance(transform.position, targetPosition) * Time.fixedDeltaTime * smoothTime);
            if (targetPosition.x - tVehicle.position.x < 6)
            {
                
                    if (curpos < coords.Length - 1)
                    {
                        
                        newLine.positionCount++;
                        newLine.SetPosition(curpos, coords[curpos]);
                        curpos++;
                    }
                    if (targetPosition.x - tVehicle.position.x < 1.0f && curpos == coords.Length - 1)
                        gameObject.SetActive(false);
                
            }
        }
    }
}
