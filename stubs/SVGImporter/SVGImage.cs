// Stand-in for the SVG importer's UI image: a plain renderer component with a tint colour.
using UnityEngine;

namespace SVGImporter
{
    public class SVGImage : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
