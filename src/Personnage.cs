/*
 * Gives a character a talk zone. On Start it adds a child trigger capsule carrying a Dialogue
 * component, which receives this character's dialogue text file and mission number.
 */
using UnityEngine;

public class Personnage : MonoBehaviour
{
    public enum NumeroMission
    {
        PasDeMission,
        Mission1Fadila,
        Mission2Gardien,
        Mission3Tiny,
        Mission7Wable,
        Mission8Mouren,
        ConnaissancesFournerie,
        ConnaissancesLeCadet,
        ConnaissancesHautbois,
        ConnaissancesClech,
        ConnaissancesPirat,
        ConnaissancesLelievre,
        ConnaissancesRialland,
        ConnaissancesZeh,
        Lepage,
    }
    [Tooltip("Fichier txt du dialogue associé.")]
    public TextAsset file;
    public NumeroMission numeroMission;
    protected GameObject trigger;


    // Start is called before the first frame update
    protected void Start()
    {
        // Needs a CapsuleCollider on this object. The child copies its center and radius and
        // doubles its height (height 2 becomes 4), at zero local offset so both capsules share a
        // center.
        trigger = new GameObject("trigger" + name, typeof(CapsuleCollider), typeof(Dialogue));
        trigger.transform.SetParent(transform);
        trigger.transform.localPosition = new Vector3(0, 0, 0);
        trigger.GetComponent<CapsuleCollider>().center = GetComponent<CapsuleCollider>().center;
        trigger.GetComponent<CapsuleCollider>().radius = GetComponent<CapsuleCollider>().radius*1;
        trigger.GetComponent<CapsuleCollider>().height = GetComponent<CapsuleCollider>().height*2;
        trigger.GetComponent<CapsuleCollider>().isTrigger = true;
        trigger.GetComponent<Dialogue>().file = file;
        trigger.GetComponent<Dialogue>().numeroMission = numeroMission;

    }
}
