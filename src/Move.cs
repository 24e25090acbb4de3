/*
 * Drives a first-person camera. Start makes sure a persistent Repositionnement holder exists,
 * locks the cursor and registers this object as Global.camera. It then builds a Sound child with
 * footstep, click and looping ambience sources, and moves to a fixed spawn point when a return
 * flag is set. Update moves, turns and plays footsteps only while the cursor is hidden, and turns
 * the skybox every frame.
 */
using System;
using UnityEngine;

public class Move : MonoBehaviour
{
    float rotX;
    float rotY;
    public static GameObject emptySound;
    public AudioClip[] bruitDePas;
    GameObject GOBruitDePas;
    public AudioClip clic;
    public static GameObject GOClic;
    GameObject GOAmbiance;
    public AudioClip ambiance;
    /// <summary>
    /// Divided by 10 in integer math before use. 100 gives forward speed 10, 200 (while Left Shift
    /// is held) gives 20, and verti 50 gives sideways speed 5.
    /// </summary>
    public int horiz = 100;
    public int verti = 50;
    public float sensibilite = 7;

    // Initialisation de la camera(joueur)
    void Start()
    {
        // Only one holder is created. Repositionnement calls DontDestroyOnLoad on itself, so later
        // scene loads find it and skip this block.
        if(!GameObject.Find("Pos"))
        {
            Debug.Log("Pos ajoutée");
            GameObject pos = new GameObject();
            pos.name = "Pos";
            pos.AddComponent<Repositionnement>();
        }

        // Hides and locks the cursor; Update moves the camera only while the cursor is hidden.
        toggleCursor(false);

        Global.camera = this.gameObject;

        emptySound = new GameObject("Sound");
        emptySound.transform.SetParent(this.transform);
        //BRUIT DE PAS
        GOBruitDePas = new GameObject("Bruit_de_Pas",typeof(AudioSource));
        GOBruitDePas.transform.SetParent(emptySound.transform);
        GOBruitDePas.GetComponent<AudioSource>().loop = true;

        //CLIC
        GOClic = new GameObject("Clic", typeof(AudioSource));
        GOClic.transform.SetParent(emptySound.transform);
        GOClic.GetComponent<AudioSource>().clip = clic;

        //AMBIANCE
        GOAmbiance = new GameObject("Ambiance", typeof(AudioSource));
        GOAmbiance.transform.SetParent(emptySound.transform);
        GOAmbiance.GetComponent<AudioSource>().clip = ambiance;
        GOAmbiance.GetComponent<AudioSource>().loop = true;
        GOAmbiance.GetComponent<AudioSource>().Play();



        // Each flag is cleared after use, so a later load of the scene keeps its normal start
        // position.
        if(Global.retourSpaceEscape)
        {
            Global.camera.transform.localPosition = new Vector3(189.0f, 3.0f, 353.0f);
            Global.retourSpaceEscape = false;
            Debug.Log("hello");
        }
        else if (Global.retourMaslow)
        {
            Global.camera.transform.localPosition = new Vector3(257.0f, 11.0f, 173.0f);
            Global.retourMaslow = false;
        }
    }

    // Fonctionnement de la camera
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            horiz = 200;
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            horiz = 100;
        }

        //Deplacement de la camera(joueur)
        if (!Cursor.visible)
        {
            float translationD = Input.GetAxis("Horizontal") * Time.deltaTime * (verti / 10);
            float translationA = Input.GetAxis("Vertical") * Time.deltaTime * (horiz / 10);
            transform.Translate(translationD, 0, translationA);
            // Yaw builds on the current angle, while pitch is kept in rotY and clamped to ±60 so
            // the view cannot flip over. Pitch is negated so that moving the mouse up looks up.
            rotX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensibilite;
            rotY += Input.GetAxis("Mouse Y") * sensibilite;
            rotY = Mathf.Clamp(rotY, -60, 60);
            transform.eulerAngles = new Vector3(-rotY, rotX, 0);

            // A new random footstep clip is picked on each fresh forward key press.
            if(Input.GetKeyDown(KeyCode.Z)||Input.GetKeyDown(KeyCode.UpArrow))
            {

                // An empty bruitDePas array fails here.
                GOBruitDePas.GetComponent<AudioSource>().clip = bruitDePas[UnityEngine.Random.Range(0, bruitDePas.Length)];

            }

            // The footstep object is active only while forward input is above 0.5, so strafing or
            // backing up silences it.
            if (Input.GetAxis("Vertical")>0.5f)
            {
                GOBruitDePas.SetActive(true);
            }
            else
            {
                GOBruitDePas.SetActive(false);
            }
        }

        //Rotation du Skybox
        RenderSettings.skybox.SetFloat("_Rotation", Time.time);
    }

    //ToggleCursor
    public static void toggleCursor(bool etat)
    {
        Cursor.visible = etat;

        if (etat)
        {
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }
}
