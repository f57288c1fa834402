/*
 * Slides the camera between its menu and board positions when UIEventController raises its camera
 * events. It subscribes while enabled and unsubscribes on disable, so a disabled camera ignores
 * them. Moving out tweens the local position to gamePosition and moving in tweens it to
 * menuPosition. Both take moveTime seconds with moveEaseType, and each raises its matching ended
 * event only when its tween completes.
 */
using UnityEngine;

/// <summary>
/// Moves the camera between the menu and the board when UIController asks, and tells it when the
/// move has ended.
/// </summary>
public class CameraController : MonoBehaviour
{
    /// <summary>
    /// Scene sets this to (0,0,-10) and menuPosition to the camera's start, (-8,0,-10).
    /// </summary>
    [SerializeField]
    private Vector3 gamePosition;
    [SerializeField]
    private Vector3 menuPosition;
    [SerializeField]
    private float moveTime = 0.5f;
    [SerializeField]
    private Prime31.ZestKit.EaseType moveEaseType;

    private void OnEnable()
    {
        UIEventController.OnCameraMenuOutPlay += OnCameraMenuOutPlay;
        UIEventController.OnCameraMenuInPlay += OnCameraMenuInPlay;
    }

    private void OnDisable()
    {
        UIEventController.OnCameraMenuOutPlay -= OnCameraMenuOutPlay;
        UIEventController.OnCameraMenuInPlay -= OnCameraMenuInPlay;
    }

    private void OnCameraMenuOutPlay()
    {
        transform.ZKlocalPositionTo(gamePosition, moveTime)
            .setEaseType(moveEaseType)
            .setCompletionHandler(delegate {
                UIEventController.TriggerCameraMenuOutEnded();
            })
            .start();
    }

    private void OnCameraMenuInPlay()
    {
        transform.ZKlocalPositionTo(menuPosition, moveTime)
            .setEaseType(moveEaseType)
            .setCompletionHandler(delegate {
                UIEventController.TriggerCameraMenuInEnded();
            })
            .start();
    }
}
