// Stand-in for Unity's UI graphics (not the engine; lets the game's scripts run. See README).
// Nothing is drawn: each graphic keeps its colour, sprite or texture, fill and text.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        private Material mat;
        public Color color { get; set; } = Color.white;
        /// <summary>The material the graphic is drawn with (a blank one, made on first use).</summary>
        public Material material => mat ??= new Material();
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        private float fill = 1f;
        public Sprite sprite { get; set; }
        /// <summary>0..1; values outside are clamped.</summary>
        public float fillAmount { get => fill; set => fill = value < 0f ? 0f : value > 1f ? 1f : value; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        private string str = "";
        public string text { get => str; set => str = value ?? ""; }
    }
}
