/*
 * Spawns a row of nine random prefabs, loaded by name from Resources, one every sec seconds and 20
 * units apart along x, then asks save to write the result. The chain runs through nine coroutine
 * and method pairs numbered 0 to 8. Each coroutine waits, resets the name, advances X and calls
 * its method. That method picks a number, records the name in its slot of NameOfPrefab and starts
 * the next coroutine. Stage 8 calls save.CreateAndSave instead, which ends the chain.
 */
using System.Collections;
using UnityEngine;

public class AIPrefab : MonoBehaviour {
  public string[] NameOfPrefab;
  public int randomes;
  public int PrefabNumber;
  public float sec;
  float X;
  public SaveXML save;
  public int From;
  public int To;
  public string nameofprefab = "Prefab";
  string nameofprefabstart = "Prefab";
  // Start is called before the first frame update
  void Start() {
    // Fixed at nine slots, one per stage, so Instantiates0 through Instantiates8 write indices 0
    // to 8.
    System.Array.Resize(ref NameOfPrefab, 9);
  }
  /// <summary>
  /// Starts stage 0; nothing spawns until sec seconds later.
  /// </summary>
  public void StartCreating() {
    StartCoroutine(InstantiatesPrefab());
  }
  IEnumerator InstantiatesPrefab() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    // X is never reset, so on a first run the stages land at x = 20, 40, up to 180.
    X += 20f;
    Instantiates0();
    PrefabNumber++;
  }
  public void Instantiates0() {
    // Random.Range on ints excludes To, so From = 1 and To = 4 gives 1, 2 or 3 and a name such as
    // Prefab2. This relies on nameofprefab having just been reset to the start text.
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[0] = nameofprefab;
    // The built name is used directly as the Resources path.
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    // PrefabNumber is incremented only after this method returns, so when it starts from 0 stage k
    // sees k here and stages 0 to 7 each chain on.
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab1());
    }
  }
  IEnumerator InstantiatesPrefab1() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates1();
    PrefabNumber++;
  }
  public void Instantiates1() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[1] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab2());
    }
  }
  IEnumerator InstantiatesPrefab2() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates2();
    PrefabNumber++;
  }
  public void Instantiates2() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[2] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab3());
    }
  }
  IEnumerator InstantiatesPrefab3() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates3();
    PrefabNumber++;
  }
  public void Instantiates3() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[3] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab4());
    }
  }
  IEnumerator InstantiatesPrefab4() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates4();
    PrefabNumber++;
  }
  public void Instantiates4() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[4] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab5());
    }
  }
  IEnumerator InstantiatesPrefab5() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates5();
    PrefabNumber++;
  }
  public void Instantiates5() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[5] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab6());
    }
  }
  IEnumerator InstantiatesPrefab6() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates6();
    PrefabNumber++;
  }
  public void Instantiates6() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[6] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab7());
    }
  }
  IEnumerator InstantiatesPrefab7() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates7();
    PrefabNumber++;
  }
  public void Instantiates7() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[7] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    if (PrefabNumber != 9) {
      StartCoroutine(InstantiatesPrefab8());
    }
  }
  IEnumerator InstantiatesPrefab8() {
    yield return new WaitForSeconds(sec);
    nameofprefab = nameofprefabstart;
    X += 20f;
    Instantiates8();
    PrefabNumber++;
  }
  public void Instantiates8() {
    randomes = Random.Range(From, To);
    nameofprefab += randomes.ToString();
    NameOfPrefab[8] = nameofprefab;
    Instantiate(Resources.Load(nameofprefab, typeof(GameObject)), new Vector3(X, 0f, 0f), Quaternion.identity);
    // The last stage saves instead of chaining; by now all nine slots of NameOfPrefab have been
    // written in this run.
    save.CreateAndSave();
  }
}
