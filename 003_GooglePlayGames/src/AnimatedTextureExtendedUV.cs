using UnityEngine;

/// <summary>
/// Steps through cells of a sprite sheet on the material's _MainTex.
/// </summary>
public class AnimatedTextureExtendedUV : MonoBehaviour
{
    private Renderer _render;
    public int rowNumber = 0; //Zero Indexed
    public int colNumber = 0; //Zero Indexed
    public int colCount =  4; 
    public int rowCount =  4;
    public int totalCells = 4;
    public int fps = 10; 
         
    void Awake()
    {
        _render = GetComponent<Renderer>();
    }
    
    void Update()
    {
    	// totalCells above colCount × rowCount runs past the sheet.
    	SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells*1, fps);
    }
    
    private void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps) 
    {
        int index = (int)((Time.time * fps));
        // A totalCells value of zero throws a divide-by-zero error.
        index = index % totalCells;
     
        // Size of every cell
        var sizeX = 1.0f / colCount;
        var sizeY = 1.0f / rowCount;
        var newScale = new Vector2(sizeX, sizeY);
             
        var howManyColumns = index % colCount;
        var howManyRows = index / colCount;
     
        // split into horizontal and vertical index
        var uIndex = howManyColumns + colNumber;
        // V counts from the bottom, so rows go downward from the top; for 4 rows, row 0 starts at
        // 0.75.
        var vIndex = (1.0f - newScale.y) - (howManyRows + rowNumber) * newScale.y;
     
        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        var offset = new Vector2(uIndex * newScale.x, vIndex);
        
        // Renderer.material creates a material instance for this renderer.
        _render.material.SetTextureOffset("_MainTex", offset);
        _render.material.SetTextureScale("_MainTex", newScale);
    }
}
