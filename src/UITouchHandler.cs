/*
 * Turns a UI click into a main-camera raycast and passes the hit object's BottleController to
 * BottlesManager.CheckHitBottle.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UITouchHandler : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {
        RaycastHit hit;
        if (Physics.Raycast(CameraController.MainCamera.ScreenPointToRay(eventData.position), out hit))
        {
            BottlesManager.CheckHitBottle(hit.transform.GetComponent<BottleController>());
        }
    }
}
