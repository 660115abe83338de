using UnityEngine;

/// <summary>
/// Shakes this object's local position around the spot it held when enabled, for a set time after
/// TriggerShake.
/// </summary>
public class ShakeBehavior2 : MonoBehaviour
{
    private float shakeMagnitude = 0.3f;
    private float dampingSpeed = 1.0f;

    Transform transform;
    float shakeDuration = 0f; // set this variable to a nonzero value (must be greater than 0) to shake

    private void Awake()
    {
        if(transform == null)
        {
            transform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    private void OnEnable()
    {
        initialPosition = transform.localPosition;
    }

    // Update is called once per frame
    private void Update()
    {
    // Each frame while time remains, the position jitters within a sphere of radius shakeMagnitude
    // around initialPosition.
    if (shakeDuration > 0)
        {
        transform.localPosition = initialPosition + Random.insideUnitSphere * shakeMagnitude;

        // With dampingSpeed 1 a shake lasts 0.6 seconds of game time; a larger value shortens it.
        shakeDuration -= Time.deltaTime * dampingSpeed;
        }
        else
        {
        // Clamping to zero and restoring the position keeps the object from staying offset after
        // the shake ends.
        shakeDuration = 0f;
        transform.localPosition = initialPosition;
        }
    }

    Vector3 initialPosition;

    public void TriggerShake()
    {
        // Calling again mid-shake restarts the timer rather than adding to it.
        shakeDuration = .6f;
    }
}
