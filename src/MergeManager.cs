using UnityEngine;

/// <summary>
/// Has no logic of its own.
/// </summary>
public class MergeManager : MonoBehaviour
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
