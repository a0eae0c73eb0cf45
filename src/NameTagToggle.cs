/*
 * Shows or hides nameTag to match isPressed, which starts true and is applied every frame in
 * Update. Each of the four public methods only inverts isPressed.
 */
using UnityEngine;

public class NameTagToggle : MonoBehaviour
{
    public GameObject nameTag;
    public bool isPressed = true;

    public void ShowName()
    {
        isPressed = !isPressed;
    }

    /// <summary>
    /// Because Update sets the tag's active state every frame, any other SetActive call on nameTag
    /// is overwritten on the next frame.
    /// </summary>
    private void Update()
    {
        if (isPressed == true)
        {
            nameTag.SetActive(true);
        }
        if (isPressed == false)
        {
            nameTag.SetActive(false);
        }
    }

    public void ToggleNameTag()
    {
        isPressed = !isPressed;
    }

    public void FlipNameTag()
    {
        isPressed = !isPressed;
    }

    public void SwitchNameTag()
    {
        isPressed = !isPressed;
    }
}
