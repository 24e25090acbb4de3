/*
 * Escape sets Global.retourMaslow and loads BatMermoz5e; Move.Start reads that flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Retour : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Global.retourMaslow = true;
            SceneManager.LoadScene("BatMermoz5e");
        }
    }
}
