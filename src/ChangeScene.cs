using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public string sceneSuivante;
    private void OnTriggerEnter(Collider collider)
    {
        // Fires only for the player camera, and only while Repositionnement.compteurTP is 0; the
        // counter is bumped after loading so a second trigger contact cannot start another load.
        if (collider.gameObject == Global.camera && Repositionnement.compteurTP==0)
        {
            // Stores the camera position for the scene being left, keyed by scene name, so it can
            // be restored on return; scenes not listed here save nothing.
            if (SceneManager.GetActiveScene().name == "BatBastie")
            {
                Repositionnement.BatBastie = Global.camera.transform.localPosition;
            }
            if (SceneManager.GetActiveScene().name == "Main")
            {
                Repositionnement.Main = Global.camera.transform.localPosition;
            }
            if (SceneManager.GetActiveScene().name == "BatMermoz")
            {
                Repositionnement.BatMermoz = Global.camera.transform.localPosition;
            }
            if (SceneManager.GetActiveScene().name == "BatBleriot")
            {
                Repositionnement.BatBleriot = Global.camera.transform.localPosition;
            }
            SceneManager.LoadScene(sceneSuivante);
            Repositionnement.compteurTP=Repositionnement.compteurTP+1;
        }
    }
}
