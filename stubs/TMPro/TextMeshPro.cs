// Stand-in for TextMesh Pro (TMPro), not the real thing: a text Graphic with no drawing.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : Object { }

    public class TextMeshProUGUI : Graphic
    {
        public string text = "";
        public TMP_FontAsset font;
        public Material fontMaterial = new Material();
        public Color faceColor;
        public float fontSizeMax;
        public Vector4 margin;

        public float alpha
        {
            get => color.a;
            set => color = new Color(color.r, color.g, color.b, value);
        }
    }
}
