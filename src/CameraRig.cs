/*
 * Moves and zooms the view once per frame in Update, using keyboard axes, the scroll wheel, the =
 * and - keys and middle-mouse dragging. Panning moves this rig's transform, while zoom changes the
 * orthographic size of Camera.main. All of it is skipped while Escape.isTyping is true.
 */
using UnityEngine;
public class CameraRig : MonoBehaviour
{
    public float moveSpeed = 10f;
    public float scrollSpeed = 5f;
    public float panSpeed = 0.5f;

    private Vector3 dragOrigin;
    public GameMenu Escape;

    void Update()
    {
        if (!Escape.isTyping)
        {
            Vector3 moveDirection = new Vector3(Input.GetAxis(TextLookup.ah()), Input.GetAxis(TextLookup.b()), 0);
            // Scaling by Time.deltaTime makes the speed moveSpeed units per second at any frame
            // rate; with an axis at 1 and moveSpeed 10, the rig moves 10 units a second along that
            // axis.
            transform.position += moveDirection * moveSpeed * Time.deltaTime;

            float scroll = Input.GetAxis(TextLookup.c());
            Camera.main.orthographicSize -= scroll * scrollSpeed;
            // A size below 1 is set to 2, not clamped to 1. For example, a size of 1.5 minus a
            // scroll of 0.2 times 5 gives 0.5, which becomes 2.
            if (Camera.main.orthographicSize < 1f)
            {
                Camera.main.orthographicSize = 2f;
            }

            if (Input.GetKeyDown(KeyCode.Equals))
            {
                Camera.main.orthographicSize -= 10f;
            }

            if (Input.GetKeyDown(KeyCode.Minus))
            {
                Camera.main.orthographicSize += 10f;
            }

            if (Input.GetMouseButtonDown(2)) // Middle mouse button
            {
                dragOrigin = Input.mousePosition;
            }
            else if (Input.GetMouseButton(2))
            {
                // The mouse delta in pixels is negated and scaled by panSpeed, so the rig moves
                // against the drag: a 20-pixel drag to the right with panSpeed 0.5 moves it 10
                // units left.
                Vector3 difference = Input.mousePosition - dragOrigin;
                Vector3 move = new Vector3(-difference.x * panSpeed, -difference.y * panSpeed, 0);
                transform.position += move;
                // Resetting the origin each frame makes every step use only the movement since the
                // previous frame, not the total movement since the button went down.
                dragOrigin = Input.mousePosition;
            }
        }
    }
}
