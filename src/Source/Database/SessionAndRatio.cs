/*
 * Pairs a SpewSession with a ratio; the constructor chains to this() and then assigns both public
 * fields.
 */
namespace MiniPomo.Source.Database
{
    internal struct SessionAndRatio
    {
        public SpewSession Session;
        public double Ratio;

        public SessionAndRatio(SpewSession session, double ratio)
            : this()
        {
            Session = session;
            Ratio = ratio;
        }
    }
}
