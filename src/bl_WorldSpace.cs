/*
 * When the object is selected in the editor, draws a translucent box and a wire outline sized from
 * its RectTransform. This marks the area the world-space canvas covers.
 */
using UnityEngine;

public class bl_WorldSpace : MonoBehaviour
{
    #region Variables
    [Header("Use UI editor Tool for scale the wordSpace")]
    public Color GizmoColor = new Color(1, 1, 1, 0.75f);
    #endregion
    #region Debugging
    //Draw the area that the canvas will have per world space
    void OnDrawGizmosSelected()
    {
        RectTransform trans = GetComponent<RectTransform>();
        Vector2 sc = trans.sizeDelta;
        Vector3 pos = trans.localPosition;
        Gizmos.color = GizmoColor;
        // sizeDelta width and height map to x and z, with a fixed height of 2. localPosition is
        // used directly as the centre.
        Gizmos.DrawCube(pos, new Vector3(sc.x, 2, sc.y));
        Gizmos.DrawWireCube(pos, new Vector3(sc.x, 2, sc.y));
    }
    #endregion
}
