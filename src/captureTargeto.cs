/*
 * Places a UI marker over a world object on a canvas and decides each frame whether it is shown.
 * Update calls fixVisible, distanceCheck, showcheck and distanceText in that order. fixVisible
 * keeps camFixTarget attached to the camera and reads whether fixTarget's renderer is visible.
 * distanceCheck hides the marker when the player car is nearer than hideOnDist. showcheck picks
 * the current camera and switches the marker on or off. Reposition runs in LateUpdate, after other
 * Update work, and maps the object's viewport position onto the canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class captureTargeto : MonoBehaviour
{
    public Transform playerCar;

    public GameObject WorldObject;
    public Camera Cam;
    public RectTransform UI_Element;
    public RectTransform CanvasRect;
    public bool show;
    public bool canBeHide;

    public float distToTarget;
    public float hideOnDist;
    public bool showDistText;
    public Text distText;

    public Transform camFixTarget;
    public Transform fixTarget;
    public bool notVisible;

    public bool dontSetParentTargetFix = false;

    void distanceText()
    {
        if (showDistText)
        {
            distText.text = distToTarget.ToString("f0") + " M";
        }
        
    }

    void distanceCheck()
    {
        // Cam is assigned only in showcheck, so on the first frame this check and the one in
        // fixVisible are skipped.
        if (Cam != null)
        {
            distToTarget = Vector3.Distance(playerCar.transform.position, WorldObject.transform.position);

            if (canBeHide)
            {

                // Only applies when canBeHide is set. Otherwise the marker counts as shown at any
                // distance.
                if (distToTarget < hideOnDist)
                    show = false;
                else
                    show = true;

            }
            else
            {

                show = true;

            }
        }
    }

    void Start()
    {
        playerCar = objectManager.PlayerCar;

        CanvasRect = GetComponent<RectTransform>();
        // By default fixTarget is moved onto WorldObject, so its renderer's visibility follows the
        // tracked object's position.
        if (dontSetParentTargetFix == false)
        {
            fixTarget.transform.parent = WorldObject.transform;
            fixTarget.transform.position = fixTarget.parent.position;
        }
    }

    void fixVisible()
    {
        if (Cam != null)
        {
            if (camFixTarget.parent != Cam.transform)
            {
                camFixTarget.parent = Cam.transform;
                camFixTarget.position = Cam.transform.position;
                camFixTarget.rotation = Cam.transform.rotation;
            }
        }

        // MeshRenderer.isVisible is true when any camera renders the mesh, not only Cam.
        if (fixTarget.GetComponent<MeshRenderer>().isVisible)
        {

            notVisible = false;

        }
        else
        {

            notVisible = true;

        }

    }

    void showcheck()
    {
        if (objectManager.CurrentCamera != null)
        {
            if (objectManager.CurrentCamera.GetComponent<Camera>())
            {
                Cam = objectManager.CurrentCamera.GetComponent<Camera>();
            }
            else
            {
                // When the current camera object has no Camera itself, its first child's Camera is
                // used.
                Cam = objectManager.CurrentCamera.transform.GetChild(0).GetComponent<Camera>();
            }
        }

        if (notVisible == false)
        {
            // While the game is paused, the marker stays hidden whatever its distance.
            if (PauseMenuOne.Paused == false)
            {
                if (show == true)
                {
                    UI_Element.gameObject.SetActive(true);
                }
                else
                {
                    UI_Element.gameObject.SetActive(false);
                }
            }
            else
            {
                UI_Element.gameObject.SetActive(false);
            }
        }
        else
        {
            UI_Element.gameObject.SetActive(false);
        }
    }
    private void LateUpdate()
    {
        Reposition();
    }
    void Reposition()
    {
        if (Cam != null)
        {
            Vector2 ViewportPosition = Cam.WorldToViewportPoint(WorldObject.transform.position);
            // Viewport coordinates run 0 to 1. Scaling by the canvas size and subtracting half
            // gives centre-relative coordinates. For example, viewport (0.75, 0.5) on an 800×600
            // canvas gives (200, 0).
            Vector2 WorldObject_ScreenPosition = new Vector2(
            ((ViewportPosition.x * CanvasRect.sizeDelta.x) - (CanvasRect.sizeDelta.x * 0.5f)),
            ((ViewportPosition.y * CanvasRect.sizeDelta.y) - (CanvasRect.sizeDelta.y * 0.5f)));

            //Now you can set the position of the ui element
            UI_Element.anchoredPosition = WorldObject_ScreenPosition;
        }
    }

    private void Update(){

        fixVisible();
        distanceCheck();
        showcheck();
        distanceText();
       
    }
}
