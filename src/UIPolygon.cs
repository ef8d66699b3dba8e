/*
 * Invisible Image whose raycast area is the shape of the PolygonCollider2D on the same object, so
 * only points inside the polygon receive UI events.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
public class UIPolygon : Image
{
    PolygonCollider2D _polygon;

    PolygonCollider2D polygon
    {
        get
        {
            if (_polygon == null)
                _polygon = GetComponent<PolygonCollider2D>();
            return _polygon;
        }
    }
    protected UIPolygon()
    {
        useLegacyMeshGeneration = true;
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // With an empty mesh, nothing is drawn, but the Graphic still takes raycasts.
        vh.Clear();
    }


    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        // The point is converted through eventCamera into world space, where OverlapPoint tests it
        // against the collider's 2D shape, ignoring z.
        return polygon.OverlapPoint(eventCamera.ScreenToWorldPoint(screenPoint));
    }
}
