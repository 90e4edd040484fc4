using UnityEngine;

public class MoveUpdate : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Moves along local forward at 12 units per second, independent of frame rate.
        transform.Translate(Vector3.forward*12*Time.deltaTime);
    }
}
