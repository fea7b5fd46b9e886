/*
 * Draws editor lines between consecutive child transforms in hierarchy order to show a path.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

    public Transform[] AllPaths;
    public Color Cgizmoz = Color.red;

    void OnDrawGizmos()
    {
        AllPaths = GetComponentsInChildren<Transform>();
        for (int i = 0; i < AllPaths.Length; i++)
        {
            
            // Index 0 is this object's own transform, and the first line drawn joins entries 1 and
            // 2.
            if (i > 1 && AllPaths[i] != transform)
            {
                int j = i-1;
                Gizmos.color = Cgizmoz;
                Gizmos.DrawLine(AllPaths[j].position, AllPaths[i].position);
            }
        }
    }
}
