using UnityEngine;

public class ScriptHalo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Perlin noise in 0..1 makes the light flicker smoothly between 0 and 4.
        GetComponent<Light>().intensity = (4 * Mathf.PerlinNoise(Time.time, 0));
    }

}
