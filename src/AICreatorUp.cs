/*
 * Builds a vertical climbing level under Level: a 12-wide ground strip at the origin, two tall
 * Death columns beside it, an UltraJump pad at its right end, and then a chain of UltraJumpLanding
 * platforms, each 15.5 higher than the last. Landings sit in three columns at x = -3, -1.2 and 3,
 * and each next one is drawn at random from the two columns the current one is not in. SideName
 * records the current column. Each landing spawned by CreateUltraJumpLanding bumps Circle. Update
 * watches Circle, places checkpoints while it is 2, and at 10 stops the chain and builds a finish
 * area on the side named by SideName.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AICreatorUp : MonoBehaviour {
  public GameObject Ground;
  public GameObject Death;
  public GameObject UltraJump;
  public GameObject UltraJumpLanding;
  public GameObject Checkpoint;
  public GameObject Finish;
  public Transform Level;
  GameObject ground, death, deathMiracle, ultrajump, ultrajumplanding;
  /// <summary>
  /// X is shared state: it is the ground width (12) during setup, then the x of the landing being
  /// placed. Y is the height of the death columns.
  /// </summary>
  float X, Y, RandomY;
  Vector3 GroundPos, DeathPos, DeathPosMiracle, UltraJumpPos, UltraJumpLandingPos;
  /// <summary>
  /// Public, so a non-zero inspector value shifts when the checkpoint and the finish are triggered.
  /// </summary>
  public int Circle;
  int ChooseSide, Chooseoftwo;
  bool CreateCheckpoint;
  public string SideName;
  void Start() {
    GroundPos = new Vector3(0, 0, 0);
    X = 12f;
    ground = Instantiate(Ground, GroundPos, Quaternion.identity);
    ground.transform.localScale = new Vector3(X, 1, 1);
    ground.transform.parent = Level;
    // CreateTwoDeathPlane reads ground and X, so the strip must exist and X must be 12 before that
    // coroutine runs.
    StartCoroutine(CreateTwoDeathPlane());

  }
  void Update() {
    // StopAllCoroutines ends the landing chain so nothing is placed above the finish. Circle++
    // then moves past 10, so this block runs once.
    if (Circle == 10) {
      StopAllCoroutines();
      if (SideName == "right") {
        StartCoroutine(CreateFinishLineRight());
        Circle++;
      }
      if (SideName == "left") {
        StartCoroutine(CreateFinishLineLeft());
        Circle++;
      }
      if (SideName == "centre") {
        // Random.Range on ints excludes the upper bound, so choose is 1 or 2 and one of the two
        // finish sides is always built.
        int choose = Random.Range(1, 3);
        if (choose == 1) {
          StartCoroutine(CreateFinishLineRight());
          Circle++;
        }
        if (choose == 2) {
          StartCoroutine(CreateFinishLineLeft());
          Circle++;
        }
      }
    }
    // Recomputed every frame, so the flag is true only in frames where Circle is exactly 2. Only a
    // choice method running in such a frame spawns a checkpoint.
    if (Circle == 2) {
      CreateCheckpoint = true;
    } else {
      CreateCheckpoint = false;
    }
  }
  IEnumerator CreateTwoDeathPlane() {
    yield return new WaitForSeconds(0f);
    // With X = 12 and Y = 185.5, GroundPos becomes (-6, 92.75), which puts the left column at x -9
    // and the right at 0 + 3 + 6 = 9, both at y 92.25. Each column is 6 by 185.5, spanning x
    // -12..-6 and 6..12 and y -0.5..185, flush against the strip's ends.
    Random_Y();
    GetGroundPos();
    death = Instantiate(Death, DeathPos, Quaternion.identity);
    death.transform.localScale = new Vector3(6, Y, 1);
    death.transform.parent = Level;
    deathMiracle = Instantiate(Death, DeathPosMiracle, Quaternion.identity);
    deathMiracle.transform.localScale = new Vector3(6, Y, 1);
    deathMiracle.transform.parent = Level;

    // Must run while X is still 12, because CreateFirstUltraJumpLanding overwrites X with a
    // landing column.
    UltraJumpGetPos();
    StartCoroutine(CreateFirstUltraJumpLanding());
  }
  IEnumerator CreateFinishLineRight() {
    yield return new WaitForSeconds(0f);
    // Right-hand finish: the roof, 70 wide centred at 23, spans x -12..58 and y 195..200. The
    // ground, 52 wide centred at 32, spans x 6..58 at y 185..186, on top of the right column. The
    // wall closes x -12..-6.
    Vector3 FinishRoofPos = new Vector3(23, 197.5f, death.transform.position.z);
    GameObject FinishRoof = Instantiate(Death, FinishRoofPos, Quaternion.identity);
    FinishRoof.transform.localScale = new Vector3(70, 5f, 1f);
    FinishRoof.transform.parent = Level;

    Vector3 FinishGroundPos = new Vector3(32, 185.5f, deathMiracle.transform.position.z);
    GameObject FinishGround = Instantiate(Ground, FinishGroundPos, Quaternion.identity);
    FinishGround.transform.localScale = new Vector3(52, 1f, 1f);
    FinishGround.transform.parent = Level;

    Vector3 WallPos = new Vector3(-9f, 190f, deathMiracle.transform.position.z);
    GameObject Wall = Instantiate(Death, WallPos, Quaternion.identity);
    Wall.transform.localScale = new Vector3(6f, 10f, 1f);
    Wall.transform.parent = Level;

    Vector3 WalltwoPos = new Vector3(56.5f, 190.5f, deathMiracle.transform.position.z);
    GameObject Walltwo = Instantiate(Death, WalltwoPos, Quaternion.identity);
    Walltwo.transform.localScale = new Vector3(3f, 9f, 1f);
    Walltwo.transform.parent = Level;

    Vector3 FinishPos = new Vector3(56.5f, 190.5f, deathMiracle.transform.position.z);
    GameObject FinishObj = Instantiate(Finish, FinishPos, Quaternion.identity);
    FinishObj.transform.localScale = new Vector3(3f, 9f, 1f);
    FinishObj.transform.parent = Level;
  }
  IEnumerator CreateFinishLineLeft() {
    yield return new WaitForSeconds(0f);
    // Mirror of CreateFinishLineRight with x negated; only the Finish object is additionally
    // turned 180 degrees about Y.
    Vector3 FinishRoofPos = new Vector3(-23, 197.5f, death.transform.position.z);
    GameObject FinishRoof = Instantiate(Death, FinishRoofPos, Quaternion.identity);
    FinishRoof.transform.localScale = new Vector3(70, 5f, 1f);
    FinishRoof.transform.parent = Level;

    Vector3 FinishGroundPos = new Vector3(-32, 185.5f, deathMiracle.transform.position.z);
    GameObject FinishGround = Instantiate(Ground, FinishGroundPos, Quaternion.identity);
    FinishGround.transform.localScale = new Vector3(52, 1f, 1f);
    FinishGround.transform.parent = Level;

    Vector3 WallPos = new Vector3(9, 190f, deathMiracle.transform.position.z);
    GameObject Wall = Instantiate(Death, WallPos, Quaternion.identity);
    Wall.transform.localScale = new Vector3(6, 10, 1);
    Wall.transform.parent = Level;

    Vector3 WalltwoPos = new Vector3(-56.5f, 190.5f, deathMiracle.transform.position.z);
    GameObject Walltwo = Instantiate(Death, WalltwoPos, Quaternion.identity);
    Walltwo.transform.localScale = new Vector3(3, 9, 1);
    Walltwo.transform.parent = Level;

    Vector3 FinishPos = new Vector3(-56.5f, 190.5f, deathMiracle.transform.position.z);
    GameObject FinishObj = Instantiate(Finish, FinishPos, Quaternion.identity);
    FinishObj.transform.localScale = new Vector3(3, 9, 1);
    FinishObj.transform.eulerAngles = new Vector3(0, 180, 0);
    FinishObj.transform.parent = Level;
  }
  public void GetGroundPos() {
    GroundPos.x -= X / 2;
    GroundPos.y += Y / 2;
    DeathPos = new Vector3(GroundPos.x - 3, GroundPos.y - 0.5f, 0);
    // The right column uses ground's actual x, not GroundPos, landing at ground.x + X/2 + 3, which
    // is 3 past the strip's right end.
    DeathPosMiracle = new Vector3(ground.transform.position.x + 3 + X / 2, GroundPos.y - 0.5f, 0);
  }
  public void UltraJumpGetPos() {
    // Here x = 0 - 1.5 + 6 = 4.5, so with a width of 3 the pad covers x 3..6 at the strip's right
    // end, at y 1 on top of it.
    UltraJumpPos = new Vector3(ground.transform.position.x - 1.5f + X / 2, 1f, 0f);
    ultrajump = Instantiate(UltraJump, UltraJumpPos, Quaternion.identity);
    ultrajump.transform.localScale = new Vector3(3, 1, 1);
    ultrajump.transform.parent = Level;
  }
  IEnumerator CreateFirstUltraJumpLanding() {
    yield return new WaitForSeconds(0);
    // ChooseSide is 1 or 2 because the upper bound is excluded. Random_X turns 1 into the centre
    // column (-1.2) and 2 into the left column (-3).
    ChooseSide = Random.Range(1, 3);
    Random_X();
    UltraJumpLandingPos = new Vector3(X, 15.5f, 0);
    ultrajumplanding = Instantiate(UltraJumpLanding, UltraJumpLandingPos, Quaternion.identity);
    ultrajumplanding.transform.parent = Level;
    // Landings in the left column (x = -3) face 180 degrees about Y; all others face the default
    // way.
    if (X == -3f) {
      ultrajumplanding.transform.eulerAngles = new Vector3(0f, 180, 0);
    }
    if (X != -3f) {
      ultrajumplanding.transform.eulerAngles = new Vector3(0, 0, 0);
    }
    // ChooseSide names the column just used, so this call picks from the other two: 1 (centre)
    // goes to LeftOrRight, 2 (left) goes to CentreOrRight.
    GetLastPosOfLandingAndCreateNew();
  }
  public void GetLastPosOfLandingAndCreateNew() {
    if (ChooseSide == 1) {
      Chooseoftwo = Random.Range(1, 3);
      LeftOrRight();
    }
    if (ChooseSide == 2) {
      Chooseoftwo = Random.Range(1, 3);
      CentreOrRight();
    }
    if (ChooseSide == 3) {
      Chooseoftwo = Random.Range(1, 3);
      CentreOrLeft();
    }
  }
  public void LeftOrRight() {
    if (Chooseoftwo == 1) {
      X = -3;
      // The y is read from ultrajumplanding before CreateUltraJumpLanding replaces it on a later
      // frame, so landings stack at 15.5, 31, 46.5 and so on.
      UltraJumpLandingPos = new Vector3(X, ultrajumplanding.transform.position.y + 15.5f, 0);
      StartCoroutine(CreateUltraJumpLanding());
      if (CreateCheckpoint) {
        // The checkpoint sits 5 above the new landing and 1.5 further out on the same side, e.g.
        // at x -4.5 for a left landing. Its ForCheckpoint component starts disabled.
        Vector3 CheckpointPos = new Vector3(UltraJumpLandingPos.x - 1.5f, UltraJumpLandingPos.y + 5, UltraJumpLandingPos.z);
        GameObject CheckPointObj = Instantiate(Checkpoint, CheckpointPos, Quaternion.identity);
        CheckPointObj.transform.localScale = new Vector3(2, 1f, 1);
        CheckPointObj.transform.parent = Level;
        CheckPointObj.GetComponent<ForCheckpoint>().enabled = false;
      }
    }
    if (Chooseoftwo == 2) {
      X = 3;
      UltraJumpLandingPos = new Vector3(X, ultrajumplanding.transform.position.y + 15.5f, 0);
      StartCoroutine(CreateUltraJumpLanding());
      if (CreateCheckpoint) {
        Vector3 CheckpointPos = new Vector3(UltraJumpLandingPos.x + 1.5f, UltraJumpLandingPos.y + 5, UltraJumpLandingPos.z);
        GameObject CheckPointObj = Instantiate(Checkpoint, CheckpointPos, Quaternion.identity);
        CheckPointObj.transform.localScale = new Vector3(2, 1f, 1);
        CheckPointObj.transform.parent = Level;
        CheckPointObj.GetComponent<ForCheckpoint>().enabled = false;
      }
    }
  }
  public void CentreOrRight() {
    if (Chooseoftwo == 1) {
      X = -1.2f;
      UltraJumpLandingPos = new Vector3(X, ultrajumplanding.transform.position.y + 15.5f, 0);
      StartCoroutine(CreateUltraJumpLanding());
      if (CreateCheckpoint) {
        Vector3 CheckpointPos = new Vector3(UltraJumpLandingPos.x + 1.2f, UltraJumpLandingPos.y + 5, UltraJumpLandingPos.z);
        GameObject CheckPointObj = Instantiate(Checkpoint, CheckpointPos, Quaternion.identity);
        CheckPointObj.transform.localScale = new Vector3(2, 1f, 1);
        CheckPointObj.transform.parent = Level;
        CheckPointObj.GetComponent<ForCheckpoint>().enabled = false;
      }
    }
    if (Chooseoftwo == 2) {
      X = 3;
      UltraJumpLandingPos = new Vector3(X, ultrajumplanding.transform.position.y + 15.5f, 0);
      StartCoroutine(CreateUltraJumpLanding());
      if (CreateCheckpoint) {
        Vector3 CheckpointPos = new Vector3(UltraJumpLandingPos.x + 1.5f, UltraJumpLandingPos.y + 5, UltraJumpLandingPos.z);
        GameObject CheckPointObj = Instantiate(Checkpoint, CheckpointPos, Quaternion.identity);
        CheckPointObj.transform.localScale = new Vector3(2, 1f, 1);
        CheckPointObj.transform.parent = Level;
        CheckPointObj.GetComponent<ForCheckpoint>().enabled = false;
      }
    }
  }
  public void CentreOrLeft() {
    if (Chooseoftwo == 1) {
      X = -1.2f;
      UltraJumpLandingPos = new Vector3(X, ultrajumplanding.transform.position.y + 15.5f, 0);
      StartCoroutine(CreateUltraJumpLanding());
      if (CreateCheckpoint) {
        Vector3 CheckpointPos = new Vector3(UltraJumpLandingPos.x + 1.2f, UltraJumpLandingPos.y + 5, UltraJumpLandingPos.z);
        GameObject CheckPointObj = Instantiate(Checkpoint, CheckpointPos, Quaternion.identity);
        CheckPointObj.transform.localScale = new Vector3(2, 1f, 1);
        CheckPointObj.transform.parent = Level;
        CheckPointObj.GetComponent<ForCheckpoint>().enabled = false;
      }
    }
    if (Chooseoftwo == 2) {
      X = -3;
      UltraJumpLandingPos = new Vector3(X, ultrajumplanding.transform.position.y + 15.5f, 0);
      StartCoroutine(CreateUltraJumpLanding());
      if (CreateCheckpoint) {
        Vector3 CheckpointPos = new Vector3(UltraJumpLandingPos.x - 1.5f, UltraJumpLandingPos.y + 5, UltraJumpLandingPos.z);
        GameObject CheckPointObj = Instantiate(Checkpoint, CheckpointPos, Quaternion.identity);
        CheckPointObj.transform.localScale = new Vector3(2, 1f, 1);
        CheckPointObj.transform.parent = Level;
        CheckPointObj.GetComponent<ForCheckpoint>().enabled = false;
      }
    }
  }
  IEnumerator CreateUltraJumpLanding() {
    yield return new WaitForSeconds(0f);
    ultrajumplanding = Instantiate(UltraJumpLanding, UltraJumpLandingPos, Quaternion.identity);
    ultrajumplanding.transform.parent = Level;
    if (X == -3f) {
      ultrajumplanding.transform.eulerAngles = new Vector3(0f, 180, 0);
    }
    if (X != -3f) {
      ultrajumplanding.transform.eulerAngles = new Vector3(0, 0, 0);
    }
    // Only landings made here are counted, not the first one. Starting from 0, the tenth counted
    // landing is at y 15.5 × 11 = 170.5, below the finish ground at 185.5.
    Circle++;
    // The column is recovered from the exact float x that was assigned. Each branch hands off to
    // the method for the other two columns, continuing the chain one frame at a time until Update
    // stops it.
    if (ultrajumplanding.transform.position.x == (-1.2f)) {
      Chooseoftwo = Random.Range(1, 3);
      SideName = "centre";
      LeftOrRight();
    }
    if (ultrajumplanding.transform.position.x == (-3f)) {
      Chooseoftwo = Random.Range(1, 3);
      SideName = "left";
      CentreOrRight();
    }
    if (ultrajumplanding.transform.position.x == 3f) {
      Chooseoftwo = Random.Range(1, 3);
      SideName = "right";
      CentreOrLeft();
    }
  }
  public void Random_X() {
    if (ChooseSide == 1) {
      X = -1.2f;
    }
    if (ChooseSide == 2) {
      X = -3f;
    }
  }
  public void Random_Y() {
    Y = 185.5f;
  }
}
