using UnityEngine;

public class ScrollingUVs_Layers : MonoBehaviour
{

    // Scrolling animation rate
    public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
    // Shader's texture name
    public string textureName = "_MainTex";
    // UV offset
    Vector2 uvOffset = Vector2.zero;

    // Called every frame
    void LateUpdate()
    {
        // Update the offset with the desired rate
        uvOffset += (uvAnimationRate * Time.deltaTime);
        // Update the offset on the current material
        if (GetComponent<Renderer>().enabled)
        {
            // Writes the shared material, so every renderer using it scrolls together; the offset
            // keeps growing while the renderer is disabled.
            GetComponent<Renderer>().sharedMaterial.SetTextureOffset(textureName, uvOffset);
        }
    }
}
