/*
 * Draws editor gizmos for an ordered list of transforms: a red sphere of radius 0.2 at each point
 * and red lines joining neighbouring points.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZenFulcrum.Track
{
public class WayPoints : MonoBehaviour
{
    [ExecuteInEditMode]
    public List<Transform> _wayPoints = new List<Transform>();
    public Color _myColor;
    public Color _myColor1;
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
    void OnDrawGizmos()
    {
        if (_wayPoints.Count > 0)
        {
            Gizmos.color = Color.red;
            foreach (var item in _wayPoints)
            {
                Gizmos.DrawSphere(item.position, .2f);
            }

            Gizmos.color = Color.red;
            // Stops at Count - 1, so the last point draws no line onward and a single point draws
            // only its sphere.
            for (var i = 0; i < _wayPoints.Count - 1; i++)
            {
                Gizmos.DrawLine(_wayPoints[i].position, _wayPoints[i + 1].position);
            }
        }
        // Logs on every gizmo pass, even when the list is empty.
        Debug.Log("print somerhing");
    }
}
}
