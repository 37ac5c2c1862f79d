/*
 * Holds the press state of four direction buttons in static flags that Player polls each frame. UI
 * button events call the Down and Up methods to set and clear them.
 */
using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    public static bool isLeftButtonDown;
    public static bool isRightButtonDown;
    public static bool isUpButtonDown;
    public static bool isDownButtonDown;
    /// <summary>
    /// Static fields outlive scene loads. Clearing them here stops a button left held in an earlier
    /// scene from moving the ball in this one.
    /// </summary>
    void Awake()
    {
        isLeftButtonDown = false;
        isRightButtonDown = false;
        isUpButtonDown = false;
        isDownButtonDown = false;
    }
    public void LeftButtonDown()
    {
        isLeftButtonDown = true;
    }
    public void LeftButtonUp()
    {
        isLeftButtonDown = false;
    }
    public void RightButtonDown()
    {
        isRightButtonDown = true;
    }
    public void RightButtonUp()
    {
        isRightButtonDown = false;
    }
    public void UpButtonDown()
    {
        isUpButtonDown = true;
    }
    public void UpButtonUp()
    {
        isUpButtonDown = false;
    }
    public void DownButtonDown()
    {
        isDownButtonDown = true;
    }
    public void DownButtonUp()
    {
        isDownButtonDown = false;
    }
}
