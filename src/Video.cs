/*
 * Plays a MovieTexture full screen on a UI child, with its soundtrack through an added
 * AudioSource. When the movie is no longer playing, an Intro video loads the Main scene, while a
 * Normal one stops its sound and hides the child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Video : MonoBehaviour
{
    public enum TypeVideo
    {
        Intro,
        Normal
    }
    private GameObject video;
    public TypeVideo typeVideo;
    public MovieTexture movieTexture;

    // Start is called before the first frame update
    void Start()
    {

        video = new GameObject("video", typeof(RawImage));
        // Passing false keeps the local layout, so the anchors and zero offsets below stretch the
        // image over the whole parent rect.
        video.transform.SetParent(transform, false);
        video.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        video.GetComponent<RectTransform>().anchorMin = new Vector2(0, 0);
        video.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        video.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

        video.GetComponent<RawImage>().texture = movieTexture;
        ((MovieTexture)video.GetComponent<RawImage>().mainTexture).Play();

        //Sound
        video.AddComponent<AudioSource>();
        // The soundtrack is the movie's own audioClip, played on a separate source alongside the
        // texture.
        video.GetComponent<AudioSource>().clip = ((MovieTexture)video.GetComponent<RawImage>().mainTexture).audioClip;
        video.GetComponent<AudioSource>().Play();

    }

    // Update is called once per frame
    void Update()
    {

        // Escape only stops the movie; the next frame sees it not playing and takes this same
        // ending path.
        if (!((MovieTexture)video.GetComponent<RawImage>().mainTexture).isPlaying)
        {
            if (typeVideo == TypeVideo.Intro)
                SceneManager.LoadScene("Main");
            else if (typeVideo == TypeVideo.Normal)
            {
                ((MovieTexture)video.GetComponent<RawImage>().mainTexture).Stop();
                video.GetComponent<AudioSource>().Stop();
                video.SetActive(false);
            }
        }

        // Stop for skipping
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ((MovieTexture)video.GetComponent<RawImage>().mainTexture).Stop();
        }

    }
}
