// Stand-in for the JellySprite soft-body sprite asset (a third-party package not available here): in Start it
// makes its reference points, one child with a Rigidbody2D per grid cell (a single one for other styles).
using System.Collections.Generic;
using UnityEngine;

public class JellySprite : MonoBehaviour
{
    public enum PhysicsStyle { Circle, Rectangle, Grid }

    public class ReferencePoint
    {
        public GameObject GameObject;
        public Rigidbody2D Body2D;
        public Rigidbody Body3D;
    }

    public PhysicsStyle m_Style = PhysicsStyle.Grid;
    public int m_GridRows = 3;
    public int m_GridColumns = 3;
    public List<ReferencePoint> ReferencePoints;

    void Start()
    {
        ReferencePoints = new List<ReferencePoint>();
        int count = m_Style == PhysicsStyle.Grid ? m_GridRows * m_GridColumns : 1;
        for (int i = 0; i < count; i++)
        {
            var point = new GameObject("Reference Point " + i);
            point.transform.SetParent(transform);
            point.transform.localPosition = new Vector3(i % m_GridColumns, i / m_GridColumns);
            ReferencePoints.Add(new ReferencePoint { GameObject = point, Body2D = point.AddComponent<Rigidbody2D>() });
        }
    }
}
