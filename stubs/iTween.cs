// Replacement for iTween, the third-party tweening script: MoveTo and RotateTo only, moving or
// turning the object to the target over the given seconds, evenly, step by step in the frame loop.
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool tourne;
    Vector3 depart, but;
    float duree, debut;

    public static void MoveTo(GameObject cible, Vector3 position, float temps)
    {
        Lancer(cible, false, position, temps);
    }

    public static void RotateTo(GameObject cible, Vector3 angles, float temps)
    {
        Lancer(cible, true, angles, temps);
    }

    // A new tween of the same kind replaces the one under way.
    static void Lancer(GameObject cible, bool tourne, Vector3 but, float temps)
    {
        foreach (Component c in cible.composants.ToArray())
        {
            if (c is iTween && ((iTween)c).tourne == tourne)
            {
                Destroy(c);
            }
        }
        iTween t = cible.AddComponent<iTween>();
        t.tourne = tourne;
        t.but = but;
        t.duree = temps;
    }

    void Start()
    {
        debut = Time.time;
        depart = tourne ? transform.eulerAngles : transform.position;
    }

    void Update()
    {
        float k = duree > 0 ? Mathf.Clamp((Time.time - debut) / duree, 0, 1) : 1;
        if (tourne)
        {
            transform.eulerAngles = new Vector3(Angle(depart.x, but.x, k), Angle(depart.y, but.y, k), Angle(depart.z, but.z, k));
        }
        else
        {
            transform.position = depart + (but - depart) * k;
        }
        if (k >= 1)
        {
            Destroy(this);
        }
    }

    // Turns the shorter way round.
    static float Angle(float de, float a, float k)
    {
        float d = ((a - de) % 360 + 540) % 360 - 180;
        return de + d * k;
    }
}
