/*
 * Runs a canvas mini-game where the background scrolls down under a ship steered left and right
 * with Space. The static launch flag gates play: the menu or an end screen waits for Space to
 * start or restart. During play Escape pauses to the menu; otherwise it returns to BatBastie,
 * adding to Global.lvlPilotage after a win. The win and loss checks run every frame after input
 * handling.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Pilotage : MonoBehaviour
{
    public GameObject vaisseau;
    public GameObject fond;
    public GameObject menu;
    public GameObject finGain;
    public GameObject finPerte;
    public static GameObject finPerteStatic;
    private Vector3 depart;
    bool gagne;
    private int vitesse = 3;

    public static bool launch = false;
    void Start()
    {
        finPerteStatic = finPerte;

        // Scales the canvas by screen height against a 1280×720 reference; the steps and bounds
        // below are in canvas units.
        GetComponent<CanvasScaler>().uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        GetComponent<CanvasScaler>().referenceResolution = new Vector2(1280, 720);
        GetComponent<CanvasScaler>().screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
        GetComponent<CanvasScaler>().matchWidthOrHeight = 1;
        // Start position of the background, restored on restart.
        depart = fond.GetComponent<RectTransform>().localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (launch)
        {
            // The background moves vitesse units per frame, so its pace follows the frame rate.
            fond.GetComponent<RectTransform>().localPosition = new Vector3(fond.GetComponent<RectTransform>().localPosition.x, fond.GetComponent<RectTransform>().localPosition.y - vitesse);

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                launch = false;
                menu.SetActive(true);
            }
            else if (Input.GetKey(KeyCode.Space))
            {
                // Euler z runs from 0 to 360, so the two bounds form one range around zero. Space
                // tilts by -1 until z reaches 331 (−29°), and releasing tilts back by +1 up to 30.
                // Meanwhile the ship slides 3 units per frame right or left.
                if (vaisseau.GetComponent<RectTransform>().localRotation.eulerAngles.z < 31 || vaisseau.GetComponent<RectTransform>().localRotation.eulerAngles.z > 331)
                {
                    vaisseau.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, -1));
                }
                vaisseau.GetComponent<RectTransform>().localPosition = new Vector3(vaisseau.GetComponent<RectTransform>().localPosition.x + 3, vaisseau.GetComponent<RectTransform>().localPosition.y, vaisseau.GetComponent<RectTransform>().localPosition.z);
            }
            else
            {
                if (vaisseau.GetComponent<RectTransform>().localRotation.eulerAngles.z < 30 || vaisseau.GetComponent<RectTransform>().localRotation.eulerAngles.z > 330)
                {
                    vaisseau.GetComponent<RectTransform>().Rotate(new Vector3(0, 0, 1));
                }
                vaisseau.GetComponent<RectTransform>().localPosition = new Vector3(vaisseau.GetComponent<RectTransform>().localPosition.x - 3, vaisseau.GetComponent<RectTransform>().localPosition.y, vaisseau.GetComponent<RectTransform>().localPosition.z);
            }
        }
        else//Pour rejouer
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                if (menu.activeSelf)//debut pour lancer le jeu
                {
                    menu.SetActive(false);
                    launch = true;
                }
                else if (finPerteStatic.activeSelf || finGain.activeSelf)
                {
                    // Restart puts the background back at depart, the ship at x 0 and speed back
                    // to 3 before relaunching.
                    fond.GetComponent<RectTransform>().localPosition = depart;
                    vaisseau.GetComponent<RectTransform>().localPosition = new Vector3(0, vaisseau.GetComponent<RectTransform>().localPosition.y);
                    vitesse = 3;
                    finPerteStatic.SetActive(false);
                    finGain.SetActive(false);
                    launch = true;
                }
            }
            else if (Input.GetKeyDown(KeyCode.Escape))//pour quitter
            {

                Global.retourSpaceEscape = true;
                Debug.Log(Global.retourSpaceEscape);
                SceneManager.LoadScene("BatBastie");
                // LoadScene completes at the end of the frame, so this bonus is still applied.
                if (gagne)
                {
                    Global.lvlPilotage += 10;
                }
            }

        }

        // Past -5000 is a win and below 0 doubles speed to 6; going past ±700 in x is a loss at any
        // height.
        if (fond.GetComponent<RectTransform>().localPosition.y < -5000)
        {
            launch = false;
            finGain.SetActive(true);
            gagne = true;
        }
        else if (fond.GetComponent<RectTransform>().localPosition.y < 0)
        {
            vitesse = 6;
        }
        // This check does not depend on launch. After a loss the ship stays past the bound, so the
        // loss screen is shown again each frame until a restart moves it to x 0. From x 0 at 3
        // units per frame, the edge is reached after 234 frames.
        if (vaisseau.GetComponent<RectTransform>().localPosition.x > 700 || vaisseau.GetComponent<RectTransform>().localPosition.x < -700)
        {
            launch = false;
            finPerteStatic.SetActive(true);
        }
    }
}
