/*
 * Builds a level strip along x under Level. It starts with a 12-wide ground at the origin, then
 * adds pairs of a 6-wide death piece and a ground piece 10 to 49 wide. The coroutines chain
 * NextPiece, CreateDeath, CreateGround and back to NextPiece, each waiting one zero-second step,
 * while Circle counts the grounds. The checkpoint goes above the second ground. Once Circle
 * reaches LastCircle, a finish is put on the last ground, so with LastCircle at 1 or less it lands
 * on the first ground.
 */
using System.Collections;
using UnityEngine;

public class AICreator : MonoBehaviour
{
    public GameObject Ground;
    public GameObject Death;
    public GameObject Checkpoint;
    public GameObject Finish;
    public Transform Level;
    public int LastCircle;
    public int Circle;
    GameObject ground, death;
    float X;

    void Start()
    {
        X = 12f;
        ground = Instantiate(Ground, new Vector3(0, 0, 0), Quaternion.identity);
        ground.transform.localScale = new Vector3(X, 1, 1);
        ground.transform.parent = Level;
        Circle = 1;
        NextPiece();
    }

    void NextPiece()
    {
        if (Circle < LastCircle)
        {
            StartCoroutine(CreateDeath());
        }
        else
        {
            StartCoroutine(CreateFinish());
        }
    }

    IEnumerator CreateDeath()
    {
        yield return new WaitForSeconds(0f);
        // Pieces butt edge to edge: after the first ground (centre 0, half-width 6) the death
        // centre is 0 + 6 + 3 = 9, spanning 6 to 12, and the next ground of width X is centred at
        // 12 + X/2.
        Vector3 DeathPos = new Vector3(ground.transform.position.x + X / 2 + 3, -1, 0);
        death = Instantiate(Death, DeathPos, Quaternion.identity);
        death.transform.localScale = new Vector3(6, 1, 1);
        death.transform.parent = Level;
        StartCoroutine(CreateGround());
    }

    IEnumerator CreateGround()
    {
        yield return new WaitForSeconds(0f);
        X = Random.Range(10, 50);
        Vector3 GroundPos = new Vector3(death.transform.position.x + 3 + X / 2, 0, 0);
        ground = Instantiate(Ground, GroundPos, Quaternion.identity);
        ground.transform.localScale = new Vector3(X, 1, 1);
        ground.transform.parent = Level;
        Circle++;
        if (Circle == 2)
        {
            GameObject CheckPointObj = Instantiate(Checkpoint, new Vector3(GroundPos.x, 5, 0), Quaternion.identity);
            CheckPointObj.transform.localScale = new Vector3(2, 1, 1);
            CheckPointObj.transform.parent = Level;
        }
        NextPiece();
    }

    IEnumerator CreateFinish()
    {
        yield return new WaitForSeconds(0f);
        // The finish is 3 wide and centred 1.5 in from the ground's right edge, so its right side
        // is flush with that edge.
        Vector3 FinishPos = new Vector3(ground.transform.position.x + X / 2 - 1.5f, 5, 0);
        GameObject FinishObj = Instantiate(Finish, FinishPos, Quaternion.identity);
        FinishObj.transform.localScale = new Vector3(3, 9, 1);
        FinishObj.transform.parent = Level;
    }
}
