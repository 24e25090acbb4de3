/*
 * Builds a UI image, optionally clickable, as a child of a given parent, and keeps handles to its
 * GameObject, Button, Image and RectTransform. One constructor pins it to a single anchor point;
 * the other stretches it over the parent with edge insets.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomImage
{
    /// <summary>
    /// Button stays null when the image is built without the button flag.
    /// </summary>
    public GameObject gameobject;
    public Button button;
    public Image image;
    public RectTransform transform;
    public CustomImage(bool bouton, string nom, GameObject parent, Texture2D texture, Vector2 anchors, Vector2 position)
    {
        if (bouton)
        {
            gameobject = new GameObject(nom, typeof(Button), typeof(Image));
            button = gameobject.GetComponent<Button>();
        }
        else
        {
            gameobject = new GameObject(nom, typeof(Image));
        }
        image = gameobject.GetComponent<Image>();
        transform = gameobject.GetComponent<RectTransform>();
        gameobject.transform.SetParent(parent.transform, false);
        // The sprite spans the whole texture, with its pivot at the bottom-left corner (the zero
        // vector).
        image.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2());
        transform.anchorMax = anchors;
        transform.anchorMin = anchors;
        // Anchors and pivot share one point, so the position offsets the image from that same
        // spot.
        transform.pivot = anchors;
        transform.anchoredPosition = position;
    }

    public CustomImage(bool bouton, string nom, GameObject parent, Texture2D texture, Vector4 position)
    {
        if (bouton)
        {
            gameobject = new GameObject(nom, typeof(Button), typeof(Image));
            button = gameobject.GetComponent<Button>();
        }
        else
        {
            gameobject = new GameObject(nom, typeof(Image));
        }
        image = gameobject.GetComponent<Image>();
        transform = gameobject.GetComponent<RectTransform>();
        gameobject.transform.SetParent(parent.transform, false);
        image.sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2());
        transform.anchorMax = new Vector2(1, 1);
        transform.anchorMin = new Vector2(0, 0);
        // The vector is read as top, right, bottom, left: Dialogue's (-79, -171, 79, 171) gives
        // offsetMax (-171, -79) and offsetMin (171, 79).
        transform.offsetMax = new Vector2(position.y, position.x);
        transform.offsetMin = new Vector2(position.w, position.z);
    }
}
