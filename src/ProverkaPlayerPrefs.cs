using UnityEngine;

/// <summary>
/// Survives scene loads and copies one PlayerPrefs value into Pokazatel every frame for inspection.
/// </summary>
public class ProverkaPlayerPrefs : MonoBehaviour
{
    public string NamePlayerPrefs;
    public bool Ints;
    public bool Floats;
    public float Pokazatel;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Ints wins when both flags are set; with neither set Pokazatel keeps its last value.
        if (Ints)
        {
            Pokazatel = PlayerPrefs.GetInt(NamePlayerPrefs);
        }else if (Floats)
        {
            Pokazatel = PlayerPrefs.GetFloat(NamePlayerPrefs);
        }
    }
}
