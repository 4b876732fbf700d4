using UnityEngine;

/// <summary>
/// A passenger waiting at a stop. Once WalkNow is called it walks to its target, the bus door, at
/// its speed in scaled time, and hides when it arrives.
/// </summary>
public class passengerWalk : MonoBehaviour
{
    public Transform target;
    public float speed;
    bool walking;

    public void WalkNow()
    {
        walking = true;
    }
    void Update()
    {
        if (walking)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
            if (transform.position == target.position)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
