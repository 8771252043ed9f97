/*
 * Moves the object back and forth between its starting position and MovePosition's position. Speed
 * is either a random value between the GlobalAI object's plane speed bounds or a fixed 3.5 when
 * DoNotUseAI is set. FixedUpdate steps toward the current target and flips direction on arrival.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public float speed;
    public float MinSpeed, MaxSpeed;
    public bool DoNotUseAI;
    public Transform MovePosition;
    private Vector3 StartPosition, EndPosition;

    private bool OnTheMove;

    private void Start()
    {
        if(!DoNotUseAI)
        {
            GameObject ai = GameObject.Find("GlobalAI");

            MinSpeed = ai.GetComponent<GlobalAI>().MinSpeedPlanes;
            MaxSpeed = ai.GetComponent<GlobalAI>().MaxSpeedPlanes;
            speed = Random.Range(MinSpeed, MaxSpeed);
        }

        if(DoNotUseAI)
        {
            speed = 3.5f;
        }

        StartPosition = transform.position;
        EndPosition = MovePosition.position;
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed timestep, so speed is in units per
        // second.
        float step = speed * Time.deltaTime;

        if (OnTheMove == false)
        {
            transform.position = Vector3.MoveTowards(transform.position, EndPosition, step);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, StartPosition, step);
        }

        // Arrival compares only x and y. MoveTowards lands exactly on the target, so equality
        // holds on the step that reaches it.
        if (transform.position.x == EndPosition.x && transform.position.y == EndPosition.y && OnTheMove == false)
        {
            OnTheMove = true;
        }
        else if (transform.position.x == StartPosition.x && transform.position.y == StartPosition.y && OnTheMove == true)
        {
            OnTheMove = false;
        }

    }
}
