/*
 * Holds a named template size and colour maps keyed by "x,y" pixel offsets.
 */
using System.Collections.Generic;

namespace FF14MMP
{
    public class ImageRecognizeData
    {
        public string Name { get; set; }
        public int Width{ get; set; }
        public int Height { get; set; }

        public List<SerializableDictionary<string, int>> ColorMapList { get; set; }
    }
}
