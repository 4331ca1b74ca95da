/*
 * Stand-in for Unity's uGUI components (Image, RawImage, Button), written from what the game's
 * scripts call; not Unity's code. They hold state only. A Button carries the method the scene
 * wires to it, which the host runs when the button is tapped while active and interactable.
 */
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }
}
