using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Kept across scenes; puts the camera at a saved position per scene a set number of frames after
/// compteurTP is started.
/// </summary>
public class Repositionnement : MonoBehaviour
{
    public static Vector3 Main = new Vector3();
    public static Vector3 BatBastie = new Vector3();
    public static Vector3 BatMermoz = new Vector3();
    public static Vector3 BatBleriot = new Vector3();
    /// <summary>
    /// A zero vector means no saved position, so the spot (0,0,0) can never be restored.
    /// </summary>
    public static Vector3 Null = new Vector3(0, 0, 0);
    public static int compteurTP;

    // Start is called before the first frame update
    void Start()
    {
        compteurTP = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(SceneManager.GetActiveScene().name);
        // Counting runs only once some other code sets compteurTP above zero.
        if (compteurTP > 0)
        {
            Debug.Log("test");
            compteurTP++;
        }
        // Fires on the single frame the counter reaches Global.vitesseTP.
        if (compteurTP == Global.vitesseTP)
        {
            if (SceneManager.GetActiveScene().name == "BatBastie")
            {
                if (BatBastie != Null)
                {
                    Global.camera.transform.localPosition = BatBastie;
                }
            }
            if (SceneManager.GetActiveScene().name == "Main")
            {
                if (Main != Null)
                {
                    Global.camera.transform.localPosition = Main;
                }
            }
            if (SceneManager.GetActiveScene().name == "BatMermoz")
            {
                if (BatMermoz != Null)
                {
                    Global.camera.transform.localPosition = BatMermoz;
                }
            }
            if (SceneManager.GetActiveScene().name == "BatBleriot")
            {
                if (BatBleriot != Null)
                {
                    Global.camera.transform.localPosition = BatBleriot;
                }
            }
            Debug.Log(Global.camera.transform.position);
        }
        // Resets after 120 frames; if vitesseTP is 120 or more the teleport never fires.
        if (compteurTP == 120)
        {
            compteurTP = 0;
        }
    }



    void Awake()
    {
        DontDestroyOnLoad(this);
    }
}
