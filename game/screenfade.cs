/*
 * Hides a full-screen GUITexture, made clear since Color.Lerp clamps 1000 to 1, then while F is
 * held shows it and eases its colour toward opaque green.
 */
using UnityEngine;

public class screenfade : MonoBehaviour
{

    void Start()
    {
        guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, 1000.0f);
        guiTexture.enabled = false;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.F))
        {
            guiTexture.enabled = true;
            guiTexture.color = Color.Lerp(guiTexture.color, new Color(0.0f, 85.0f / 255.0f, 0.0f, 1.0f), 0.09f * Time.deltaTime);
        }
    }
}
