using System.Collections.Generic;
using iTextSharp.text;

namespace MiniPomo.Source.Commercial.Pdf
{
    /// <summary>
    /// A marker in the report's element queue: the page opened before it gets its gray strip.
    /// It is never written to the document.
    /// </summary>
    public class StartNewPage : IElement
    {
        public const int NewPage = 1;

        public int MyType { get; set; } = NewPage;

        public int Type
        {
            get { return Element.CHUNK; }
        }

        public IList<Chunk> Chunks
        {
            get { return new List<Chunk>(); }
        }

        public bool IsContent()
        {
            return false;
        }

        public bool IsNestable()
        {
            return false;
        }

        public bool Process(IElementListener listener)
        {
            return false;
        }
    }
}
