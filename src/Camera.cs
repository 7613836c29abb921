/*
 * Moves this object every frame to the target's position plus a fixed offset.
 */
using UnityEngine;

public class Camera : MonoBehaviour
{
    public Transform target;
    
    public Vector3 distance;
    
    
    
    void Start()
    {
        
    }

    void Update()
    {
        transform.position = target.position + distance;
    }
}
