using UnityEngine;

/// <summary>
/// Accelerates an object while isMoving is set.
/// </summary>
public class lootMove : MonoBehaviour
{
    public GameObject target;
    public bool isMoving;
    public float speed;
    public float accel = 20f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(isMoving)
        {
            // Speed grows by at most 1 per frame, whatever the frame time.
            speed += Mathf.Min(accel * Time.deltaTime, 1f);

            // Steps straight toward the target and stops on it.
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);

        }

    }
}
