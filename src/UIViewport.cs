using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make its viewport be restricted to be within the specified bounds in screen coordinates.
/// It's useful if you want to have a 3D (or a 2D) environment within a portion of the screen, such as a mini-map.
/// For example: you can create a plane that always shows the feed from a security camera, or a camera that shows an overhead view
/// of a battle field. All you would need to do is create a 2D anchor, then attach this script and set the top left and bottom right
/// corners. Done!
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    Camera mCam;

    void Start()
    {
        mCam = camera;
        // Camera.main is used only when no source camera is assigned.
        if (sourceCamera == null) sourceCamera = Camera.main;
    }
    void LateUpdate()
    {
        // The viewport keeps its last values while either corner is unset.
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Screen pixels become viewport fractions: tl (100,500) and br (300,200) on 1000x1000
            // give x 0.1, y 0.2, width 0.2, height 0.3.
            Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
            // The orthographic size scales with the viewport height. In the example above,
            // fullSize 1 gives 0.3.
            float calcValue = fullSize * rect.height;

            // Only change values if it's necessary to do so -- saves time on processing.
            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != calcValue) mCam.orthographicSize = calcValue;
        }
    }
}
