using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick. InputDirection is the drag from where the finger went down, x right and y up,
/// at most 1 long, and zero once released.
/// </summary>
public class VirtualJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Transform knob;
    public float radius = 100f;     // screen pixels for a full push
    public float knobRange = 1f;    // world units the knob moves at a full push
    public Vector3 InputDirection { get; private set; }
    private Vector2 centre;

    public void OnPointerDown(PointerEventData eventData)
    {
        centre = eventData.pressPosition;
        OnDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector3 d = (eventData.position - centre) * (1f / radius);
        if (d.magnitude > 1f) d = d / d.magnitude;
        setDirection(d);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        setDirection(Vector3.zero);
    }

    protected void setDirection(Vector3 d)
    {
        InputDirection = d;
        if (knob != null) knob.localPosition = d * knobRange;
    }
}
