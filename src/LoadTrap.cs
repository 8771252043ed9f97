/*
 * Spawns one of fifteen trap prefabs next to this object and parents it under the scene's "Level"
 * object. The trap is chosen by the float `random`, which must be a whole number from 1 to 15.
 * Start takes the prefab array from the TrapPrefab component on the scene object named
 * "TrapPrefab" and finds the Level transform, so spawning should happen only after Start has run.
 * Each spawn method places Traps[n-1] at a fixed offset from this object's position. Some also
 * move a named child of the new trap to set where it travels to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadTrap : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from the shared TrapPrefab component, so whatever is assigned in the
    /// Inspector is replaced. Index n-1 holds the prefab for case n.
    /// </summary>
    public GameObject[] Traps;
    private Transform Level;
    /// <summary>
    /// Scratch spawn position that each spawn method overwrites before instantiating.
    /// </summary>
    private Vector3 TrapPos;

    /// <summary>
    /// Read from the ground's X scale, which is used as its width in world units.
    /// </summary>
    private float GroundSize;
    /// <summary>
    /// Picks which trap to spawn. It is compared with exact equality, so values such as 0, 16 or
    /// 2.5 match no case and nothing spawns.
    /// </summary>
    public float random;


    void Start()
    {
        GameObject TrapPrefab = GameObject.Find("TrapPrefab");
        Traps = TrapPrefab.GetComponent<TrapPrefab>().Traps;

        GroundSize = transform.localScale.x;
        
        GameObject LevelObj = GameObject.Find("Level");
        Level = LevelObj.GetComponent<Transform>();
    }


    public void InstantiateTrap()
    {
        // The checks are not chained, but they test one value, so at most one spawn method runs
        // per call.
        if (random == 1)
        {
            EasyTrap();
        }
        if (random == 2)
        {
            two_MovingDeathOnePlanes();
        }
        if (random == 3)
        {
            Three_MovingDeathTwoPlanes();
        }
        if (random == 4)
        {
            Four_StayJellyPlane();
        }
        if (random == 5)
        {
            Fifth_ThreeSpinPlanes();
        }
        if (random == 6)
        {
            Six_VerticalMovingDeathTwoPlanes();
        }
        if (random == 7)
        {
            Seven_VerticalMovingDeathThreePlanes();
        }
        if (random == 8)
        {
            Eight_VerticalMovingDeathTwoBigPlanes();
        }
        if (random == 9)
        {
            Nine_MovingDeathTwoPlanesNotNoSmooth();
        }
        if (random == 10)
        {
            Ten_FewPlanesSize4();
        }
        if (random == 11)
        {
            Eleven_JellyRow();
        }
        if (random == 12)
        {
            Twelve_ThreeSpinPlanesDifferent();
        }
        if (random == 13)
        {
            Thirteen_RollingJellyTrap();
        }
        if (random == 14)
        {
            Fourteen_BigJellyPlane();
        }
        if (random == 15)
        {
            Fifthteen_FewPlanesMoving();
        }
    }


    /// <summary>
    /// Uses the same dispatch as InstantiateTrap. The zero-second wait suspends the coroutine, so
    /// the spawn happens after ActivatedCoroutine returns rather than during it.
    /// </summary>
    private IEnumerator RunInstantiate()
    {
        yield return new WaitForSeconds(0f);
        if (random == 1)
        {
            EasyTrap();
        }
        if (random == 2)
        {
            two_MovingDeathOnePlanes();
        }
        if (random == 3)
        {
            Three_MovingDeathTwoPlanes();
        }
        if (random == 4)
        {
            Four_StayJellyPlane();
        }
        if (random == 5)
        {
            Fifth_ThreeSpinPlanes();
        }
        if (random == 6)
        {
            Six_VerticalMovingDeathTwoPlanes();
        }
        if (random == 7)
        {
            Seven_VerticalMovingDeathThreePlanes();
        }
        if (random == 8)
        {
            Eight_VerticalMovingDeathTwoBigPlanes();
        }
        if (random == 9)
        {
            Nine_MovingDeathTwoPlanesNotNoSmooth();
        }
        if (random == 10)
        {
            Ten_FewPlanesSize4();
        }
        if (random == 11)
        {
            Eleven_JellyRow();
        }
        if (random == 12)
        {
            Twelve_ThreeSpinPlanesDifferent();
        }
        if (random == 13)
        {
            Thirteen_RollingJellyTrap();
        }
        if (random == 14)
        {
            Fourteen_BigJellyPlane();
        }
        if (random == 15)
        {
            Fifthteen_FewPlanesMoving();
        }
    }


    public void ActivatedCoroutine()
    {
        StartCoroutine(RunInstantiate());
    }

    public void EasyTrap()
    {
        // Places the trap 1.25 right of this object and 4 above it.
        TrapPos = new Vector3(transform.position.x + 1.25f, transform.position.y + 4, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[0], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }

    /// <summary>
    /// Places a trap at the left limit of the ground and moves its destination child to the right
    /// limit.
    /// </summary>
    public void two_MovingDeathOnePlanes()
    {
        // Re-reads the scale so that a resized ground is used at spawn time.
        GroundSize = transform.localScale.x;
        // Keeps 8.5 units clear of the left edge and 6.5 of the right. For x=0 and scale 30:
        // min=-15+8.5=-6.5, max=15-6.5=8.5. With a scale below 15 the start lies to the right of
        // the destination.
        float minRandomX = transform.position.x - GroundSize / 2f + 8.5f;
        float maxRandomX = transform.position.x + GroundSize / 2f - 6.5f;
        TrapPos = new Vector3(minRandomX, transform.position.y + 3, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[1], TrapPos, Quaternion.identity);
        // GetComponentInChildren<Transform> returns the trap's own root transform. Find then looks
        // up the child by exact name, so renaming it in the prefab makes Find return null.
        Transform Moving = MyTrap.GetComponentInChildren<Transform>().Find("2 - MovingDestination").transform;
        Moving.position = new Vector3(maxRandomX, transform.position.y + 3, transform.position.z);
        MyTrap.transform.parent = Level;
    }

    /// <summary>
    /// Same left-to-right layout as case 2, 9.5 units above this object.
    /// </summary>
    public void Three_MovingDeathTwoPlanes()
    {
        GroundSize = transform.localScale.x;
        float minRandomX = transform.position.x - GroundSize / 2f + 8.5f;
        float maxRandomX = transform.position.x + GroundSize / 2f - 6.5f;
        TrapPos = new Vector3(minRandomX, transform.position.y + 9.5f, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[2], TrapPos, Quaternion.identity);
        // This prefab's moving child is looked up under this name rather than a
        // "MovingDestination" name.
        Transform Moving = MyTrap.GetComponentInChildren<Transform>().Find("3 - MovingDeathTwoPlanes").transform;
        Moving.position = new Vector3(maxRandomX, transform.position.y + 9.5f, transform.position.z);
        MyTrap.transform.parent = Level;
    }



    public void Four_StayJellyPlane()
    {
        // Z is fixed at 0 instead of following this object's z.
        TrapPos = new Vector3(transform.position.x + 1f, transform.position.y + 0f, 0f);
        GameObject MyTrap = Instantiate(Traps[3], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }


    public void Fifth_ThreeSpinPlanes()
    {
        TrapPos = new Vector3(transform.position.x + 2f, transform.position.y + 6, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[4], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }


    /// <summary>
    /// Vertical mover: the trap starts 8.5 above this object, and its destination is set 1.5 right
    /// and 1.5 above.
    /// </summary>
    public void Six_VerticalMovingDeathTwoPlanes()
    {
        GroundSize = transform.localScale.x;
        TrapPos = new Vector3(transform.position.x + 0, transform.position.y + 8.5f, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[5], TrapPos, Quaternion.identity);
        Transform Moving = MyTrap.GetComponentInChildren<Transform>().Find("6 - MovingDestination").transform;
        // The destination is set in world space after spawning, so it does not depend on the
        // prefab's stored offset.
        Moving.position = new Vector3(transform.position.x + 1.5f, transform.position.y + 1.5f, transform.position.z);
        MyTrap.transform.parent = Level;
    }

    /// <summary>
    /// Same layout as case 6, but the destination is 2.5 to the right.
    /// </summary>
    public void Seven_VerticalMovingDeathThreePlanes()
    {
        GroundSize = transform.localScale.x;
        TrapPos = new Vector3(transform.position.x + 0, transform.position.y + 8.5f, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[6], TrapPos, Quaternion.identity);
        Transform Moving = MyTrap.GetComponentInChildren<Transform>().Find("7 - MovingDestination").transform;
        Moving.position = new Vector3(transform.position.x + 2.5f, transform.position.y + 1.5f, transform.position.z);
        MyTrap.transform.parent = Level;
    }

    /// <summary>
    /// Starts 2 right and 9 up, and travels to a point 3 left and 1 up. This is the only case whose
    /// destination lies left of this object.
    /// </summary>
    public void Eight_VerticalMovingDeathTwoBigPlanes()
    {
        TrapPos = new Vector3(transform.position.x + 2, transform.position.y + 9f, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[7], TrapPos, Quaternion.identity);
        Transform Moving = MyTrap.GetComponentInChildren<Transform>().Find("8 - MovingDestination").transform;
        Moving.position = new Vector3(transform.position.x - 3f, transform.position.y + 1, transform.position.z);
        MyTrap.transform.parent = Level;
    }

    /// <summary>
    /// Same ground-width span as case 2, 8.5 units up, using the ninth prefab.
    /// </summary>
    public void Nine_MovingDeathTwoPlanesNotNoSmooth()
    {
        GroundSize = transform.localScale.x;
        float minRandomX = transform.position.x - GroundSize / 2f + 8.5f;
        float maxRandomX = transform.position.x + GroundSize / 2f - 6.5f;
        TrapPos = new Vector3(minRandomX, transform.position.y + 8.5f, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[8], TrapPos, Quaternion.identity);
        Transform Moving = MyTrap.GetComponentInChildren<Transform>().Find("9 - MovingDestination").transform;
        Moving.position = new Vector3(maxRandomX, transform.position.y + 8.5f, transform.position.z);
        MyTrap.transform.parent = Level;
    }


    public void Ten_FewPlanesSize4()
    {
        TrapPos = new Vector3(transform.position.x + 1.25f, transform.position.y +0, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[9], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }

    /// <summary>
    /// Centred on this object at ground height, with z fixed at 0.
    /// </summary>
    public void Eleven_JellyRow()
    {
        TrapPos = new Vector3(transform.position.x + 0f, transform.position.y + 0, 0f);
        GameObject MyTrap = Instantiate(Traps[10], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }


    public void Twelve_ThreeSpinPlanesDifferent()
    {
        TrapPos = new Vector3(transform.position.x + 1.5f, transform.position.y + 6, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[11], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }


    /// <summary>
    /// Z is fixed at 0 here as well.
    /// </summary>
    public void Thirteen_RollingJellyTrap()
    {
        TrapPos = new Vector3(transform.position.x + 2.25f, transform.position.y + 0f, 0f);
        GameObject MyTrap = Instantiate(Traps[12], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }

    public void Fourteen_BigJellyPlane()
    {
        TrapPos = new Vector3(transform.position.x + 2f, transform.position.y + 0f, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[13], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }


    /// <summary>
    /// Offset is a fixed 4.5 left of centre, so the ground width does not affect where it spawns.
    /// </summary>
    public void Fifthteen_FewPlanesMoving()
    {
        GroundSize = transform.localScale.x;
        float minRandomX = transform.position.x - 4.5f;
        TrapPos = new Vector3(minRandomX, transform.position.y + 0, transform.position.z);
        GameObject MyTrap = Instantiate(Traps[14], TrapPos, Quaternion.identity);
        MyTrap.transform.parent = Level;
    }
}
