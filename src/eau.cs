using UnityEngine;

/// <summary>
/// Water drop placed by rotation: the cell of the board that it wets.
/// </summary>
public class eau : MonoBehaviour
{
    public int positionX, positionY;
}
