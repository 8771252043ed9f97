/*
 * Keeps energy in PlayerPrefs: Awake reads FullEnergy, falling back to the field's value, then
 * Energy, falling back to FullEnergy. Both changes save both keys, and IncreaseEnergy adds
 * HowMuchToIncrease with no cap at FullEnergy.
 */
using UnityEngine;

public class EnergyController : MonoBehaviour
{
    public int Energy;
    public int FullEnergy;
    public int HowMuchToIncrease;

    private void Awake()
    {
        FullEnergy = PlayerPrefs.GetInt("FullEnergy", FullEnergy);
        Energy = PlayerPrefs.GetInt("Energy", FullEnergy);
    }

    public void RestoreToFullEnergy()
    {
        Energy = FullEnergy;
        SaveEnergy();
    }

    public void IncreaseEnergy()
    {
        Energy += HowMuchToIncrease;
        SaveEnergy();
    }

    private void SaveEnergy()
    {
        PlayerPrefs.SetInt("Energy", Energy);
        PlayerPrefs.SetInt("FullEnergy", FullEnergy);
        PlayerPrefs.Save();
    }
}
