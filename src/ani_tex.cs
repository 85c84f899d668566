using UnityEngine;

public class ani_tex : MonoBehaviour {

	public int colCount = 4;
	public int rowCount = 4;

	public int rowNumber = 0;
	public int colNumber = 0; 
	public int totalCells = 4;
	public int fps = 10;
    Vector2 offset;

	// Update is called once per frame
	void Update () {
		SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
	}

	/// <summary>
	/// Picks one cell of a colCount by rowCount sheet from the time. At fps 10, time 2.35 s gives
	/// frame 23, and 23 % 4 gives cell 3. With 4 columns that is u 3, v 0, offset (0.75, 0.75).
	/// </summary>
	void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{
		// totalCells and colCount must be non-zero, or the integer modulo throws.
		int index = (int)(Time.time * fps);
		// repeat when exhausting all cells
		index = index % totalCells;

		// Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size =  new Vector2(sizeX, sizeY);

		// split into horizontal and vertical index
		int uIndex = index % colCount;
		int vIndex = index / colCount;
		
		// build offset
		// v coordinate is the bottom of the image in opengl/unity so we need to invert.

        float offsetX = (uIndex + colNumber) * size.x;
            float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
            Vector2 offset = new Vector2(offsetX, offsetY);

            // Writes the shared material, so every renderer using it animates in step.
            renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);

		renderer.sharedMaterial.SetTextureScale("_MainTex", size);
	}
}
