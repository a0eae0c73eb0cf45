using UnityEngine;
using TMPro;

/// <summary>
/// Draws a width by height grid as one texture with one pixel per tile.
/// </summary>
public class ColorGrid : MonoBehaviour
{
    public int width = 10;
    public int height = 10;
    public Color defaultColor = Color.white; // Default color for all tiles

    private Color[,] tileColors; // Store colors of each tile
    private SpriteRenderer gridImage;

    void Start()
    {
        // Initialize tile colors
        tileColors = new Color[width, height];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                tileColors[x, y] = defaultColor;
            }
        }

        // Add a SpriteRenderer to display the grid image
        gridImage = gameObject.AddComponent<SpriteRenderer>();
        // Start must run before SetPixelChecked or RefreshTexture, since both use the array and
        // renderer created here.
        RefreshTexture();
    }

    /// <summary>
    /// Coordinates outside the grid are ignored silently. A valid call rebuilds the whole texture,
    /// so many updates in a row each allocate a new texture and sprite.
    /// </summary>
    public void SetPixelChecked(int x, int y, Color newColor)
    {
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            tileColors[x, y] = newColor;
            RefreshTexture();
        }
    }

    public void RefreshTexture()
    {
        // Free the last texture and sprite, which the engine does not release on its own
        if (gridImage.sprite != null)
        {
            Destroy(gridImage.sprite.texture);
            Destroy(gridImage.sprite);
        }

        // Create a new texture to represent the entire grid
        Texture2D gridTexture = new Texture2D(width, height);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                gridTexture.SetPixel(x, y, tileColors[x, y]);
            }
        }
        gridTexture.Apply();

        // Set the SpriteRenderer to display the grid image
        gridImage.sprite = Sprite.Create(gridTexture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
        gridImage.transform.localScale = Vector3.one; // Scale the image appropriately in the scene
    }
}
