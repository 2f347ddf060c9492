namespace MiniPomo
{
    public class StatEntry
    {
        /// <summary>
        /// Only a key; no other data is stored.
        /// </summary>
        public int Id { get; set; }
    }
}
