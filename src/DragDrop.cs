/*
 * Lets the player drag a UI item with the mouse onto a target rect. A drop inside the target snaps
 * the item there, locks it, raises the chosen skill level in Global and shows a message for two
 * seconds. A drop anywhere else sends the item back to where it started. Each hit test treats a
 * RectTransform's position as the centre of its rect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class DragDrop : MonoBehaviour
{
    /// <summary>
    /// Picks which Global level receives pourcentJauge on a successful drop.
    /// </summary>
    public jaugeAAugmenter jauge;
    public int pourcentJauge;

    public GameObject message;
    public RectTransform cible;
    /// <summary>
    /// Start position in world space, restored after a missed drop.
    /// </summary>
    private Vector3 depart;
    private bool hold = false;
    /// <summary>
    /// Becomes false after the first successful drop, so the item can never move again.
    /// </summary>
    private bool canMove = true;
    public enum jaugeAAugmenter
    {
        Pilotage,
        Reparation
    }

    // Use this for initialization
    void Start()
    {
        depart = GetComponent<RectTransform>().position;
        message.GetComponent<Text>().color = Global.couleur1;
        message.SetActive(false);
        // Shows the cursor so the player can drag.
        Move.toggleCursor(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (canMove)
        {
            // Picking up checks every frame while the button is held, so pressing elsewhere and
            // sliding onto the item also grabs it.
            if (Input.GetKey(KeyCode.Mouse0))
            {
                if (Input.mousePosition.x < GetComponent<RectTransform>().position.x + GetComponent<RectTransform>().rect.width / 2)
                {
                    if (Input.mousePosition.x > GetComponent<RectTransform>().position.x - GetComponent<RectTransform>().rect.width / 2)
                    {
                        if (Input.mousePosition.y < GetComponent<RectTransform>().position.y + GetComponent<RectTransform>().rect.height / 2)
                        {
                            if (Input.mousePosition.y > GetComponent<RectTransform>().position.y - GetComponent<RectTransform>().rect.height / 2)
                            {
                                hold = true;
                            }
                        }
                    }
                }

            }
            if (hold)
            {
                // While held, the item's centre follows the pointer each frame.
                GetComponent<RectTransform>().position = new Vector3(Input.mousePosition.x, Input.mousePosition.y);
            }

            // The release position decides the outcome: the pointer must lie inside all four edges
            // of cible. Each failed edge test falls back to depart.
            if (Input.GetKeyUp(KeyCode.Mouse0) && hold)
            {
                if (Input.mousePosition.x < cible.position.x + cible.rect.width / 2)
                {
                    if (Input.mousePosition.x > cible.position.x - cible.rect.width / 2)
                    {
                        if (Input.mousePosition.y < cible.position.y + cible.rect.height / 2)
                        {
                            if (Input.mousePosition.y > cible.position.y - cible.rect.height / 2)
                            {
                                Debug.Log(name);
                                // Locking happens before the reward, so the level is added once
                                // per item.
                                canMove = false;
                                GetComponent<RectTransform>().position = cible.position;
                                if (jauge == jaugeAAugmenter.Pilotage)
                                {
                                    Global.lvlPilotage = Global.lvlPilotage + pourcentJauge;
                                }
                                else if (jauge == jaugeAAugmenter.Reparation)
                                {
                                    Global.lvlReparation = Global.lvlReparation + pourcentJauge;
                                }
                                StartCoroutine(affichMessage());
                            }
                            else
                            {
                                GetComponent<RectTransform>().position = depart;
                            }
                        }
                        else
                        {
                            GetComponent<RectTransform>().position = depart;
                        }
                    }
                    else
                    {
                        GetComponent<RectTransform>().position = depart;
                    }
                }
                else
                {
                    GetComponent<RectTransform>().position = depart;
                }
                // Cleared on every release, hit or miss, so the next press must grab again.
                hold = false;
            }
        }
    }
    private IEnumerator affichMessage()
    {
        if (jauge == jaugeAAugmenter.Pilotage)
        {
            message.GetComponent<Text>().text = "Vous avez augmenté votre jauge de pilotage";
        }
        else if (jauge == jaugeAAugmenter.Reparation)
        {
            message.GetComponent<Text>().text = "Vous avez augmenté votre jauge de réparation";
        }
        message.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        message.SetActive(false);
    }
}
